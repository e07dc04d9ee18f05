/*
 * Code-behind for NetworkKeyConfigurationPage; it only loads the page's XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class NetworkKeyConfigurationPage : Page
    {
        public NetworkKeyConfigurationPage()
        {
            InitializeComponent();
        }
    }
}
