namespace Report_Viewer.Calculation.ProductCalculation.Results
{
    /// <summary>
    /// This Class serves as a  contract between Results VM and 
    /// the Command in the VM.
    /// </summary>
    public class TinaLinkImportBundle
    {
        /// <summary>
        /// Both values are stored as given; no check is made here.
        /// </summary>
        public TinaLinkImportBundle(string simulationName, string link)
        {
            SimulationName = simulationName;
            Link = link;
        }

        public string SimulationName { get; set; }
        public string Link { get; set; }
    }
}
