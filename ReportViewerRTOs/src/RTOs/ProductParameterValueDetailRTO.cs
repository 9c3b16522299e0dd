/*
 * Gives one product parameter value in detail: the linked ParameterOverviewRTO, link type,
 * condition and content, and min, typical and max values each with its own usage, plus flags and
 * an order index.
 */
using System;
using ProtoBuf;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class ProductParameterValueDetailRTO
    {
        [ProtoMember(1)]
        public string Id { get; set; }

        [ProtoMember(2)]
        public ParameterLinkTypeEnum ParameterLinkType { get; set; }

        [ProtoMember(3)]
        public string Condition { get; set; }

        [ProtoMember(4)]
        public string Content { get; set; }

        [ProtoMember(5)]
        public ParameterOverviewRTO Parameter { get; set; }

        [ProtoMember(6)]
        public bool IsDefinedByFamily { get; set; }

        /// <summary>
        /// The min, max and typical values are plain doubles, so zero and never-set look the same
        /// here, unlike PhysicalQuantityRTO, which keeps a nullable value.
        /// </summary>
        [ProtoMember(7)]
        public double MaxValue { get; set; }

        [ProtoMember(8)]
        public double MinValue { get; set; }

        [ProtoMember(9)]
        public double TypValue { get; set; }

        [ProtoMember(10)]
        public ParameterValueUsage MaxValueUsage { get; set; }

        [ProtoMember(11)]
        public ParameterValueUsage MinValueUsage { get; set; }

        [ProtoMember(12)]
        public ParameterValueUsage TypValueUsage { get; set; }

        [ProtoMember(13)]
        public bool IsCoveredByChannel { get; set; }

        /// <summary>
        /// Carried as data only; nothing in this type sorts by it.
        /// </summary>
        [ProtoMember(14)]
        public int OrderIndex { get; set; }

        [ProtoMember(15)]
        public bool HasCalculationValue { get; set; }
    }
}
