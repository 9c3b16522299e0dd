using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    /// <summary>
    /// One load list item with its wiring state, load data and protection thresholds.
    /// </summary>
    [System.Serializable]
    public class LoadlistItemDetailDTO
    {
        public string Name { get; set; }

        public string Id { get; set; }
       
        /// <summary>
        /// Gets a value indicating whether the load list item has an assigned product
        /// </summary>
        public bool HasAssignedProduct => !AssignedProduct.IsEmpty;

        /// <summary>
        /// Gets AssignedProduct
        /// </summary>
        public ProductInfo AssignedProduct { get; set; }

        
        /// <summary>
        /// Channel this item is wired to; AdditionalChannelNumber names a further channel.
        /// </summary>
        public int ChannelNumber { get; set; }

        /// <summary>
        /// Gets or sets the load state of a <see cref="LoadListItem"/>.
        /// </summary>
        public LoadListItemWiringState WiringState { get; set; }

        public bool IsWiredInconsistent { get; set; }

        public bool IsDeleted { get; set; }

        /// <summary>
        /// Gets or sets the value of column loadType.
        /// </summary>
        public string LoadName { get; set; }

        /// <summary>
        /// Gets or sets the value of column load type.
        /// </summary>
        public LoadType LoadType { get; set; }

        /// <summary>
        /// Gets or sets the value of column topology.
        /// </summary>
        public Topology Topology { get; set; }

        /// <summary>
        /// Gets or sets the value of column load (i.e., power of the load).
        /// </summary>
        public PhysicalQuantity Load { get; set; }

        /// <summary>
        /// Companion to Load, holding the quantity at which Load is specified.
        /// </summary>
        public PhysicalQuantity DefinedAt { get; set; }

        /// <summary>
        /// Gets or sets the value of column productGroup.
        /// </summary>
        public string ProductGroup { get; set; }

        /// <summary>
        /// Gets or sets the value of column fuseSupply.
        /// </summary>
        public string FuseSupply { get; set; }

        /// <summary>
        /// Gets or sets the usage (number of times per day the application is operated).
        /// </summary>
        public double? Usage { get; set; }

        /// <summary>
        /// Gets or sets the load list item's inductance.
        /// </summary>
        public PhysicalQuantity Inductance { get; set; }

        /// <summary>
        /// Gets or sets the value of column pwmFrequency.
        /// </summary>
        public PhysicalQuantity PwmFrequency { get; set; }

        /// <summary>
        /// Gets or sets the value of column pwmVoltage.
        /// </summary>
        public PhysicalQuantity PwmVoltage { get; set; }

        /// <summary>
        /// Gets or sets the value of column projectVersion.
        /// </summary>
        public string ProjectVersion { get; set; }

        /// <summary>
        /// Gets or sets remarks of the load list item.
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// Gets or sets the function of the Load list item
        /// </summary>
        public string Function { get; set; }

        /// <summary>
        /// Gets or sets the alias of the load list item
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// Gets or sets the protection of the load list item
        /// </summary>
        public ProtectionEnum Protection { get; set; }

        /// <summary>
        /// Gets or sets the diagnotsis of the load list item
        /// </summary>
        public DiagnosisEnum Diagnosis { get; set; }

        /// <summary>
        /// Gets or sets the inrush factor of the load list item
        /// </summary>
        public double? InrushFactor { get; set; }

        /// <summary>
        /// Gets or sets the inrush duration of the load list item
        /// </summary>
        public PhysicalQuantity InrushDuration { get; set; }

        /// <summary>
        /// Gets or sets the inrush tau of the load list item
        /// </summary>
        public PhysicalQuantity InrushTau { get; set; }

        /// <summary>
        /// Gets or sets the exponentof the load list item
        /// </summary>
        public PhysicalQuantity Exponent { get; set; }

        /// <summary>
        /// Gets or sets the pauseDuration of the load list item
        /// </summary>
        public PhysicalQuantity PauseDuration { get; set; }

        /// <summary>
        /// Gets or sets the blockDuration of the load list item
        /// </summary>
        public PhysicalQuantity BlockDuration { get; set; }

        /// <summary>
        /// Gets or sets the block factor of the load list item
        /// </summary>
        public double? BlockFactor { get; set; }

        /// <summary>
        /// Gets or sets the load lists nominal duration
        /// </summary>
        public PhysicalQuantity NominalDuration { get; set; }

        /// <summary>
        /// Gets or sets the load lists loops
        /// </summary>
        public double? Loops { get; set; }

        /// <summary>
        /// Gets or sets the load lists wire harness
        /// </summary>
        public PhysicalQuantity WireHarness { get; set; }

        /// <summary>
        /// Gets or sets the load lists freewheeling
        /// </summary>
        public bool? Freewheeling { get; set; }

        /// <summary>
        /// Gets or sets the load lists PowerExponent
        /// </summary>
        public double PowerExponent { get; set; }

        /// <summary>
        /// Gets or sets the load lists ESR
        /// </summary>
        public PhysicalQuantity Esr { get; set; }

        /// <summary>
        /// Gets or sets the load lists Capacitance
        /// </summary>
        public PhysicalQuantity Capacitance { get; set; }

        /// <summary>
        /// Gets or sets the Iopen of the load listitem
        /// </summary>
        public PhysicalQuantity Openload { get; set; } = new PhysicalQuantity(0, "mA");

        /// <summary>
        /// Gets or sets the Ioverload of the load listitem
        /// </summary>
        public PhysicalQuantity Overload { get; set; } = new PhysicalQuantity(0, "A");

        /// <summary>
        /// Gets or sets the Ishorty of the load listitem
        /// </summary>
        public PhysicalQuantity ShortCircuit { get; set; } = new PhysicalQuantity(0, "A");

        /// <summary>
        /// The It curve values graphically displayed in 'Pulsbild'.
        /// </summary>
        public List<ItCurveValueDTO> ItCurve { get; set; } = new List<ItCurveValueDTO>();


        /// <summary>
        /// Gets or sets an additional channel to be activated by the iterator
        /// </summary>
        public int AdditionalChannelNumber { get; set; }
    }
}
