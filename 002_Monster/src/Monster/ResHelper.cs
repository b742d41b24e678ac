/*
 * Finds themed resources by dotted name and caches them per theme. Find maps a name ending in .png
 * or .jpg to an image file and any other name to a XAML file, trying the folder for the current
 * StyleName first and the Default folder second, and stores each outcome under the theme and the
 * name. StyleFinder exposes Find to XAML as a markup extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Monster
{
    public static class ResHelper
    {
        /// <summary>
        /// Theme folder name; because it is part of the cache key, changing it makes later lookups
        /// load from the new folder while earlier results stay cached under the old one.
        /// </summary>
        public static string StyleName = "Default";

        /// <summary>
        /// Keyed by the theme and the name as passed in, null results included. A failed lookup is
        /// never retried.
        /// </summary>
        static Dictionary<string, object> Histories = new Dictionary<string, object>();
        public static object Find(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;

            var key = StyleName + "/" + path;
            if (Histories.ContainsKey(key))
                return Histories[key];

            try
            {
                System.Windows.Resources.StreamResourceInfo resInfo = null;

                // The extension test is case-sensitive, so ".PNG" goes down the XAML branch.
                if (path.EndsWith(".png") || path.EndsWith(".jpg"))
                {
                    // Dots in the stem become folder separators: "Icons.Home.png" becomes
                    // "Icons/Home.png" under Styles/<StyleName>/.
                    var extension = System.IO.Path.GetExtension(path);
                    path = path.Substring(0, path.Length - extension.Length);
                    if (path.Contains("."))
                    {
                        path = path.Replace(".", "/");
                    }
                    path += extension;
                    // A missing resource throws, which leaves resInfo null for the Default fallback.
                    try
                    {
                        resInfo = Application.GetResourceStream(new Uri("pack://application:,,,/Monster.UI;component/Styles/" + StyleName + "/" + path));
                    }
                    catch (System.IO.IOException)
                    {
                    }
                    // The Default fallback has no catch of its own, so a missing file there throws
                    // to the outer catch, which caches null.
                    if (resInfo == null && StyleName != "Default")
                        resInfo = Application.GetResourceStream(new Uri("pack://application:,,,/Monster.UI;component/Styles/Default/" + path));

                    if (resInfo == null)
                    {
                        Histories.Add(key, null);
                        return null;
                    }

                    resInfo.Stream.Position = 0;
                    BitmapImage img = new BitmapImage();
                    img.BeginInit();
                    img.StreamSource = resInfo.Stream;
                    img.EndInit();
                    Histories.Add(key, img);
                    return img;
                }
                // For XAML, "Buttons.Primary" loads Styles/<StyleName>/Buttons/Primary.xaml.
                if (path.Contains("."))
                {
                    path = path.Replace(".", "/");
                }
                object res = null;
                try
                {
                    res = Application.LoadComponent(new Uri("/Monster.UI;component/Styles/" + StyleName + "/" + path + ".xaml", UriKind.Relative));
                }
                catch (System.IO.IOException)
                {
                }
                if (res == null && StyleName != "Default")
                    res = Application.LoadComponent(new Uri("/Monster.UI;component/Styles/Default/" + path + ".xaml", UriKind.Relative));

                // The entry is stored before the setter loop, so the cached Style is the same
                // object the loop trims.
                Histories.Add(key, res);
                if (res is Style)
                {
                    var sty = (Style)res;
                    foreach (var item in sty.Setters)
                    {
                        // A DataContext setter holding a UIModel is taken out of the loaded Style;
                        // the loop stops at the first match because removing an item and then
                        // enumerating further would throw.
                        if (item is Setter && ((Setter)item).Property == FrameworkElement.DataContextProperty && ((Setter)item).Value is UIModel)
                        {
                            sty.Setters.Remove(item);
                            break;
                        }
                    }
                }
                return res;
            }
            catch (Exception)
            {                
                Histories.Add(key, null);
                return null;
            }
        }
    }

    public class StyleFinder : System.Windows.Markup.MarkupExtension, System.ComponentModel.INotifyPropertyChanged
    {
        string _path;
        static StyleFinder _Instance;
        /// <summary>
        /// Lazily created instance with a null path, whose ProvideValue therefore returns null.
        /// </summary>
        public static StyleFinder Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new StyleFinder(null);
                return _Instance;
            }
        }

        public StyleFinder(string path)
        {
            _path = path;                           
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));            
        }

        /// <summary>
        /// Runs when the markup is loaded; the element keeps that result even if StyleName changes
        /// later.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return ResHelper.Find(_path);
        }
    }
}
