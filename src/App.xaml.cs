/*
 * Startup handler: deserializes Configuration.xml from the application folder, records the
 * /ShowDialog and /NextButton switches, assigns one XmlHosts object as both hosts, then shows the
 * main window with the configuration.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using WlanWizard.App.Models;
using WlanWizard.App.Views;
using WlanWizard.Lib.Common.Api;
using WlanWizard.Lib.Common.Data.Config;
using WlanWizard.Stubs;

namespace WlanWizard.App
{
    public partial class App : Application
    {
        /// <summary>
        /// 起動: 設定ファイルの読み込み、引数の判定、ホストの設定
        /// </summary>
        private void OnStartup(object sender, StartupEventArgs e)
        {
            var directory = AppDomain.CurrentDomain.BaseDirectory;
            Configuration config;
            using (var stream = File.OpenRead(Path.Combine(directory, "Configuration.xml")))
            {
                config = (Configuration)new XmlSerializer(typeof(Configuration)).Deserialize(stream);
            }

            // Switches are matched exactly, case included.
            ApplicationSettings.IsShowDialog = e.Args.Contains("/ShowDialog");
            ApplicationSettings.IsNextButton = e.Args.Contains("/NextButton");

            // Assigned before the window opens, because page view models call scenarios that read
            // Hosts.
            var hosts = new XmlHosts(Path.Combine(directory, "hosts.xml"));
            Hosts.Usb = hosts;
            Hosts.WlanAdapter = hosts;

            new MainWindow(config).Show();
        }
    }
}
