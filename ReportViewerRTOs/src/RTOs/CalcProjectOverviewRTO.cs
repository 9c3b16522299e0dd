/*
 * Summarizes a calc project for listing with name, id, customer, module, and the users who checked
 * it out, own it and created it. IsCheckedOut and CheckOutUser are separate fields and are not
 * kept in step here.
 */
using ProtoBuf;
using System;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class CalcProjectOverviewRTO
    {
        [ProtoMember(1)]
        public string Name { get; set; }

        [ProtoMember(2)]
        public string Id { get; set; }

        [ProtoMember(3)]
        public string CustomerName { get; set; }

        [ProtoMember(4)]
        public string Module { get; set; }

        [ProtoMember(5)]
        public bool IsCheckedOut { get; set; }

        [ProtoMember(6)]
        public UserRTO CheckOutUser { get; set; }

        [ProtoMember(7)]
        public UserRTO Owner { get; set; }

        [ProtoMember(8)]
        public UserRTO Creator { get; set; }
    }
}
