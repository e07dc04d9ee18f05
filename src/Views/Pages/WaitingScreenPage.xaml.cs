/*
 * Page code-behind that runs the waiting-screen view model's load command once the page has
 * loaded, and does nothing for any other DataContext.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class WaitingScreenPage : Page
    {
        public WaitingScreenPage()
        {
            InitializeComponent();
            Loaded += (sender, e) => (DataContext as ViewModels.WaitingScreenViewModel)?.LoadedCommand.Execute(null);
        }
    }
}
