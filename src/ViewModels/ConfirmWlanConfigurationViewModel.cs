/*
 * Page model for confirming the printer's wireless setup. It keeps a panel type and a checked
 * flag, and ends with the Complete exit code on the main action.
 */
using System;
using Reactive.Bindings;
using WlanWizard.App.Models;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Data.Config;

namespace WlanWizard.App.ViewModels
{
    public class ConfirmWlanConfigurationViewModel : CommonPageViewModel
    {
        /// <summary>
        /// MainWindowViewModel reads this when the window closes: once it is checked, closing
        /// counts as complete and skips the quit prompt.
        /// </summary>
        public ReactiveProperty<bool> IsChecked { get; } = new ReactiveProperty<bool>();

        public ReactiveProperty<PanelType> SettingPanelType { get; } = new ReactiveProperty<PanelType>();

        /// <summary>
        /// Takes the panel type from the static MainWindowViewModel.Config, so Config must already
        /// be set when this page is built.
        /// </summary>
        public ConfirmWlanConfigurationViewModel()
        {
            SettingPanelType.Value = MainWindowViewModel.Config.PanelType;
        }

        public ConfirmWlanConfigurationViewModel(PanelType type)
        {
            SettingPanelType.Value = type;
        }

        public override void NextPage()
        {
            Environment.Exit((int)ExitCodeType.Complete);
        }

        /// <summary>
        /// Any type other than NonWps first reshows this page as NonWps; a second alternate action
        /// from NonWps goes to the USB cable page for the Pjl model.
        /// </summary>
        public override void NextPageForShowDialog()
        {
            if (SettingPanelType.Value != PanelType.NonWps)
            {
                NavigatePage(new ConfirmWlanConfigurationPage(), new ConfirmWlanConfigurationViewModel(PanelType.NonWps));
                return;
            }

            NavigatePage(new UsingUsbCablePage(), new UsingUsbCableViewModel(ModelType.Pjl));
        }
    }
}
