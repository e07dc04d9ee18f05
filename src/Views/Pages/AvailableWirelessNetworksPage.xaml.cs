/*
 * Code-behind for AvailableWirelessNetworksPage; it only loads the page's XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class AvailableWirelessNetworksPage : Page
    {
        public AvailableWirelessNetworksPage()
        {
            InitializeComponent();
        }
    }
}
