/*
 * Wraps one dialog window so its view model can close it with a result. The OK and Cancel handlers
 * set DialogResult and then close the window, and ShowDialog returns that result through
 * DialogBase.
 */
using System.Windows;
using System.Windows.Controls;
using WlanWizard.App.ViewModels;
using WlanWizard.App.Views;

namespace WlanWizard.App.Services
{
    public class MessageDialogService : DialogBase
    {
        private readonly Window _messageWindow;

        public MessageDialogService(Window targetWindow) : base(null)
        {
            _messageWindow = targetWindow;
        }

        /// <summary>
        /// Okボタン押下
        /// </summary>
        public void OnButtonOk()
        {
            // DialogResult must be set before Close so the modal ShowDialog call returns true.
            _messageWindow.DialogResult = true;
            _messageWindow.Close();
        }

        /// <summary>
        /// Cancelボタン押下
        /// </summary>
        public void OnButtonCancel()
        {
            _messageWindow.DialogResult = false;
            _messageWindow.Close();
        }

        /// <summary>
        /// ダイアログを開く
        /// </summary>
        public bool ShowDialog()
        {
            return base.ShowDialog(_messageWindow);
        }
    }
}
