/*
 * Result codes returned by the network key check in CommonNetworkKeyPageViewModel.
 */
namespace WlanWizard.App.Models
{
    public enum NetworkKeyErrorEnum
    {
        Normal = 0,
        AsciiWep = 1,
        HexWep = 2,
        Passphrase = 3
    }
}
