/*
 * Help dialog code-behind: loads its XAML, and OnOk closes the window.
 */
using System.Windows;

namespace WlanWizard.App.Views
{
    public partial class HelpAPInfoDialog : Window
    {
        public HelpAPInfoDialog()
        {
            InitializeComponent();
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
