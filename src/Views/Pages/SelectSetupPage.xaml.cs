/*
 * Code-behind for SelectSetupPage; it only loads its XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class SelectSetupPage : Page
    {
        public SelectSetupPage()
        {
            InitializeComponent();
        }
    }
}
