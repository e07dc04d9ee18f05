/*
 * Code-behind for FailedToConnectPage; it only loads its XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class FailedToConnectPage : Page
    {
        public FailedToConnectPage()
        {
            InitializeComponent();
        }
    }
}
