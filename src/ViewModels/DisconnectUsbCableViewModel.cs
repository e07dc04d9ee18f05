/*
 * Page model for unplugging the USB cable after setup. The main action ends with the Complete exit
 * code, and MainWindowViewModel treats this page as complete, so closing the window here skips the
 * quit prompt.
 */
using System;
using Reactive.Bindings;
using WlanWizard.App.Models;
using WlanWizard.App.Properties;
using WlanWizard.App.Services;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Data.Config;

namespace WlanWizard.App.ViewModels
{
    public class DisconnectUsbCableViewModel : CommonPageViewModel
    {
        public ReactiveProperty<ModelType> ModelType { get; } = new ReactiveProperty<ModelType>();

        public DisconnectUsbCableViewModel(ModelType type)
        {
            ModelType.Value = type;
        }

        public override void NextPage()
        {
            Environment.Exit((int)ExitCodeType.Complete);
        }

        /// <summary>
        /// From Pjl, this reshows the page as OtherModel. From any other model it shows a caution
        /// dialog, and only if the user accepts does it open the network failure page for the first
        /// entry of ApplicationSettings.SampleDeviceList.
        /// </summary>
        public override void NextPageForShowDialog()
        {
            if(ModelType.Value == Lib.Common.Data.Config.ModelType.Pjl)
            {
                NavigatePage(new DisconnectUSBCablePage(), new DisconnectUsbCableViewModel(Lib.Common.Data.Config.ModelType.OtherModel));
            }
            else
            {
                var message = Resources.USBConnectionErrorDlg_TextBlock_ConfirmUSB + Environment.NewLine + Resources.USBConnectionErrorDlg_TextBlock_ConfirmMachine;
                var result = MessageUtil.ShowMessage(Resources.USBConnectionErrorDlg_Title, message, false, MessageDialogViewModel.MessageType.Caution);
                if (result)
                {
                    NavigatePage(new FailedToConnectNetworkPage(), new FailedToConnectNetworkViewModel(ApplicationSettings.SampleDeviceList[0]));
                }
            }
        }
    }
}
