/*
 * Code-behind for EnableWirelessConnectionPage; it only loads the page's XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class EnableWirelessConnectionPage : Page
    {
        public EnableWirelessConnectionPage()
        {
            InitializeComponent();
        }
    }
}
