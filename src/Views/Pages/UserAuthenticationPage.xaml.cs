/*
 * Code-behind for UserAuthenticationPage; it only loads the page's XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class UserAuthenticationPage : Page
    {
        public UserAuthenticationPage()
        {
            InitializeComponent();
        }
    }
}
