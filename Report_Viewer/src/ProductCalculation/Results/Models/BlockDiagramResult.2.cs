using System.Xml.Serialization;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    /// <summary>
    /// result for block diagram data
    /// </summary>
    public class BlockDiagramResult : AbstractResult
    {
        private BlockDiagramResult()
        {
        }

        public BlockDiagramResult(string name) : base(name)
        {
        }

        /// <summary>
        /// simplified wheter different (e.g. ForwardPhaseShift, HardSwitchPWM, ...)<br/>
        /// or at least one casing/connection temperature / ambient exists. 
        /// </summary>
        public override bool HasSearchParameter
        {
            // Always false, whatever the summary says.
            get { return false; }
        }
    }
}
