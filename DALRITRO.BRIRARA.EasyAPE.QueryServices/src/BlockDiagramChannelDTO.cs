/*
 * Holds what is needed to show one channel in a block diagram: its identification and load data,
 * topology, calculation and wiring state, and a product category image as raw bytes.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class BlockDiagramChannelDTO
    {
        public int ChannelNumber { get; set; }
        public string Description { get; set; }
        public LoadDefinitionDTO LoadType { get; set; }
        public string LoadName { get; set; }
        public TopologyDTO Topology { get; set; }
        /// <summary>
        /// A count only; the secondary channels themselves are not held here.
        /// </summary>
        public int SecondaryChannels { get; set; }
        public CalculationResultState CalculationResultState { get; set; }
        public ChannelWiringType WiringType { get; set; }
        public bool IsDriver { get; set; }
        public byte[] ProductCategoryImage { get; set; }
    }
}
