/*
 * A trigger action that, when its trigger fires, executes the bound Command, passing
 * CommandParateter if set or else the trigger's own parameter.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Monster
{
    public class MyCommandAction : TriggerAction<DependencyObject>
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(MyCommandAction), null);

        public static readonly DependencyProperty CommandParateterProperty = DependencyProperty.Register("CommandParateter", typeof(object), typeof(MyCommandAction), null);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParateter
        {
            get { return this.GetValue(CommandParateterProperty); }
            set { this.SetValue(CommandParateterProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            // A null CommandParateter counts as unset, so a null parameter cannot be forced here;
            // the trigger's argument is used instead.
            if (this.CommandParateter != null)
            {
                parameter = this.CommandParateter;
            }
            var command = this.Command;
            if (command != null)
            {
                // Execute is called without checking CanExecute first.
                command.Execute(parameter);
            }
        }
    }
}
