/*
 * Final success page model that holds the wireless network name for display. Its main action ends
 * the process with the Complete exit code, and its alternate action moves to the failed-to-find
 * page.
 */
using System;
using Reactive.Bindings;
using WlanWizard.App.Models;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;

namespace WlanWizard.App.ViewModels
{
    public class CompletedViewModel : CommonPageViewModel
    {
        public ReactiveProperty<string> WlanName { get; } = new ReactiveProperty<string>();

        public CompletedViewModel(string wlanName)
        {
            WlanName.Value = wlanName;
        }

        public override void NextPage()
        {
            Environment.Exit((int)ExitCodeType.Complete);
        }

        public override void NextPageForShowDialog()
        {
            NavigatePage(new FailedToFindPage(), new FailedToFindPageViewModel());
        }
    }
}
