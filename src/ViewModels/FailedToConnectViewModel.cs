/*
 * Page model for a generic connection failure; both the main and the alternate action return to
 * setup selection with the connected flag set to true.
 */
using WlanWizard.App.Models;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;

namespace WlanWizard.App.ViewModels
{
    public class FailedToConnectViewModel : CommonPageViewModel
    {
        public override void NextPage()
        {
            NavigatePage(new SelectSetupPage(), new SelectSetupViewModel(true));
        }

        public override void NextPageForShowDialog()
        {
            NavigatePage(new SelectSetupPage(), new SelectSetupViewModel(true));
        }
    }
}
