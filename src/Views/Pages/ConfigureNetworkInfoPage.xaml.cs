/*
 * Code-behind for ConfigureNetworkInfoPage; it only loads the page's XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class ConfigureNetworkInfoPage : Page
    {
        public ConfigureNetworkInfoPage()
        {
            InitializeComponent();
        }
    }
}
