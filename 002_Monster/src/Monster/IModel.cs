/*
 * Contract for a model that holds its FrameworkElement and supplies handlers shaped like WPF's
 * load, drag-drop, mouse, visual-parent and render-size callbacks for that control.
 */
using System.Windows;
using System.Windows.Input;

namespace Monster
{
    public interface IModel
    {
        FrameworkElement Control { get; set; }
        void ControlLoaded(object sender, RoutedEventArgs e);
        void DragEnter(object sender, DragEventArgs e);
        void Drop(object sender, DragEventArgs e);
        void MouseDown(object sender, MouseButtonEventArgs e);
        void MouseMove(object sender, MouseEventArgs e);
        void MouseUp(object sender, MouseButtonEventArgs e);
        void MouseWheel(object sender, MouseWheelEventArgs e);
        void OnVisualParentChanged(DependencyObject oldParent);
        void OnRenderSizeChanged(SizeChangedInfo sizeInfo);
    }


}
