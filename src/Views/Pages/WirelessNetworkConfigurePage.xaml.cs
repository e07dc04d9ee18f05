/*
 * Code-behind for WirelessNetworkConfigurePage; it only loads the page's XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class WirelessNetworkConfigurePage : Page
    {
        public WirelessNetworkConfigurePage()
        {
            InitializeComponent();
        }
    }
}
