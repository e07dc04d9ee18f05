/*
 * Setup route values: USB connection (0) or control panel (1).
 */
namespace WlanWizard.App.ViewModels
{
    public enum SetupTypeEnum
    {
        Usb = 0,
        ControlPanel = 1
    }
}
