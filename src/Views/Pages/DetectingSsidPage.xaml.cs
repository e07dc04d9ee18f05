/*
 * Code-behind for DetectingSsidPage; it only loads its XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class DetectingSsidPage : Page
    {
        public DetectingSsidPage()
        {
            InitializeComponent();
        }
    }
}
