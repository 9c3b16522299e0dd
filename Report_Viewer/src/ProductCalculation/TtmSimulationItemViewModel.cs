/*
 * Splits a simulation file name on underscores into an alias and a scenario name for display.
 */
using System;

namespace Report_Viewer.Calculation.ProductCalculation
{
    public class TtmSimulationItemViewModel
    {
        public TtmSimulationItemViewModel()
        {
        }

        public TtmSimulationItemViewModel(string ttmFileName)
        {
            TtmFileName = ttmFileName;
            var fileParts = ttmFileName.Split('_');
            // "A_B" gives Alias "A" and ScenarioName "B". "A_B_C" gives an empty Alias and
            // ScenarioName "C". Any other part count leaves both null, and a null file name throws
            // at Split.
            if (fileParts.Length == 2)
            {
                Alias = fileParts[0];
                ScenarioName = fileParts[1];
            }
            else if (fileParts.Length == 3)
            {
                Alias = string.Empty;
                ScenarioName = fileParts[2];
            }
        }

        public string TtmFileName { get; set; }
        public string ScenarioName { get; set; }
        public string Alias { get; set; }
    }
}
