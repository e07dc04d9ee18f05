/*
 * Code-behind for CertificateConfigurePage; it only loads the page's XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class CertificateConfigurePage : Page
    {
        public CertificateConfigurePage()
        {
            InitializeComponent();
        }
    }
}
