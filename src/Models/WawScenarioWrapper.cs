/*
 * Lazily creates one shared WawScenario on first request and returns that instance afterwards.
 */
using WlanWizard.Lib.Scenario.Waw;

namespace WlanWizard.App.Models
{
    public class WawScenarioWrapper
    {
        private static WawScenario _wawScenario;

        public static WawScenario GetWawScenario()
        {
            return _wawScenario ?? (_wawScenario = new WawScenario());
        }
    }
}
