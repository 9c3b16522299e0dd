using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    /// <summary>
    /// serializable key value pair
    /// necessary because system key value pair is not serializable
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class CalcProjectCalculationKeyValuePairRTO
    {
        /// <summary>
        /// The private constructor exists for serializers that create an empty instance and then
        /// fill in the members.
        /// </summary>
        private CalcProjectCalculationKeyValuePairRTO()
        {
        }

        public CalcProjectCalculationKeyValuePairRTO(string calcProjectId, CalculationResultRTO result)
        {
            CalcProjectId = calcProjectId;
            CalculationResult = result;
        }

        /// <summary>
        /// XmlAttribute matters only for XML serialization. Protobuf uses tag 1.
        /// </summary>
        [XmlAttribute]
        [ProtoMember(1)]
        public string CalcProjectId { get; set; }

        [ProtoMember(2)]
        public CalculationResultRTO CalculationResult { get; set; }
    }
}
