/*
 * Derives from ScrollBar and adds only an empty constructor, so it behaves exactly like its base.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Monster.Controllers.UserControls
{
    /// <summary>
    /// 代表一个可滚动的 ScrollViewer 水平滚动条。
    /// </summary>
    public class TrackScrollHBar : ScrollBar
    {
        public TrackScrollHBar()
        {
        }
    }
}
