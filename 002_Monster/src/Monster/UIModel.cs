/*
 * Shared UI support for bindings and control setup. SizeScale, exposed as rem, turns size strings
 * into scaled doubles, Thickness or CornerRadius values, and TextRes exposes a lookup that returns
 * its key unchanged. SetStyleAndDataContext applies a style found by key, then asks the
 * SetDataContextFunc hook for a model and binds it: the control's previous model is detached, the
 * new model is detached from any earlier control, and only then does it become the DataContext
 * with its handlers hooked to the control's events. SetStyleChange raises PropertyChanged for
 * Value so that bindings through it refresh.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Monster
{
    public class UIModel : INotifyPropertyChanged
    {
        public class SizeScale
        {
            /// <summary>
            /// Base factor for every value; CustomScale multiplies it, e.g. CustomScale 2 gives
            /// 0.52.
            /// </summary>
            private static double Scale = 0.26;
            /// <summary>
            /// "/" yields a Thickness, "|" a CornerRadius, and anything else a double. Multi-part
            /// inputs need at least four parts: extra parts are ignored and fewer throw. Any part
            /// may carry an "i" prefix, which rounds the value after scaling.
            /// </summary>
            public object this[string str]
            {
                get
                {
                    double scale = Scale;
                    if (CustomScale != 1)
                    {
                        scale *= CustomScale;
                    }
                    if (str.Contains('/'))
                    {
                        var strs = str.Split('/');
                        double[] rs = new double[4];
                        for (int i = 0; i < rs.Length; ++i)
                        {
                            if (strs[i].StartsWith("i"))
                            {
                                // Example: "i3" at 0.26 is 0.78, which rounds to 1; "i1" is 0.26,
                                // which rounds to 0 and stays 0, because the bump below only
                                // covers values above 0.
                                rs[i] = Convert.ToInt32(Convert.ToDouble(strs[i].Substring(1)) * scale);
                            }
                            else
                            {
                                rs[i] = Convert.ToDouble(strs[i]) * scale;
                            }
                            // Positive results under 1 are raised to 1 so a thin nonzero edge does
                            // not vanish; e.g. "2" scales to 0.52 and becomes 1.
                            if (rs[i] > 0 && rs[i] < 1)
                            {
                                rs[i] = 1;
                            }
                        }
                        // Example: "10/20/0/5" scales to 2.6, 5.2, 0 and 1.3, which truncate to a
                        // Thickness of 2, 5, 0, 1.
                        return new Thickness(getIntValue(rs[0]), getIntValue(rs[1]), getIntValue(rs[2]), getIntValue(rs[3]));
                    }
                    else if (str.Contains('|'))
                    {
                        var strs = str.Split('|');
                        double[] rs = new double[4];
                        for (int i = 0; i < rs.Length; ++i)
                        {
                            if (strs[i].StartsWith("i"))
                            {
                                rs[i] = Convert.ToInt32(Convert.ToDouble(strs[i].Substring(1)) * scale);
                            }
                            else
                            {
                                rs[i] = Convert.ToDouble(strs[i]) * scale;
                            }
                            if (rs[i] > 0 && rs[i] < 1)
                            {
                                rs[i] = 1;
                            }
                        }
                        return new CornerRadius(getIntValue(rs[0]), getIntValue(rs[1]), getIntValue(rs[2]), getIntValue(rs[3]));
                    }
                    else
                    {
                        if (str.StartsWith("i"))
                        {
                            // Rounds first, as the other branches do: "i10" at 0.26 gives 2.6,
                            // which rounds to 3.0.
                            return (double)getIntValue(Convert.ToInt32(Convert.ToDouble(str.Substring(1)) * scale));
                        }
                        else
                        {
                            // A plain number is scaled and then truncated: "10" gives 2.6,
                            // returned as 2.0, while "1" gives 0.26, returned as 1.0.
                            return (double)getIntValue(Convert.ToDouble(str) * scale);
                        }
                    }
                }
            }

            /// <summary>
            /// Truncates toward zero, but any nonzero value that would truncate to 0 becomes 1 or,
            /// when negative, -1.
            /// </summary>
            private int getIntValue(double v)
            {
                if (v == 0)
                {
                    return 0;
                }
                var i = (int)v;
                if (i == 0)
                {
                    return v > 0 ? 1 : -1;
                }

                return i;
            }

            /// <summary>
            /// Multiplier on top of the 0.26 base, starting at 1; the next indexer read uses any
            /// new value.
            /// </summary>
            public double CustomScale { get; set; }
            public SizeScale()
            {
                CustomScale = 1;
            }
        }
        private SizeScale _rem = new SizeScale();
        public SizeScale rem { get => _rem; }
        /// <summary>
        /// Read through this type, the indexer returns the key itself and drops any assignment, so
        /// items["Save"] gives "Save" and the dictionary's entries are never consulted.
        /// </summary>
        public class TextResItems : System.Collections.Generic.Dictionary<string, string>
        {
            public new string this[string key]
            {
                get => key;
                set { }
            }
        }
        public class TextRes
        {
            private TextResItems _items = new TextResItems();
            /// <summary>
            /// The setter ignores its value, so items always stays the same instance.
            /// </summary>
            public TextResItems items { get => _items; set { } }
        }
        public static TextRes TextResInstance = new TextRes();
        public TextRes textRes => TextResInstance;

        /// <summary>
        /// Hook that builds a model for a control from the parameters. It must return an IModel or
        /// null, since anything else fails the cast. While the hook is unset, or when it returns
        /// null, the DataContext stays unchanged.
        /// </summary>
        public static Func<FrameworkElement, object[], object> SetDataContextFunc;
        private static void SetDataContext(FrameworkElement control, params object[] params_)
        {
            if (SetDataContextFunc != null)
            {
                var act = (IModel)SetDataContextFunc(control, params_);
                if (act != null)
                {
                    //丢弃旧的绑定
                    var old = control.DataContext as IModel;
                    if(old!=null && old.Control != null)
                    {
                        RemoveControlEvent(old);
                        old.Control = null;
                    }
                    control.DataContext = act;
                    //注册新的绑定
                    if (act != null)
                    {
                        // A model already bound to a control loses its handlers there first, so
                        // this path wires each model to one control at a time.
                        if (act.Control != null)
                        {
                            RemoveControlEvent(act);
                        }
                        act.Control = control;
                        AddControlEvent(act);
                    }
                }
            }
        }
        /// <summary>
        /// Must be paired with RemoveControlEvent while Control still holds the same control;
        /// reassigning Control first would leave the old handlers attached.
        /// </summary>
        static void AddControlEvent(IModel model)
        {
            model.Control.Loaded += model.ControlLoaded;
            model.Control.DragEnter += model.DragEnter;
            model.Control.Drop += model.Drop;
            model.Control.MouseDown += model.MouseDown;
            model.Control.MouseMove += model.MouseMove;
            model.Control.MouseUp += model.MouseUp;
        }
        static void RemoveControlEvent(IModel model)
        {
            model.Control.Loaded -= model.ControlLoaded;
            model.Control.DragEnter -= model.DragEnter;
            model.Control.Drop -= model.Drop;
            model.Control.MouseDown -= model.MouseDown;
            model.Control.MouseMove -= model.MouseMove;
            model.Control.MouseUp -= model.MouseUp;
        }

        internal static void SetStyleAndDataContext(FrameworkElement control, string stylePath, params object[] params_)
        {
            if (!string.IsNullOrEmpty(stylePath))
            {
                // The lookup result is cast with as, so a non-Style result sets Style to null; a
                // null or empty stylePath keeps the current style.
                control.Style = ResHelper.Find(stylePath) as Style;
            }
            SetDataContext(control, params_);
            
        }
        public static UIModel Instance = new UIModel();

        /// <summary>
        /// The setter ignores its value, so Value always returns the same StyleBinding, and only
        /// SetStyleChange makes bindings read it again.
        /// </summary>
        public StyleBinding Value { get => _Value; set { } }
        private StyleBinding _Value = new StyleBinding();
        /// <summary>
        /// Every read builds a new array of three new UIModel objects.
        /// </summary>
        public UIModel[] TestStrings
        {
            get
            {
                return
                    new UIModel[]{
                        new UIModel(),
                        new UIModel(),
                        new UIModel(),
                };
            }
        }
        /// <summary>
        /// Raises PropertyChanged for Value only, and does nothing when no one has subscribed.
        /// </summary>
        public void SetStyleChange()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("Value"));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
