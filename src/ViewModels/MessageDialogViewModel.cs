/*
 * View model behind the message dialog. It holds the title, bold text, message, icon index, cancel
 * button visibility and an optional OK label. It forwards the OK and Close commands to the
 * MessageDialogService passed in.
 */
using System.Windows;
using Livet;
using Reactive.Bindings;
using WlanWizard.App.Services;

namespace WlanWizard.App.ViewModels
{
    public class MessageDialogViewModel : ViewModel
    {
        public enum MessageType
        {
            Caution,
            Confirm
        }

        public ReactiveCommand OkCommand { get; } = new ReactiveCommand();

        public ReactiveCommand CloseCommand { get; } = new ReactiveCommand();

        public ReactiveProperty<string> Title { get; } = new ReactiveProperty<string>();

        public ReactiveProperty<int> Icon { get; } = new ReactiveProperty<int>();

        public ReactiveProperty<string> Message { get; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> BoldText { get; } = new ReactiveProperty<string>();

        public ReactiveProperty<Visibility> IsVisible { get; } = new ReactiveProperty<Visibility>();

        public ReactiveProperty<string> OkButtonText { get; } = new ReactiveProperty<string>();

        /// <summary>
        /// Caution maps to icon 0 and Confirm to icon 1. isShowCancelButton true gives Visible and
        /// false gives Collapsed.
        /// </summary>
        public MessageDialogViewModel(MessageDialogService service, string title, string boldText, string message, bool isShowCancelButton, MessageType messageType = MessageType.Caution )
        {
            Title.Value = title;
            Message.Value = message;
            BoldText.Value = boldText;

            switch (messageType)
            {
                case MessageType.Caution:
                    Icon.Value = 0;
                    break;
                case MessageType.Confirm:
                    Icon.Value = 1;
                    break;
            }

            IsVisible.Value = isShowCancelButton ? Visibility.Visible : Visibility.Collapsed;
            // Both commands go straight to the service, so this view model stores no result of its
            // own.
            OkCommand.Subscribe(service.OnButtonOk);
            CloseCommand.Subscribe(service.OnButtonCancel);
        }

        /// <summary>
        /// Sets the OK label after construction; until it is called, OkButtonText stays null.
        /// </summary>
        public void SetOkButtonText(string text)
        {
            OkButtonText.Value = text;
        }
    }
}
