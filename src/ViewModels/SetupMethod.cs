/*
 * Two-way choice between the same setup and a different setup.
 */
namespace WlanWizard.App.ViewModels
{
    public enum SetupMethod
    {
        SameSetup,
        DifferentSetup,
    }
}
