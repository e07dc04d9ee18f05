/*
 * Outcome of a scenario step: success, time limit reached, or error.
 */
namespace WlanWizard.Lib.Common.Data.Command
{
    public enum WawResult
    {
        Success,
        OutOfTime,
        Error
    }
}
