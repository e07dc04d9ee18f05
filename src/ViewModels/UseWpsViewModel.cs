/*
 * Holds the panel type for the WPS page. NextPage goes to the confirmation page, while
 * NextPageForShowDialog builds a new page for each panel type in the order First, Second, Fourth,
 * Third, and then moves to the access point check page.
 */
using Reactive.Bindings;
using WlanWizard.App.Models;
using WlanWizard.App.ViewModels.CommonViewModels;
using WlanWizard.App.Views.Pages;
using WlanWizard.Lib.Common.Data.Config;

namespace WlanWizard.App.ViewModels
{
    /// <summary>
    /// View Model for UseWps page.
    /// </summary>
    public class UseWpsViewModel : CommonPageViewModel
    {
        // Current configured device type.
        public ReactiveProperty<PanelType> DeviceType { get; } = new ReactiveProperty<PanelType>();

        public UseWpsViewModel(PanelType type)
        {
            DeviceType.Value = type;
        }

        /// <summary>
        /// Move to next page.
        /// </summary>
        public override void NextPage()
        {
            NavigatePage(new ConfirmWlanConfigurationPage(), new ConfirmWlanConfigurationViewModel());
        }

        public override void NextPageForShowDialog()
        {
            switch (DeviceType.Value)
            {
                case PanelType.First:
                    NavigatePage(new UseWpsPage(), new UseWpsViewModel(PanelType.Second));
                    break;
                case PanelType.Second:
                    NavigatePage(new UseWpsPage(), new UseWpsViewModel(PanelType.Fourth));
                    break;
                // Fourth comes before Third in this sequence.
                case PanelType.Fourth:
                    NavigatePage(new UseWpsPage(), new UseWpsViewModel(PanelType.Third));
                    break;
                // Third ends the chain because it has no case of its own, as does any other value
                // such as None.
                default:
                    NavigatePage(new CheckApInfoPage(), new CheckApInfoViewModel());
                    break;
            }
        }
    }
}
