/*
 * Groups the block diagram channels of one calc product; Channels stays null until assigned.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class CalcProductBlockDiagramRTO
    {
        [ProtoMember(1)]
        public string CalcProduct { get; set; }

        [ProtoMember(2)]
        public List<BlockDiagramChannelRTO> Channels { get; set; }
    }
}
