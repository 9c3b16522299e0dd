/*
 * Holds a calculation mode's scripts and picks one script by level and purpose. Three flags
 * classify each script: project level, product level and calculation (otherwise search). Channel
 * level means neither project nor product level, and channel lookups also match on Topology. Each
 * getter filters Scripts and needs exactly one match, so zero or duplicate matches both throw
 * UnexpectedDataException naming the count. Topology.None skips the lookup in the channel getters.
 */
using System.Collections.Generic;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Exceptions;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class CalculationModeScriptsDTO
    {
        /// <summary>
        /// Scripts starts empty; with no scripts every getter throws except the channel getters
        /// called with Topology.None.
        /// </summary>
        public CalculationModeScriptsDTO() => Scripts = new List<ScriptDTO>();

        public string Id { get; set; }
        public string Name { get; set; }
        public List<ScriptDTO> Scripts { get; set; }

        /// <summary>
        /// There should be exactly one script that is a channel level search script.
        /// </summary>
        /// <returns>Channel Search Script</returns>
        public ScriptDTO GetChannelLevelScriptForSearch(Topology topology)
        {
            // No topology: returns a new search script with all flags false, not one taken from
            // Scripts, so this works even in an empty mode.
            if (topology == Topology.None) {
                return new ScriptDTO { IsProjectLevelScript = false, IsProductLevelScript = false, IsCalculationScript = false };
            }
            // Search means IsCalculationScript is false; two search scripts with the same topology
            // give Count 2 and throw.
            var channelLevelSearchScripts = Scripts.Where(x => !x.IsProjectLevelScript && !x.IsProductLevelScript && !x.IsCalculationScript && x.Topology == topology).ToList();
            if (channelLevelSearchScripts.Count != 1) {
                throw new UnexpectedDataException(UnexpectedDataException.ExceptionType.GeneralError, $"There should be exactly one matching channel level search script with Topology {topology} in Calculation Mode {Id}! (Count: {channelLevelSearchScripts.Count})");
            }
            return channelLevelSearchScripts.First();
        }

        /// <summary>
        /// There should be exactly one script that is a channel level calculation script.
        /// </summary>
        /// <returns>Calculation Script</returns>
        public ScriptDTO GetChannelLevelScriptForCalculation(Topology topology)
        {
            if (topology == Topology.None) {
                // Same shortcut as for search, but the returned script is flagged as a calculation
                // script.
                return new ScriptDTO { IsProjectLevelScript = false, IsProductLevelScript = false, IsCalculationScript = true };
            }
            var channelLevelCalcScripts = Scripts.Where(x => !x.IsProjectLevelScript && !x.IsProductLevelScript && x.IsCalculationScript && x.Topology == topology).ToList();
            if (channelLevelCalcScripts.Count != 1) {
                throw new UnexpectedDataException(UnexpectedDataException.ExceptionType.GeneralError, $"There should be exactly one matching channel level calculation script with Topology {topology} in Calculation Mode {Id}! (Count: {channelLevelCalcScripts.Count})");
            }
            return channelLevelCalcScripts.First();
        }

        /// <summary>
        /// There should be exactly one script that is a product level calculation script.
        /// </summary>
        /// <returns>Calculation Script</returns>
        public ScriptDTO GetProductLevelScriptForCalculation()
        {
            // Topology is not checked at product level, so one product-level calculation script
            // and one product-level search script can exist side by side.
            var productLevelCalcScripts = Scripts.Where(x => !x.IsProjectLevelScript && x.IsProductLevelScript && x.IsCalculationScript).ToList();
            if (productLevelCalcScripts.Count != 1) {
                throw new UnexpectedDataException(UnexpectedDataException.ExceptionType.GeneralError, $"There should be exactly one matching product level calculation script in Calculation Mode {Id}! (Count: {productLevelCalcScripts.Count})");
            }
            return productLevelCalcScripts.First();
        }

        /// <summary>
        /// There should be exactly one script that is a product level search script.
        /// </summary>
        /// <returns>Search Script</returns>
        public ScriptDTO GetProductLevelScriptForSearch()
        {
            var productLevelSearchScripts = Scripts.Where(x => !x.IsProjectLevelScript && x.IsProductLevelScript && !x.IsCalculationScript).ToList();
            if (productLevelSearchScripts.Count != 1) {
                throw new UnexpectedDataException(UnexpectedDataException.ExceptionType.GeneralError, $"There should be exactly one matching product level search script in Calculation Mode {Id}! (Count: {productLevelSearchScripts.Count})");
            }
            return productLevelSearchScripts.First();
        }

        /// <summary>
        /// There should be exactly one script that is a project level calculation script.
        /// </summary>
        /// <returns>Calculation Script</returns>
        public ScriptDTO GetProjectLevelScriptForCalculation()
        {
            // IsCalculationScript is not checked here, so a project-level search script also
            // counts, and with a calculation script the total of 2 throws. A script with both
            // IsProjectLevelScript and IsProductLevelScript set matches none of the getters.
            var projectLevelCalcScripts = Scripts.Where(x => x.IsProjectLevelScript && !x.IsProductLevelScript).ToList();
            if (projectLevelCalcScripts.Count != 1) {
                throw new UnexpectedDataException(UnexpectedDataException.ExceptionType.GeneralError, $"There should be exactly one matching project level calculation script in Calculation Mode {Id}! (Count: {projectLevelCalcScripts.Count})");
            }
            return projectLevelCalcScripts.First();
        }
    }
}
