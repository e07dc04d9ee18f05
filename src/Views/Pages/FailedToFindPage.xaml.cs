/*
 * Code-behind for FailedToFindPage; it only loads its XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class FailedToFindPage : Page
    {
        public FailedToFindPage()
        {
            InitializeComponent();
        }
    }
}
