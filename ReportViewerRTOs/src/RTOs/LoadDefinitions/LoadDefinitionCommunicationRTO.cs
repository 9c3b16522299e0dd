/*
 * Holds a communication load's baud rate and bus type for protobuf-net; Type reads "CAN" until
 * set, and the base constructor receives the communication load type.
 */
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;
using System;

namespace ReportViewerRTOs.RTOs.LoadDefinitions
{
    [Serializable]
    [ProtoContract]
    public class LoadDefinitionCommunicationRTO : LoadDefinitionRTO
    {
        public LoadDefinitionCommunicationRTO() : base(LoadType.Communication) { }

        [ProtoMember(1)]
        public PhysicalQuantityRTO Baudrate { get; set; } = new PhysicalQuantityRTO(0, "Bd");

        [ProtoMember(2)]
        public string Type { get; set; } = "CAN";

    }
}
