/*
 * Button that forwards mouse down, move and up, and drop, to the IModel in its DataContext after
 * the base handling runs. The DataContext must be an IModel: otherwise the as-cast yields null and
 * the forwarded call throws.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Way.Lib;

namespace Monster.Controllers
{
    public class MusicAssistantButton : Button
    {
        public MusicAssistantButton() : base()
        {
            // Required for Drop and DragOver to be raised on this button at all.
            AllowDrop = true;
        }
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            var act = DataContext as IModel;
            act.MouseDown(this, e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var act = DataContext as IModel;
            act.MouseMove(this, e);
        }
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);
            var act = DataContext as IModel;
            act.MouseUp(this, e);
        }
        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            var act = DataContext as IModel;
            act.Drop(this, e);
        }
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            // Any dragged data is accepted with a Move effect; no data format is checked here.
            e.Effects = DragDropEffects.Move;
        }
    }
}
