/*
 * Builds and shows the application's modal dialogs. Each method creates the view, attaches a view
 * model as its DataContext, and shows it through DialogBase. ShowMessage is static and returns
 * whether OK was pressed. ShowIpConfigure returns the view model's data once the dialog has
 * closed.
 */
using System.Windows;
using WlanWizard.App.ViewModels;
using WlanWizard.App.Views;
using WlanWizard.Lib.Common.Data.Pjl;
using WlanWizard.Lib.Common.Data.Wlan;
using WlanWizard.Lib.Scenario.Exception;
using static WlanWizard.App.ViewModels.MessageDialogViewModel;
using Application = System.Windows.Application;

namespace WlanWizard.App.Services
{
    public class MessageUtil : DialogBase
    {

        /// <summary>
        /// メッセージボックスを表示する
        /// </summary>
        /// <param name="boldText"></param>
        /// <param name="message"></param>
        /// <param name="isShowCancelButton"></param>
        /// <param name="messageType"></param>
        /// <returns></returns>
        public static bool ShowMessage(string boldText, string message, bool isShowCancelButton = true, MessageDialogViewModel.MessageType messageType = MessageDialogViewModel.MessageType.Caution, string okButtonText = "")
        {
            var view = new MessageDialog();

            var messageDlgSvc = new MessageDialogService(view);

            var viewModel = new MessageDialogViewModel(messageDlgSvc, Properties.Resources.Common_Application_Title, boldText, message, isShowCancelButton, messageType);

            // A null or empty okButtonText falls back to the standard OK caption from resources.
            okButtonText = string.IsNullOrEmpty(okButtonText) ? Properties.Resources.Common_Button_OK : okButtonText;
            viewModel.SetOkButtonText(okButtonText);

            view.DataContext = viewModel;

            return messageDlgSvc.ShowDialog();
        }

        public SubmitData ShowIpConfigure(SubmitData submitData)
        {
            var view = new IpConfigureWindow();

            // The view model receives the window's Close method so that it can close the dialog
            // itself.
            var viewModel = new IpConfigureViewModel(submitData, view.Close);

            view.DataContext = viewModel;

            ShowDialog(view);

            // The dialog's bool result is ignored; whatever the view model holds after closing is
            // returned.
            return viewModel.GetData();

        }

        public void ShowHelpInfo()
        {
            var view = new HelpAPInfoDialog();

            ShowDialog(view);
        }

    }
}
