using ProtoBuf;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using System;
using System.Collections.Generic;

namespace ReportViewerRTOs.RTOs
{
    /// <summary>
    /// Transport object that represents a single item in the loadlist and the corresponding versions.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class LoadlistItemDetailRTO
    {
        /// <summary>
        /// Gets or sets the name of the loadlist item (single version).
        /// </summary>
        [ProtoMember(1)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the id of the loadlist item (single version).
        /// </summary>
        [ProtoMember(2)]
        public string Id { get; set; }

        /// <summary>
        /// Gets a boolean that indicates whether a product has been selected in this loadlist item.
        /// </summary>
        public bool HasAssignedProduct { get => !AssignedProduct.IsEmpty; }

        /// <summary>
        /// Gets or sets the assigned product of this loadlist item.
        /// </summary>
        [ProtoMember(3)]
        public ProductInfoRTO AssignedProduct { get; set; }

        /// <summary>
        /// Gets or sets the selected channel of this loadlist item.
        /// </summary>
        [ProtoMember(4)]
        public Int32 ChannelNumber { get; set; }

        /// <summary>
        /// Gets or sets a <see cref="LoadListItemWiringState"/> which indicates the wiring type
        /// of a loadlist item that has at least an assigned channel.
        /// </summary>
        [ProtoMember(5)]
        public ReportViewerRTOs.Enums.LoadListItemWiringState WiringState { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the wiring of this loadlist item is inconsistent with an assciated channel.
        /// </summary>
        [ProtoMember(6)]
        public Boolean IsWiredInconsistent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this channel is marked as deleted according to the loadlist.
        /// </summary>
        [ProtoMember(7)]
        public Boolean IsDeleted { get; set; }

        /// <summary>
        /// Gets or sets the load of this loadlist item.
        /// </summary>
        [ProtoMember(8)]
        public string LoadName { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="LoadType"/> of this loadlist item.
        /// </summary>
        [ProtoMember(9)]
        public ReportViewerRTOs.Enums.LoadType LoadType { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Topology"/> of this loadlist item.
        /// </summary>
        [ProtoMember(10)]
        public ReportViewerRTOs.Enums.Topology Topology { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Ampere"/>.
        /// </summary>
        [ProtoMember(11)]
        public PhysicalQuantityRTO Load { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Celsius"/>.
        /// </summary>
        [ProtoMember(12)]
        public PhysicalQuantityRTO DefinedAt { get; set; }
        /// <summary>
        /// Gets or sets the product group of this loadlist item.
        /// </summary>
        [ProtoMember(13)]
        public string ProductGroup { get; set; }
        /// <summary>
        /// Gets or sets the fuse supply of this loadlist item.
        /// </summary>
        [ProtoMember(14)]
        public string FuseSupply { get; set; }
        /// <summary>
        /// Gets or sets the usage 0-100 of this loadlist item.
        /// </summary>
        [ProtoMember(15)]
        public double? Usage { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Henry"/>.
        /// </summary>
        [ProtoMember(16)]
        public PhysicalQuantityRTO Inductance { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Hertz"/>.
        /// </summary>
        [ProtoMember(17)]
        public PhysicalQuantityRTO PwmFrequency { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Volt"/>.
        /// </summary>
        [ProtoMember(18)]
        public PhysicalQuantityRTO PwmVoltage { get; set; }
        /// <summary>
        /// Gets or sets the project version of this loadlist item.
        /// </summary>
        [ProtoMember(19)]
        public string ProjectVersion { get; set; }
        /// <summary>
        /// Gets or sets the remarks of this loadlist item.
        /// </summary>
        [ProtoMember(20)]
        public string Remarks { get; set; }
        /// <summary>
        /// Gets or sets the function of this loadlist item.
        /// </summary>
        [ProtoMember(21)]
        public string Function { get; set; }
        /// <summary>
        /// Gets or sets the alias of this loadlist item.
        /// </summary>
        [ProtoMember(22)]
        public string Alias { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="ProtectionEnum"/> of this loadlist item.
        /// </summary>
        [ProtoMember(23)]
        public ProtectionEnum Protection { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="DiagnosisEnum"/> of this loadlist item.
        /// </summary>
        [ProtoMember(24)]
        public DiagnosisEnum Diagnosis { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Milliampere"/>.
        /// </summary>
        [ProtoMember(25)]
        public PhysicalQuantityRTO Openload { get; set; } = new PhysicalQuantityRTO(0, "mA");
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Ampere"/>.
        /// </summary>
        [ProtoMember(26)]
        public PhysicalQuantityRTO Overload { get; set; } = new PhysicalQuantityRTO(0, "A");
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Ampere"/>.
        /// </summary>
        [ProtoMember(27)]
        public PhysicalQuantityRTO ShortCircuit { get; set; } = new PhysicalQuantityRTO(0, "A");
        /// <summary>
        /// Gets or sets the inrush factor of this loadlist item.
        /// </summary>
        [ProtoMember(28)]
        public double? InrushFactor { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Milliseconds"/>.
        /// </summary>
        [ProtoMember(29)]
        public PhysicalQuantityRTO InrushDuration { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Milliseconds"/>.
        /// </summary>
        [ProtoMember(30)]
        public PhysicalQuantityRTO InrushTau { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Ampere"/>.
        /// </summary>
        [ProtoMember(31)]
        public PhysicalQuantityRTO Exponent { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Milliseconds"/>.
        /// </summary>
        [ProtoMember(32)]
        public PhysicalQuantityRTO PauseDuration { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Milliseconds"/>.
        /// </summary>
        [ProtoMember(33)]
        public PhysicalQuantityRTO BlockDuration { get; set; }
        /// <summary>
        /// Gets or sets the block factor of this loadlist item.
        /// </summary>
        [ProtoMember(34)]
        public double? BlockFactor { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Milliseconds"/>.
        /// </summary>
        [ProtoMember(35)]
        public PhysicalQuantityRTO NominalDuration { get; set; }
        /// <summary>
        /// Gets or sets the number of loops of this loadlist item.
        /// </summary>
        [ProtoMember(36)]
        public double? Loops { get; set; }
        /// <summary>
        /// Gets or sets the It-Curve of this loadlist item.
        /// </summary>
        [ProtoMember(37)]
        public List<ItCurveValueRTO> ItCurve { get; set; } = new List<ItCurveValueRTO>();
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Milliohm"/>.
        /// </summary>
        [ProtoMember(38)]
        public PhysicalQuantityRTO WireHarness { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this loadlist item is freewheeling or not.
        /// </summary>
        [ProtoMember(39)]
        public Boolean? Freewheeling { get; set; }
        /// <summary>
        /// Gets or sets the power exponent of this loadlist item.
        /// </summary>
        [ProtoMember(40)]
        public double PowerExponent { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Unknown"/>.
        /// </summary>
        [ProtoMember(41)]
        public PhysicalQuantityRTO Esr { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="PhysicalQuantityRTO"/> of this loadlist item containing the unit <see cref="Units.Microfarad"/>.
        /// </summary>
        [ProtoMember(42)]
        public PhysicalQuantityRTO Capacitance { get; set; }
        /// <summary>
        /// Gets or sets the additional channel number of this loadlist item.
        /// </summary>
        [ProtoMember(43)]
        public int AdditionalChannelNumber { get; set; }
    }
}
