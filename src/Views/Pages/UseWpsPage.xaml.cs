/*
 * Code-behind for UseWpsPage; it only loads its XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class UseWpsPage : Page
    {
        public UseWpsPage()
        {
            InitializeComponent();
        }
    }
}
