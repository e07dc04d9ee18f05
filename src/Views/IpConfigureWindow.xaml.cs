/*
 * Window code-behind that pushes the focused text box's text into its binding when Enter is
 * pressed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WlanWizard.App.Views
{
    public partial class IpConfigureWindow : Window
    {
        public IpConfigureWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Enter で OK が押される前に、入力中のアドレスをビューモデルへ反映する
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter && Keyboard.FocusedElement is TextBox textBox)
            {
                // Runs in the preview phase, before the key reaches the focused control or the
                // default button; a box with no Text binding is skipped.
                textBox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            }
        }
    }
}
