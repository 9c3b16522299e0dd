/*
 * Carries one script's Id, code and Topology, along with flags for calculation, product-level and
 * project-level use. HasScriptCode is false for both null and empty code.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class ScriptDTO
    {
        public string Id { get; set; }
        public Topology Topology { get; set; }
        public bool IsCalculationScript { get; set; }
        public string ScriptCode { get; set; }
        public bool IsProductLevelScript { get; set; }
        public bool IsProjectLevelScript { get; set; }

        /// <summary>
        /// Return True if ScriptCode is contained, False if not.
        /// </summary>
        public bool HasScriptCode
        {
            get { return !string.IsNullOrEmpty(ScriptCode); }
        }

        public override string ToString()
        {
            // Shows the three flags and the topology, but neither Id nor ScriptCode.
            return string.Format("ProjectLevel? {0}, ProductLevel? {1}, Calculation? {2}, Topology: {3}",
                IsProjectLevelScript, IsProductLevelScript, IsCalculationScript, Topology);
        }
    }
}
