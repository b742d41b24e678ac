/*
 * Declares two controls that differ only in owner type and style key. Each holds an IsOn bool
 * defaulting to true as an attached dependency property with no change callback, and passes its
 * own key to SetStyleAndDataContext.
 */
using System.Windows;

namespace Monster.Controllers.UserControls
{
    /// <summary>
    /// Uses the key "btn_turnonoff"; its IsOnProperty is its own, so values set through
    /// ButtonTurnOnOff.SetIsOn are not seen by MixerTurnOnOff.GetIsOn.
    /// </summary>
    public class ButtonTurnOnOff : BaseControl
    {
        public static readonly DependencyProperty IsOnProperty = DependencyProperty.RegisterAttached(
                "IsOn",
                typeof(bool),
                typeof(ButtonTurnOnOff),
                new PropertyMetadata(true)
                );
        public bool IsOn
        {
            get { return GetIsOn(this); }
            set { SetIsOn(this, value); }
        }
        public static bool GetIsOn(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsOnProperty);
        }
        public static void SetIsOn(DependencyObject obj, bool value)
        {
            obj.SetValue(IsOnProperty, value);
        }
        
        public ButtonTurnOnOff()
        {
            this.SetStyleAndDataContext("btn_turnonoff");
        }
    }

    public class MixerTurnOnOff : BaseControl
    {
        /// <summary>
        /// Registering "IsOn" again is allowed because the owner type is MixerTurnOnOff; a second
        /// registration with the same name and owner would throw.
        /// </summary>
        public static readonly DependencyProperty IsOnProperty = DependencyProperty.RegisterAttached(
                "IsOn",
                typeof(bool),
                typeof(MixerTurnOnOff),
                new PropertyMetadata(true)
                );
        public bool IsOn
        {
            get { return GetIsOn(this); }
            set { SetIsOn(this, value); }
        }
        public static bool GetIsOn(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsOnProperty);
        }
        public static void SetIsOn(DependencyObject obj, bool value)
        {
            obj.SetValue(IsOnProperty, value);
        }

        public MixerTurnOnOff()
        {
            this.SetStyleAndDataContext("mixer_turnonoff");
        }
    }
}
