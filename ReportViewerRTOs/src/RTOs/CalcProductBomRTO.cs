/*
 * One bill-of-materials line for a calc product, with product identity, category, per-item price,
 * currency and a count.
 */
using System;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class CalcProductBomRTO
    {
        [ProtoMember(1)]
        public string Name { get; set; }

        [ProtoMember(2)]
        public string ProductId { get; set; }

        [ProtoMember(3)]
        public string CategoryName { get; set; }

        /// <summary>
        /// Starts at 1 so a new line already counts one item, and each IncreaseCount call adds one.
        /// </summary>
        [ProtoMember(4)]
        public int Count { get; set; } = 1;

        [ProtoMember(5)]
        public double PricePerItem { get; set; }

        [ProtoMember(6)]
        public string Currency { get; set; }

        public void IncreaseCount()
        {
            Count++;
        }
    }
}
