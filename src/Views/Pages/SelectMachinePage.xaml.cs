/*
 * Code-behind for SelectMachinePage; it only loads its XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class SelectMachinePage : Page
    {
        public SelectMachinePage()
        {
            InitializeComponent();
        }
    }
}
