/*
 * Code-behind for FailedToConnectNetworkPage; it only loads the page's XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class FailedToConnectNetworkPage : Page
    {
        public FailedToConnectNetworkPage()
        {
            InitializeComponent();
        }
    }
}
