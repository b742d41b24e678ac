/*
 * Makes each IModel placed in DataContext the handler of this track's Loaded, drag-drop, mouse
 * button, move and wheel events, and gives it a back-reference through its Control property. The
 * DataContextChanged subscription comes before SetStyleAndDataContext, so a context set during
 * that call is wired as well.
 */
using System.Windows;

namespace Monster.Controllers.UserControls
{
    public class MixerTrack : BaseControl
    {
        public MixerTrack()
        {
            this.DataContextChanged += MixerTrack_DataContextChanged;
            this.SetStyleAndDataContext("mixer_track");
        }

        private void MixerTrack_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The old context's handlers are removed before the new context's are added.
            if (e.OldValue is IModel old)
            {
                this.Loaded -= old.ControlLoaded;
                this.DragEnter -= old.DragEnter;
                this.Drop -= old.Drop;
                this.MouseDown -= old.MouseDown;
                this.MouseMove -= old.MouseMove;
                this.MouseUp -= old.MouseUp;
                this.MouseWheel -= old.MouseWheel;
            }
            if (e.NewValue is IModel controller)
            {
                // The model learns which control it serves before any of its handlers can run.
                controller.Control = this;
                this.Loaded += controller.ControlLoaded;
                this.DragEnter += controller.DragEnter;
                this.Drop += controller.Drop;
                this.MouseDown += controller.MouseDown;
                this.MouseMove += controller.MouseMove;
                this.MouseUp += controller.MouseUp;
                this.MouseWheel += controller.MouseWheel;
            }
        }
    }
}
