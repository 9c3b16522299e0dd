/*
 * A calculation result for a product whose sub-results are read back as channel-level results.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.Linq;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    [ProtoContract]
    public class ProductLevelResultRTO : CalculationResultRTO
    {
        private ProductLevelResultRTO()
        {
        }

        public ProductLevelResultRTO(string productResultId) : base(productResultId)
        {
        }

        /// <summary>
        /// Cast runs lazily on each enumeration and throws InvalidCastException if any sub-result
        /// is not a ChannelLevelResultRTO. The property has no ProtoMember, so it is not
        /// serialized.
        /// </summary>
        public IEnumerable<ChannelLevelResultRTO> ChannelLevelResults =>
            SubCalculationResults.Cast<ChannelLevelResultRTO>();
    }
}
