/*
 * Code-behind for CompletedPage; it only loads its XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class CompletedPage : Page
    {
        public CompletedPage()
        {
            InitializeComponent();
        }
    }
}
