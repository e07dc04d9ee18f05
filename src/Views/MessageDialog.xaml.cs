/*
 * Code-behind for MessageDialog; the constructor only loads its XAML.
 */
using System.Windows;

namespace WlanWizard.App.Views
{
    public partial class MessageDialog : Window
    {
        public MessageDialog()
        {
            InitializeComponent();
        }
    }
}
