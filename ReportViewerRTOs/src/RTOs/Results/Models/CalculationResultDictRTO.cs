/*
 * Pairs an order id with one CalculationResultRTO as a serializable record.
 */
using System;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    [Serializable]
    [ProtoContract]
    public class CalculationResultDictRTO
    {
        /// <summary>
        /// Lets serializers create an empty instance; both properties start null.
        /// </summary>
        public CalculationResultDictRTO()
        {

        }

        public CalculationResultDictRTO(string orderId, CalculationResultRTO result)
        {
            OrderId = orderId;
            CalculationResult = result;
        }

        [ProtoMember(1)]
        public string OrderId { get; set; }

        [ProtoMember(2)]
        public CalculationResultRTO CalculationResult { get; set; }
    }
}
