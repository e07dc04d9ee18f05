/*
 * Code-behind for DisconnectUSBCablePage; it only loads the page's XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class DisconnectUSBCablePage : Page
    {
        public DisconnectUSBCablePage()
        {
            InitializeComponent();
        }
    }
}
