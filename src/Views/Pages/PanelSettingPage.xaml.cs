/*
 * Code-behind for PanelSettingPage; it only loads its XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class PanelSettingPage : Page
    {
        public PanelSettingPage()
        {
            InitializeComponent();
        }
    }
}
