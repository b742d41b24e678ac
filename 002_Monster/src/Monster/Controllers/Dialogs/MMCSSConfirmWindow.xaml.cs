/*
 * Dialog that asks the user whether to disable the MMCSS Windows service, with static helpers that
 * query and start that service through sc.exe and net.exe. The window's DataContext is an
 * MMCSSConfirmWindowModel, and okclick reads its three flags. It may record a do-not-show-again
 * value in the current user's registry, and when Close is set it disables and stops the service on
 * a background task. While that task runs, the option panel is hidden and OnClosing refuses to
 * close; canClose lifts that block once the work is done.
 */
using Way.Lib;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;
using System.Diagnostics;
using System.ComponentModel;

namespace Monster.Controllers.Dialogs
{
    /// <summary>
    /// MMCSSConfirmWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MMCSSConfirmWindow : Window
    {
        /// <summary>
        /// Holds the Close, Ignore and DontShowAgain choices that okclick reads; the same instance
        /// is the window's DataContext.
        /// </summary>
        private readonly MMCSSConfirmWindowModel _model;
        public MMCSSConfirmWindow()
        {
            InitializeComponent();
            this.ResizeMode = ResizeMode.NoResize;
            this.DataContext = _model= new  MMCSSConfirmWindowModel();
        }

        /// <summary>
        /// Runs "sc query MMCSS" and returns true only if a STATE line reports code 4, the service
        /// manager's running state. On standard output, the first STATE line found decides the
        /// result.
        /// </summary>
        public static bool IsRunning()
        {
            using Process p = System.Diagnostics.Process.Start(new ProcessStartInfo("sc.exe", $"query MMCSS")
            {
                CreateNoWindow = true,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            }) ;
            // Waits without a timeout, so the caller blocks until sc.exe exits.
            p.WaitForExit();
            bool running = false;
            // Any exception while parsing, such as a STATE line without a colon, is swallowed and
            // leaves the result false.
            try
            {
                while (true)
                {
                    var line = p.StandardOutput.ReadLine();
                    if (line == null) break;

                    if (!line.Trim().StartsWith("STATE")) continue;

                    // Example: "STATE : 4 RUNNING" splits at the colon into " 4 RUNNING", is
                    // trimmed, and its first word "4" yields true.
                    if (line.Split(':')[1].Trim().Split(' ')[0].Trim() == "4")
                    {
                        running = true;
                    }
                    break;
                }
            }
            catch (Exception)
            {

            }

            try
            {
                // Standard error is scanned only when standard output did not already yield true.
                while (!running)
                {
                    var line = p.StandardError.ReadLine();
                    if (line == null) break;
                    if (line.Trim().StartsWith("STATE"))
                    {
                        if (line.Split(':')[1].Trim().Split(' ')[0].Trim() != "4")
                        {
                            break;
                        }
                        running = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {

            }
            return running;
        }

        /// <summary>
        /// Sets the service's start type to automatic, then starts it with net start. Each step
        /// waits at most two seconds, and exit codes are not read.
        /// </summary>
        public static void StartMMCSS()
        {
            using Process p1 = System.Diagnostics.Process.Start(new ProcessStartInfo("sc.exe", $"config MMCSS start= auto")
            {
                CreateNoWindow = true,
                UseShellExecute = false,
            });
            p1.WaitForExit(2000);

            using Process p2 = System.Diagnostics.Process.Start(new ProcessStartInfo("Net.exe", $"start MMCSS")
            {
                CreateNoWindow = true,
                UseShellExecute = false,
            });
            p2.WaitForExit(2000);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Stores DWORD value 1 under a subkey of HKEY_CURRENT_USER\software, creating the subkey
        /// when OpenSubKey finds none. The using block closes whichever key was obtained.
        /// </summary>
        private void setDontShow()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"software\PriraBex", true);
            if (key == null)
            {
                key = Registry.CurrentUser.CreateSubKey(@"software\PriraBex");
            }
            using (key)
            {
                key.SetValue("NotConfirmMMCSS", 1);
            }
        }


        /// <summary>
        /// Cancels closing only while the option panel is hidden and the service work has not
        /// finished; in every other state the close goes ahead.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (panel.Visibility == Visibility.Hidden && !canClose)
            {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Uses the same sc query parsing as IsRunning. If the service is running, it asks whether
        /// to restart Windows now. On Yes it launches an immediate restart and returns true; No, a
        /// stopped service or unparsable output all return false.
        /// </summary>
        private bool checkstate()
        {
            using Process p = System.Diagnostics.Process.Start(new ProcessStartInfo("sc.exe", $"query MMCSS")
            {
                CreateNoWindow = true,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            p.WaitForExit();
            bool running = false;
            try
            {
                while (true)
                {
                    var line = p.StandardOutput.ReadLine();
                    if (line == null) break;

                    if (!line.Trim().StartsWith("STATE")) continue;

                    if (line.Split(':')[1].Trim().Split(' ')[0].Trim() == "4")
                    {
                        running = true;
                    }
                    break;
                }
            }
            catch (Exception)
            {

            }

            try
            {
                while (!running)
                {
                    var line = p.StandardError.ReadLine();
                    if (line == null) break;
                    if (line.Trim().StartsWith("STATE"))
                    {
                        if (line.Split(':')[1].Trim().Split(' ')[0].Trim() != "4")
                        {
                            break;
                        }
                        running = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {

            }
            if (running)
            {
                var res = MessageBox.Show(this, $"需要重启Windows才能生效，是否现在重启？", "", MessageBoxButton.YesNo);
                if (res == MessageBoxResult.Yes)
                {
                    // -r restarts, -f forces running applications closed, and -t 00 sets a zero
                    // delay.
                    Process.Start("shutdown.exe", "-r -f -t 00");
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Set by okclick after the stop task finishes; until then OnClosing cancels close requests
        /// while the panel is hidden.
        /// </summary>
        private bool canClose = false;

        private async void okclick(object sender, RoutedEventArgs e)
        {

            // The registry flag is written only when both Ignore and DontShowAgain are set.
            if (_model.Ignore && _model.DontShowAgain)
            {
                setDontShow();
            }
            // Close defaults to true, so unless the bound UI changes it, this branch disables and
            // stops the service.
            if (_model.Close)
            {
                // Hiding the panel arms the close guard in OnClosing and swaps the options for the
                // progress text.
                panel.Visibility = Visibility.Hidden;
                txt.Visibility = Visibility.Visible;
                // The sc and net processes run off the UI thread. Neither is waited on, so the
                // fixed two-second sleep is the only delay before the window is released.
                await Task.Run(() =>
                {
                    using Process p1 = System.Diagnostics.Process.Start(new ProcessStartInfo("sc.exe", $"config MMCSS start= disabled")
                    {
                        CreateNoWindow = true,
                        UseShellExecute = false,
                    });
                    using Process p2 = System.Diagnostics.Process.Start(new ProcessStartInfo("Net.exe", $"stop MMCSS")
                    {
                        CreateNoWindow = true,
                        UseShellExecute = false,
                    });
                    System.Threading.Thread.Sleep(2000);
                });
                // Set before DialogResult so that the close that follows passes OnClosing.
                canClose = true;
                txt.Text = "执行完毕...";
            }
            // Assigning DialogResult closes a window shown with ShowDialog; the result is false
            // whichever choice was made.
            this.DialogResult = false;
        }


    }

    /// <summary>
    /// Bindable state for the dialog; each setter calls OnPropertyChanged only when the value
    /// actually changes.
    /// </summary>
    class MMCSSConfirmWindowModel : DataModel
    {
        /// <summary>
        /// Defaults to true, so disabling the service is the preselected choice.
        /// </summary>
        bool _Close = true;
        public bool Close
        {
            get { return _Close; }
            set
            {
                if (_Close != value)
                {
                    _Close = value;
                    OnPropertyChanged("Close");
                }
            }
        }


        bool _Ignore;
        public bool Ignore
        {
            get { return _Ignore; }
            set
            {
                if (_Ignore != value)
                {
                    _Ignore = value;
                    OnPropertyChanged("Ignore");
                }
            }
        }

        bool _DontShowAgain;
        public bool DontShowAgain
        {
            get { return _DontShowAgain; }
            set
            {
                if (_DontShowAgain != value)
                {
                    _DontShowAgain = value;
                    OnPropertyChanged("DontShowAgain");
                }
            }
        }
    }
}
