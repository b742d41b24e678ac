/*
 * An ICommand that runs either an Action<object> or an ExecutedRoutedEventHandler, guarded by a
 * predicate that defaults to always true. CanExecuteChanged subscribers are hooked both to
 * CommandManager.RequerySuggested, so WPF re-queries them on its own, and to a private event that
 * OnCanExecuteChanged raises on demand. Destroy swaps in inert delegates.
 */
using System;
using System.Windows.Input;

namespace Monster
{
    public class MyCommand : ICommand
    {
        ExecutedRoutedEventHandler _routedEventHandler = null;
        Action<object> execute;
        Predicate<object> canExecute;
        public MyCommand(Action<object> execute)
            : this(execute, DefaultCanExecute)
        {
        }
        /// <summary>
        /// Leaves execute null, so Execute relies on the routed handler; no predicate is taken and
        /// every call is allowed.
        /// </summary>
        public MyCommand(ExecutedRoutedEventHandler routedEventHandler)            
        {
            canExecute = DefaultCanExecute;
            _routedEventHandler = routedEventHandler;
        }

        /// <summary>
        /// Both delegates are required; a null one throws ArgumentNullException naming that
        /// parameter.
        /// </summary>
        public MyCommand(Action<object> execute, Predicate<object> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            if (canExecute == null)
            {
                throw new ArgumentNullException("canExecute");
            }

            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
                CanExecuteChangedInternal += value;
            }

            remove
            {
                CommandManager.RequerySuggested -= value;
                CanExecuteChangedInternal -= value;
            }
        }

        private event EventHandler CanExecuteChangedInternal;

        public bool CanExecute(object parameter)
        {
            return canExecute != null && canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            if (_routedEventHandler != null)
            {
                // The command parameter is passed as the handler's sender and the event arguments
                // as null, so the handler must read its input from sender.
                _routedEventHandler(parameter, null);
                return;
            }
            execute(parameter);
        }

        public void OnCanExecuteChanged()
        {
            EventHandler handler = CanExecuteChangedInternal;
            if (handler != null)
            {
                handler.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// After this, CanExecute returns false, the routed handler is dropped and the action
        /// delegate does nothing, so late calls do not throw.
        /// </summary>
        public void Destroy()
        {
            _routedEventHandler = null;
            canExecute = _ => false;
            execute = _ => { return; };
        }

        private static bool DefaultCanExecute(object parameter)
        {
            return true;
        }
    }
}
