using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using System;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    /// <summary>
    /// SubChannelType has only a getter, so nothing can set it. Protobuf-net cannot assign it on
    /// read, and it stays at its enum default.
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
