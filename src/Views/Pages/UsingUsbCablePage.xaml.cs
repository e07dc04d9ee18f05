/*
 * Code-behind for UsingUsbCablePage; it only loads its XAML.
 */
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages
{
    public partial class UsingUsbCablePage : Page
    {
        public UsingUsbCablePage()
        {
            InitializeComponent();
        }
    }
}
