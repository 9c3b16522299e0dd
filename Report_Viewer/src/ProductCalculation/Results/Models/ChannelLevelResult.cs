/*
 * A channel-level result whose ResultId is the channel number as text, so a product finds channel
 * 3 with GetSubCalculationResult("3"). Its TTM data lives in one ResultGroup and one TtmResult,
 * both named "TTM Result". CreateOrGetTtmResult builds whichever of the two is missing, with the
 * group at level Channel. GetTtmResult only reads, and throws a plain Exception when either one is
 * absent.
 */
using Report_Viewer.Calculation.ProductCalculation.Charts;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    public class ChannelLevelResult : CalculationResult
    {
        private ChannelLevelResult()
        {
        }

        public ChannelLevelResult(int channelNumber) : base(channelNumber.ToString())
        {
            ChannelNumber = channelNumber;
        }

        public int ChannelNumber { get; set; }

        public TtmResult CreateOrGetTtmResult()
        {
            // SingleOrDefault throws if two groups are named "TTM Result", so that name must stay
            // unique within ResultGroups.
            var channelResultGroup = ResultGroups.SingleOrDefault(x => x.Name == "TTM Result");
            if (channelResultGroup == null)
            {
                var resultGroup =
                    new ResultGroup("TTM Result", ResultGroupLevel.Channel);
                ResultGroups.Add(resultGroup);
                channelResultGroup = resultGroup;
            }
            var ttmResult =
                channelResultGroup.Results.SingleOrDefault(x => x.Name == "TTM Result") as TtmResult;
            if (ttmResult == null)
            {
                var result = new TtmResult("TTM Result");
                channelResultGroup.Add(result);
                return result;
            }
            return ttmResult;
        }
        
        public TtmResult GetTtmResult()
        {
            var channelResultGroup = ResultGroups.SingleOrDefault(x => x.Name == "TTM Result");
            if (channelResultGroup == null)
            {
                throw new Exception("Please check mapping in script!");  
            }

            var ttmResult =
                channelResultGroup.Results.SingleOrDefault(x => x.Name == "TTM Result") as TtmResult;
            if (ttmResult == null)
            {
                throw new Exception("Please check mapping in script!");
            }

            return ttmResult;
        }
    }
}
