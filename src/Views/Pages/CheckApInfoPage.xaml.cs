/*
 * Code-behind for CheckApInfoPage; it only loads its XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class CheckApInfoPage : Page
    {
        public CheckApInfoPage()
        {
            InitializeComponent();
        }
    }
}
