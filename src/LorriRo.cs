using System;
using System.Diagnostics;
using System.Net;
using System.IO;
using System.Windows;

namespace LorriRo
{
    /// <summary>
    /// Komplette Klasse zum ausführen des EVDARIAHelpDesk-QS im Benutzerkontext
    /// </summary>
    public class App : Application
    {
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
        }

        [System.STAThreadAttribute()]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public static void Main()
        {
            App app = new App();
            app.InitializeComponent();
            app.Run();
        }
    }

    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            this.InitializeComponent();
            RunQS();
        }

        private void RunQS()
        {
            if(!Directory.Exists("C:\\EVDARIAHelpDesk-QS"))
            {
                try
                {
                    Directory.CreateDirectory("C:\\EVDARIAHelpDesk-QS");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            if(!File.Exists("C:\\EVDARIAHelpDesk-QS\\tcihelpdesk-qs.exe"))
            {
                try
                {
                    WebClient WC = new WebClient();
                    WC.DownloadFile("https://downloads.example/files/downloads/support/tcihelpdesk-qs.exe", "C:\\EVDARIAHelpDesk-QS\\tcihelpdesk-qs.exe");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                WebClient WC = new WebClient();
                int LatestVersion = Properties.Settings.Default.Version;
                try
                {
                    LatestVersion = Convert.ToInt32(WC.DownloadString("https://downloads.example/files/downloads/support/version.txt"));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                if(LatestVersion > Properties.Settings.Default.Version)
                {
                    try
                    {
                        File.Delete("C:\\EVDARIAHelpDesk-QS\\tcihelpdesk-qs.exe");
                        WebClient WCUpdate = new WebClient();
                        WCUpdate.DownloadFile("https://downloads.example/files/downloads/support/tcihelpdesk-qs.exe", "C:\\EVDARIAHelpDesk-QS\\tcihelpdesk-qs.exe");
                        Properties.Settings.Default.Version = LatestVersion;
                        Properties.Settings.Default.Save();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }

            try
            {
                Process p = new Process();
                p.StartInfo.FileName = "C:\\EVDARIAHelpDesk-QS\\tcihelpdesk-qs.exe";
                p.StartInfo.WorkingDirectory = "C:\\EVDARIAHelpDesk-QS\\";
                p.Start();

                
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
