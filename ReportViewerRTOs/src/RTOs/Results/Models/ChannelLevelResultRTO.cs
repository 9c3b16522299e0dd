/*
 * A calculation result for one channel, named after its channel number.
 */
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    [ProtoContract]
    public class ChannelLevelResultRTO : CalculationResultRTO
    {
        private ChannelLevelResultRTO()
        {
        }

        /// <summary>
        /// Passes the number to the base constructor as text, so channel 3 gets the name "3"; the
        /// int itself is kept in ChannelNumber.
        /// </summary>
        public ChannelLevelResultRTO(int channelNumber) : base(channelNumber.ToString())
        {
            ChannelNumber = channelNumber;
        }

        [ProtoMember(1)]
        public int ChannelNumber { get; set; }
    }
}
