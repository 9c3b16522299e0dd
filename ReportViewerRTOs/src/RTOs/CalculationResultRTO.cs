using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ProtoBuf;
using ReportViewerRTOs.RTOs.Results.Models;

namespace ReportViewerRTOs.RTOs
{
    /// <summary>
    /// Transport object that represent a the calculation results of the calc channel and their subcalculations.
    /// </summary>
    [Serializable]
    [ProtoContractAttribute()]
    [XmlInclude(typeof(ProjectLevelResultRTO))]
    [XmlInclude(typeof(ProductLevelResultRTO))]
    [XmlInclude(typeof(ChannelLevelResultRTO))]
    [ProtoInclude(50, typeof(ProjectLevelResultRTO))]
    [ProtoInclude(51, typeof(ProductLevelResultRTO))]
    [ProtoInclude(52, typeof(ChannelLevelResultRTO))]
    public class CalculationResultRTO
    {
        // Default constructor for CalculationResultRTO
        public CalculationResultRTO() { }

        /// <summary>
        /// Constructor for CalculationResultRTO with a result ID.
        /// </summary>
        /// <param name="resultId">The ID of the result.</param>
        public CalculationResultRTO(String resultId)
        {
            // Only this constructor creates ResultGroups; after the default constructor it stays
            // null unless deserialization or a caller fills it.
            ResultGroups = new List<ResultGroupRTO>();
            ResultId = resultId;
        }

        /// <summary>
        /// Gets or sets the ID of the result group.
        /// Used to identify the group for presentation of results.
        /// </summary>
        [ProtoMember(2)]
        public String ResultId { get; set; }

        /// <summary>
        /// Gets or sets the chart A configuration for the result.
        /// </summary>
        [ProtoMember(3)]
        public IChartConfigurationRTO ChartA { get; set; }

        /// <summary>
        /// Gets or sets the chart B configuration for the result.
        /// </summary>
        [ProtoMember(4)]
        public IChartConfigurationRTO ChartB { get; set; }

        /// <summary>
        /// Gets the list of sub calculation results.
        /// </summary>
        public List<CalculationResultRTO> SubCalculationResults
        {
            get
            {
                List<CalculationResultRTO> result = new List<CalculationResultRTO>();
                // A null SubCalculationResultsDict set by a caller makes this loop throw, since
                // only the field initializer guards against null.
                foreach (CalculationResultDictRTO dict in subCalculationResults)
                {
                    // Each call builds a new list, so adding to SubCalculationResults changes
                    // nothing; add entries to SubCalculationResultsDict instead.
                    result.Add(dict.CalculationResult);
                }
                return result;
            }
        }

        /// <summary>
        /// This list is the only store of sub results; protobuf-net writes and reads it through
        /// SubCalculationResultsDict as member 5.
        /// </summary>
        private List<CalculationResultDictRTO> subCalculationResults = new List<CalculationResultDictRTO>();

        /// <summary>
        /// Gets or sets the list of sub calculation results dictionaries.
        /// </summary>
        [ProtoMember(5)]
        public List<CalculationResultDictRTO> SubCalculationResultsDict
        {
            get { return subCalculationResults; }
            set { subCalculationResults = value; }
        }

        /// <summary>
        /// Gets or sets the list of result groups.
        /// </summary>
        [ProtoMember(6)]
        public List<ResultGroupRTO> ResultGroups { get; set; }

        /// <summary>
        /// Returns a summary of this calculation result.
        /// </summary>
        /// <returns>A string with the result id, the group and sub result counts and the chart types.</returns>
        public override string ToString()
        {
            // The null-conditional operators let a partly filled result still print, with empty
            // text where a count or chart is missing.
            return string.Format("CalculationResult {0}: ResultGroup Count={1}, SubCalculationResult Count={2}, ChartA={3}, ChartB={4}", ResultId, ResultGroups?.Count, SubCalculationResults?.Count, ChartA?.GetType(), ChartB?.GetType());
        }
    }
}
