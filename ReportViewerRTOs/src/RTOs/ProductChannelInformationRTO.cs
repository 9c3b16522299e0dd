using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using System;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    /// <summary>
    /// SubChannelType has only a getter, so no code sets it; protobuf-net fills its backing field
    /// on read.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class ProductChannelInformationRTO
    {
        [ProtoMember(1)]
        public ProductInfo ProductInfo { get; set; }

        [ProtoMember(2)]
        public int ChannelNumber { get; set; }

        [ProtoMember(3)]
        public SubProductType SubChannelType { get; }
    }
}
