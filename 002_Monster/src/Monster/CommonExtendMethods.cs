/*
 * Forwards an element, a style name and extra arguments to UIModel.SetStyleAndDataContext; a
 * non-empty style name is accepted only on a BaseControl or BaseWindow, while a null or empty name
 * lets any element through.
 */
using Monster.Controllers.UserControls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Monster
{
    public static class CommonExtendMethods
    {
        public static void SetStyleAndDataContext(this FrameworkElement ctrl, string styleName, params object[] params_)
        {
            if (string.IsNullOrEmpty(styleName) == false)
            {
                if ((ctrl is BaseControl) == false && (ctrl is BaseWindow) == false)
                {
                    throw new Exception("SetStyleAndDataContext要求ctrl的类型必须正确");
                }
            }
            UIModel.SetStyleAndDataContext(ctrl, styleName, params_);
        }
    }
}
