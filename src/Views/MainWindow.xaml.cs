/*
 * Main window code-behind: publishes a navigation service over its page frame and binds a view
 * model built from the configuration.
 */
using System.Windows;
using WlanWizard.App.ViewModels;
using WlanWizard.App.Views.Pages.PageNavigations;
using WlanWizard.Lib.Common.Data.Config;

namespace WlanWizard.App.Views
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 画面遷移 (ページのビューモデルから呼ばれる)
        /// </summary>
        public static PageNavigationService NavigationService { get; private set; }

        public MainWindow(Configuration config)
        {
            InitializeComponent();
            // Static, so each new window replaces the service that every page view model uses.
            NavigationService = new PageNavigationService(PageFrame);
            DataContext = new MainWindowViewModel(config, this);
        }
    }
}
