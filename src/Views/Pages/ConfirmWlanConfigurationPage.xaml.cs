/*
 * Code-behind for ConfirmWlanConfigurationPage; it only loads the page's XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class ConfirmWlanConfigurationPage : Page
    {
        public ConfirmWlanConfigurationPage()
        {
            InitializeComponent();
        }
    }
}
