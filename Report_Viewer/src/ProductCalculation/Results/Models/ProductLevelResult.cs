/*
 * A product-level result whose sub results are its channels, kept in slots keyed by channel number
 * as text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    public class ProductLevelResult : CalculationResult
    {
        private ProductLevelResult()
        { }

        public ProductLevelResult(string productResultId) : base(productResultId)
        { }

        public IEnumerable<ChannelLevelResult> ChannelLevelResults
        {
            // Cast passes empty slots through as null and throws InvalidCastException during
            // enumeration for any entry that is not a ChannelLevelResult.
            get { return SubCalculationResults.Cast<ChannelLevelResult>(); }
        }

        /// <summary>
        /// add channelLevelResult to SubCalculationResults
        /// </summary>
        /// <param name="channelLevelResult"></param>
        public void AddChannelLevelResult(ChannelLevelResult channelLevelResult)
        {
            // A slot whose OrderId equals the channel's ResultId must already be in
            // SubCalculationResultsDict, e.g. OrderId "2" for channel 2; otherwise Single throws.
            AddSubCalculationResult(channelLevelResult);
        }

        public KilisResult CreateOrGetKilisResult()
        {
            // Unlike the TTM lookup, a missing "Kilis Result" group is not created and null is
            // returned, so the group must be added beforehand.
            var kilisResultGroup = ResultGroups.SingleOrDefault(x => x.Name == "Kilis Result");
            if (kilisResultGroup == null )
            {
                return null;
            }
            var kilisResult = kilisResultGroup.Results.SingleOrDefault(x => x.Name == "Kilis Result") as KilisResult;
            if (kilisResult == null) 
            {
                var result = new KilisResult("Kilis Result");
                kilisResultGroup.Add(result);
                return result;
            }
            return kilisResult;
        }

        public ChannelLevelResult GetChannelLevelResult(int channelNumber)
        {
            // Throws ArgumentException when no slot has this id; an empty slot gives null.
            return (ChannelLevelResult) GetSubCalculationResult(channelNumber.ToString());
        }
    }
}
