/*
 * Code-behind for ShowSsidPage; it only loads its XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class ShowSsidPage : Page
    {
        public ShowSsidPage()
        {
            InitializeComponent();
        }
    }
}
