using System.Windows;

namespace WlanWizard.App.Views
{
    public partial class IpConfigureWindow : Window
    {
        public IpConfigureWindow()
        {
            InitializeComponent();
        }
    }
}
