/*
 * Base for every load definition, holding the fields all loads share: id, load type, load value
 * with the voltage it is defined at, wire harness value, freewheeling and an I–t curve with its
 * cycle count. The three attribute groups register the same eight subclasses with protobuf-net,
 * XmlSerializer and DataContractSerializer, so a stored base reference comes back as its concrete
 * subtype.
 */
using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace ReportViewerRTOs.RTOs.LoadDefinitions
{
    /// <summary>
    /// ProtoInclude tags 50 to 57 lie above the base's own member numbers and identify the subtype
    /// in the stream, so each tag must stay with its class.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [ProtoInclude(50, typeof(LoadDefinitionOhmicRTO))]
    [ProtoInclude(51, typeof(LoadDefinitionBulbRTO))]
    [ProtoInclude(52, typeof(LoadDefinitionLedRTO))]
    [ProtoInclude(53, typeof(LoadDefinitionCommunicationRTO))]
    [ProtoInclude(54, typeof(LoadDefinitionElectronicRTO))]
    [ProtoInclude(55, typeof(LoadDefinitionMotorRTO))]
    [ProtoInclude(56, typeof(LoadDefinitionRelaisRTO))]
    [ProtoInclude(57, typeof(LoadDefinitionSupplyRTO))]
    [XmlInclude(typeof(LoadDefinitionOhmicRTO))]
    [XmlInclude(typeof(LoadDefinitionBulbRTO))]
    [XmlInclude(typeof(LoadDefinitionLedRTO))]
    [XmlInclude(typeof(LoadDefinitionCommunicationRTO))]
    [XmlInclude(typeof(LoadDefinitionElectronicRTO))]
    [XmlInclude(typeof(LoadDefinitionMotorRTO))]
    [XmlInclude(typeof(LoadDefinitionRelaisRTO))]
    [XmlInclude(typeof(LoadDefinitionSupplyRTO))]
    [KnownType(typeof(LoadDefinitionOhmicRTO))]
    [KnownType(typeof(LoadDefinitionBulbRTO))]
    [KnownType(typeof(LoadDefinitionLedRTO))]
    [KnownType(typeof(LoadDefinitionCommunicationRTO))]
    [KnownType(typeof(LoadDefinitionElectronicRTO))]
    [KnownType(typeof(LoadDefinitionMotorRTO))]
    [KnownType(typeof(LoadDefinitionRelaisRTO))]
    [KnownType(typeof(LoadDefinitionSupplyRTO))]
    public class LoadDefinitionRTO
    {
        /// <summary>
        /// Subclasses pass their own LoadType here; because LoadType is also serialized as member
        /// 2, a deserialized object ends up with the stream's value.
        /// </summary>
        protected LoadDefinitionRTO(LoadType loadType)
        {
            LoadType = loadType;
        }

        /// <summary>
        /// A plain base instance gets LoadType.None.
        /// </summary>
        public LoadDefinitionRTO() : this(LoadType.None)
        {
        }

        [ProtoMember(1)]
        public string Id
        {
            get; set;
        }

        [ProtoMember(2)]
        public LoadType LoadType
        {
            get; set;
        }

        /// <summary>
        /// Defaults are 0 A for the load, 0 V for the defining voltage and 0 mOhm for the wire
        /// harness.
        /// </summary>
        [ProtoMember(3)]
        public PhysicalQuantityRTO LoadValue { get; set; } = new PhysicalQuantityRTO(0, "A");

        [ProtoMember(4)]
        public PhysicalQuantityRTO DefinedAtValue { get; set; } = new PhysicalQuantityRTO(0, "V");

        [ProtoMember(5)]
        public PhysicalQuantityRTO WireHarness { get; set; } = new PhysicalQuantityRTO(0, "mOhm");

        [ProtoMember(6)]
        public bool Freewheeling
        {
            get; set;
        }

        /// <summary>
        /// Starts as an empty list rather than null, so callers can add points without creating it
        /// first.
        /// </summary>
        [ProtoMember(7)]
        public List<ItCurveValueRTO> ItCurve { get; set; } = new List<ItCurveValueRTO>();

        [ProtoMember(8)]
        public bool UseItCurve
        {
            get; set;
        }

        /// <summary>
        /// One cycle unless set otherwise.
        /// </summary>
        [ProtoMember(10)]
        public int ItCurveCycles { get; set; } = 1;

        /// <summary>
        /// Read-only aliases with no ProtoMember: they return the same objects as LoadValue and
        /// DefinedAtValue and add nothing to the serialized data.
        /// </summary>
        public PhysicalQuantityRTO Load => LoadValue;
        public PhysicalQuantityRTO DefinedAt => DefinedAtValue;
    }
}
