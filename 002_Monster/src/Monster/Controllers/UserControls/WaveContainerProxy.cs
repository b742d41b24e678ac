/*
 * Raises the static Init event from its constructor, passing the new instance; only earlier
 * subscribers hear it.
 */
using System;
using System.Windows;

namespace Monster.Controllers.UserControls
{
    public class WaveContainerProxy : BaseControl
    {
        public static event EventHandler<WaveContainerProxy> Init;

        public WaveContainerProxy()
        {
            if (Init != null)
                Init(this, this);
        }
    }
}
