/*
 * Pairs one file name with a list of product ids, serialized as protobuf members 1 and 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class TtmFilesMappingRTO
    {
        /// <summary>
        /// Leaves both members null.
        /// </summary>
        private TtmFilesMappingRTO()
        {
            
        }

        public TtmFilesMappingRTO(string fileName, List<string> productIds)
        {
            FileName = fileName;
            // The caller's list is stored by reference, so later changes to it show here.
            ProductIds = productIds;
        }
        
        [ProtoMember(1)]
        public string FileName { get; set; }
        [ProtoMember(2)]
        public List<String> ProductIds { get; set; }
    }
}
