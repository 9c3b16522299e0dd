/*
 * Carries one channel of a product block diagram for serialization. It holds the channel's
 * identity and load, its topology and wiring, its calculation state, a driver flag and a category
 * image. The ProtoMember numbers 1 to 10 fix the stored layout and must not change for stored data
 * to read back.
 */
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.RTOs.LoadDefinitions;
using ReportViewerRTOs.RTOs.Topologies;
using System;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class BlockDiagramChannelRTO
    {
        [ProtoMember(1)]
        public int ChannelNumber { get; set; }

        [ProtoMember(2)]
        public string Description { get; set; }

        [ProtoMember(3)]
        public LoadDefinitionRTO LoadType { get; set; }

        [ProtoMember(4)]
        public string LoadName { get; set; }

        [ProtoMember(5)]
        public TopologyRTO Topology { get; set; }

        [ProtoMember(6)]
        public int SecondaryChannels { get; set; }

        [ProtoMember(7)]
        public CalculationResultState CalculationResultState { get; set; }

        [ProtoMember(8)]
        public ChannelWiringType WiringType { get; set; }

        [ProtoMember(9)]
        public bool IsDriver { get; set; }

        /// <summary>
        /// The image is kept as raw bytes, and no format is checked here.
        /// </summary>
        [ProtoMember(10)]
        public byte[] ProductCategoryImage { get; set; }
    }
}
