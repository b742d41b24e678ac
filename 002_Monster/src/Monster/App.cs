using System;
using System.Windows;
using Monster.Controllers;

namespace Monster
{
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            new App().Run(new MainWindow());
        }
    }
}
