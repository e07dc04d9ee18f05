/*
 * Pairs a mode value with the display text that the selection lists show for it.
 */
namespace WlanWizard.App.ViewModels
{ 
    public class ModeWithLang<T>
    {
        public T Mode { get; }
        public string Lang { get; }

        public ModeWithLang(T mode, string lang)
        {
            this.Mode = mode;
            this.Lang = lang;
        }
    }
}
