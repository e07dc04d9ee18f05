/*
 * Drives the USB cable page for a single- or multiple-connection model type. NextPage starts USB
 * discovery on the waiting screen and BackPage returns to the setup selection page. In dialog
 * mode, a Single page is followed by a Multiple page before the waiting screen.
 */
using Reactive.Bindings;
using WlanWizard.App.Models;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Data.Config;

namespace WlanWizard.App.ViewModels
{
    public class UsingUsbCableViewModel : CommonPageViewModel
    {
        // The setup mode determined by whether more than one USB connection is possible.
        public ReactiveProperty<ModelType> ModelType { get; } = new ReactiveProperty<ModelType>();

        public UsingUsbCableViewModel(ModelType type)
        {
            ModelType.Value = type;
        }

        /// <summary>
        /// Move to next page.
        /// </summary>
        public override void NextPage()
        {
            NavigatePage(new WaitingScreenPage(), new WaitingScreenViewModel(WaitingTypeEnum.UsbWaiting));
        }

        /// <summary>
        /// Move to previous page.
        /// </summary>
        public override void BackPage()
        {
            GoBackPage(nameof(SelectSetupPage));
        }

        public override void NextPageForShowDialog()
        {
            // The namespace is written out because, inside this class, ModelType names the
            // property, not the enum.
            if (ModelType.Value == Lib.Common.Data.Config.ModelType.Single)
            {
                NavigatePage(new UsingUsbCablePage(), new UsingUsbCableViewModel(Lib.Common.Data.Config.ModelType.Multiple));
                return;
            }
            NavigatePage(new WaitingScreenPage(), new WaitingScreenViewModel(WaitingTypeEnum.UsbWaiting));
        }
    }
}
