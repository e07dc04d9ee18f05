/*
 * Two-way choice between this network and another network.
 */
namespace WlanWizard.App.ViewModels
{
    public enum NetworkEnum
    {
        ThisNetwork = 0,
        AnotherNetwork = 1
    }
}
