// Stand-in for System.Windows.Interactivity (the Blend SDK assembly), which no registry serves:
// only the TriggerAction<T> that MyCommandAction derives from.
namespace System.Windows.Interactivity
{
    public abstract class TriggerAction<T> : DependencyObject where T : DependencyObject
    {
        protected abstract void Invoke(object parameter);
    }
}
