/*
 * Holds one calculated parameter value with the product parameter detail it belongs to, the id of
 * its originating parameter value, how the value is used, and a text form.
 */
using System;
using ProtoBuf;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class CalcParameterValueRTO
    {
        [ProtoMember(1)]
        public ProductParameterValueDetailRTO ProductParameterValueDetail { get; set; }

        [ProtoMember(2)]
        public string OriginParameterValueId { get; set; }

        [ProtoMember(3)]
        public double CalcParameterValue { get; set; }

        [ProtoMember(4)]
        public ParameterValueUsage CalcParameterValueUsage { get; set; }

        [ProtoMember(5)]
        public string TextualValue { get; set; }
    }
}
