/*
 * Page model that shows the SSID the PC is connected to and asks whether the printer should join
 * that network. It keeps the PC settings and the network choice for SelectSetupViewModel, which
 * finds this view model through GetViewModel. It also offers a help message and routes forward by
 * the choice and the WAW support flag.
 */
using System;
using Reactive.Bindings;
using WlanWizard.App.Models;
using WlanWizard.App.Properties;
using WlanWizard.App.Services;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Data.Wlan;

namespace WlanWizard.App.ViewModels
{
    public class DetectingSsidViewModel : CommonPageViewModel
    {
        /// <summary>
        /// Kept so SelectSetupViewModel.ControlPanelNext can pass the PC settings on to the SSID
        /// page.
        /// </summary>
        public PcWlanSettings PcWlanSettingsInfo { get; }

        public ReactiveProperty<string> SsidString { get; } = new ReactiveProperty<string>();

        public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();

        public ReactiveProperty<NetworkEnum> NetworkType { get; } = new ReactiveProperty<NetworkEnum>(NetworkEnum.ThisNetwork);

        public DetectingSsidViewModel(PcWlanSettings pcWlanSettings)
        {
            PcWlanSettingsInfo = pcWlanSettings;
            SsidString.Value = pcWlanSettings.Ssid;
            HelpCommand.Subscribe(_ =>
            {
                MessageUtil.ShowMessage(string.Empty, Resources.HelpDlg1_TextBlock_Hint, false, MessageDialogViewModel.MessageType.Confirm);
            });
        }

        /// <summary>
        /// The WAW waiting screen opens only for ThisNetwork with WawSupport enabled. Any other
        /// choice, or no WAW support, goes to setup selection with the connected flag set.
        /// </summary>
        public override void NextPage()
        {
            if (NetworkType.Value == NetworkEnum.ThisNetwork && MainWindowViewModel.Config.WawSupport)
            {
                NavigatePage(new WaitingScreenPage(), new WaitingScreenViewModel(WaitingTypeEnum.SetWawScenarioWaiting));
            }
            else
            {
                NavigatePage(new SelectSetupPage(), new SelectSetupViewModel(true));
            }
        }

        /// <summary>
        /// Unlike NextPage, this opens the WAW waiting screen without checking the choice or
        /// WawSupport.
        /// </summary>
        public override void NextPageForShowDialog()
        {
            NavigatePage(new WaitingScreenPage(), new WaitingScreenViewModel(WaitingTypeEnum.SetWawScenarioWaiting));
        }
    }
}
