using System;
using System.Windows;
using Microsoft.Win32;
using Monster.Controllers;
using Monster.Controllers.Dialogs;

namespace Monster
{
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            // Offers to stop MMCSS unless the user chose not to be asked again; shown before the
            // Application exists, so closing it doesn't end the program.
            using (var key = Registry.CurrentUser.OpenSubKey(@"software\PriraBex"))
            {
                if (!Equals(key?.GetValue("NotConfirmMMCSS"), 1) && MMCSSConfirmWindow.IsRunning())
                {
                    new MMCSSConfirmWindow().ShowDialog();
                }
            }
            new App().Run(new MainWindow());
        }
    }
}
