/*
 * Root view model of the main window. It stores the shared Configuration in a static property that
 * page view models read, and opens the main waiting screen first. When the window is closed, it
 * uses the static searching subject, the current page and a confirmation dialog to cancel the
 * close, run the WAW cancel scenario, or set the process exit code.
 */
using System;
using System.ComponentModel;
using System.Reactive.Subjects;
using System.Windows;
using WlanWizard.App.Models;
using WlanWizard.App.Properties;
using WlanWizard.App.Services;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Data.Config;

namespace WlanWizard.App.ViewModels
{
    public class MainWindowViewModel : CommonViewModel
    {
        private bool _isSearching;

        public static Configuration Config { get; set; }

        public MainWindowViewModel(Configuration config, Window mainWindow)
        {
            // Config is set before the first navigation, because page view models read
            // MainWindowViewModel.Config.
            Config = config;
            NavigatePage(new WaitingScreenPage(), new WaitingScreenViewModel(WaitingTypeEnum.MainWaiting));
            IsSearchingSubject.Subscribe(t => { _isSearching = t; });
            mainWindow.Closing += ClosingWindow;
        }

        /// <summary>
        /// Closing is refused while searching, and allowed with Complete on a completion page.
        /// Otherwise the user is asked; after a yes, searching is checked again because it may have
        /// started while the dialog was open. On the wireless enable page the close is cancelled
        /// and the WAW cancel scenario runs; in all other cases the exit code becomes Cancel.
        /// </summary>
        public async void ClosingWindow(object sender, CancelEventArgs e)
        {
            if (_isSearching)
            {
                e.Cancel = true;
                return;
            }
            if (IsCompleteStatusPage())
            {
                System.Environment.ExitCode = (int)ExitCodeType.Complete;
                return;
            }
            var result = MessageUtil.ShowMessage(Resources.CloseDlg_Title, Resources.CloseDlg_TextBlock_QuitSetup, true, MessageDialogViewModel.MessageType.Caution,Resources.Common_Button_Exit);
            if (!result)
            {
                e.Cancel = true;
                return;
            }
            if (_isSearching)
            {
                e.Cancel = true;
                return;
            }

            if(GetCurrentViewModel() is EnableWirelessConnectionViewModel )
            {
                e.Cancel = true;
                await WawScenarioWrapper.GetWawScenario().UserSetupCancelScenarioAsync();
                return;
            }
            System.Environment.ExitCode = (int)ExitCodeType.Cancel;
        }

        /// <summary>
        /// The completion pages are the USB disconnect page and the completed page, plus the
        /// configuration confirmation page once its checkbox is set.
        /// </summary>
        private bool IsCompleteStatusPage()
        {
            var viewModel = GetCurrentViewModel();
            return viewModel is DisconnectUsbCableViewModel ||
                   viewModel is CompletedViewModel ||
                   viewModel is ConfirmWlanConfigurationViewModel configureViewModel && configureViewModel.IsChecked.Value;
        }

        /// <summary>
        /// Static so any code can publish the searching state; the constructor's subscription keeps
        /// the latest value in _isSearching.
        /// </summary>
        public static Subject<bool> IsSearchingSubject { get; set; } = new Subject<bool>();
    }
}
