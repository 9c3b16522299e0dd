/*
 * Wraps one load list item's detail record for display and editing in the load list manager. The
 * constructor copies the record's fields into bindable properties, turning optional quantities,
 * flags and factors into display text with a hyphen for missing values. The assigned product is
 * not copied but read and written straight through the record. Assignment changes go both to the
 * properties, which raise change notifications, and to the record, and unassigning by id is passed
 * up to the owning LoadlistManagerViewModel.
 */
using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using Report_Viewer.Calculation.ExtensionMethods;

namespace Report_Viewer.Calculation.LoadlistManager
{
    public class LoadlistManagerItemsViewModel : DALDAREL.Gui.WPF.ViewModels.WorkspaceViewModel
    {
        /// <summary>
        /// Shown in place of any optional value that is empty or null.
        /// </summary>
        private const string Hyphen = "-";
        private readonly LoadlistManagerViewModel _loadlistManagerViewModel;
        /// <summary>
        /// Set once from the record; a value above 0 adds a prefix to ChannelNumberString.
        /// </summary>
        private readonly int _additionalChannelNumber;
        private int _channelNumber;
        private LoadListItemWiringState _wiringState;

        /// <summary>
        /// Leaves the record and the owner unset, so the members that read LoadlistItemDTO or the
        /// owner need an instance built by the other constructor.
        /// </summary>
        public LoadlistManagerItemsViewModel()
        {
        }

        /// <summary>
        /// The owner must not be null: its IsReadOnly is read here and UnassignLoadlistItemWithId
        /// calls into it later.
        /// </summary>
        public LoadlistManagerItemsViewModel(LoadlistItemDetailDTO loadlistItemDTO, LoadlistManagerViewModel viewModel)
        {
            _loadlistManagerViewModel = viewModel;
            LoadlistItemDTO = loadlistItemDTO;
            LoadListItemDTOId = loadlistItemDTO.Id;
            ChannelNumber = loadlistItemDTO.ChannelNumber;
            _additionalChannelNumber = loadlistItemDTO.AdditionalChannelNumber;
            WiringState = loadlistItemDTO.WiringState;
            LoadName = loadlistItemDTO.LoadName;
            LoadType = loadlistItemDTO.LoadType;
            Topology = loadlistItemDTO.Topology;
            Load = loadlistItemDTO.Load;
            DefinedAt = loadlistItemDTO.DefinedAt;
            ProductGroup = loadlistItemDTO.ProductGroup;
            FuseSupply = loadlistItemDTO.FuseSupply;
            Usage = loadlistItemDTO.Usage;
            Inductance = loadlistItemDTO.Inductance;
            PwmFrequency = loadlistItemDTO.PwmFrequency;
            Name = loadlistItemDTO.Name;
            PwmVoltage = loadlistItemDTO.PwmVoltage;
            ProjectVersion = loadlistItemDTO.ProjectVersion;
            Remarks = loadlistItemDTO.Remarks;
            Function = loadlistItemDTO.Function;
            Alias = loadlistItemDTO.Alias;
            // The read-only state comes from the owning manager, not from the record.
            IsReadOnly = viewModel.IsReadOnly;
            Protection = loadlistItemDTO.Protection;
            Diagnosis = loadlistItemDTO.Diagnosis;
            Openload = loadlistItemDTO.Openload;
            Overload = loadlistItemDTO.Overload;
            ShortCircuit = loadlistItemDTO.ShortCircuit;
            // From here on, values the record can leave empty are stored as text so the grid can
            // show a hyphen; Load, DefinedAt and the other PhysicalQuantity properties above keep
            // their type.
            WireHarness = ParsePhysicalQuantitityToString(loadlistItemDTO.WireHarness);
            InrushDuration = ParsePhysicalQuantitityToString(loadlistItemDTO.InrushDuration);
            InrushTau = ParsePhysicalQuantitityToString(loadlistItemDTO.InrushTau);
            Exponent = ParsePhysicalQuantitityToString(loadlistItemDTO.Exponent);
            PauseDuration = ParsePhysicalQuantitityToString(loadlistItemDTO.PauseDuration);
            Capacitance = ParsePhysicalQuantitityToString(loadlistItemDTO.Capacitance);
            NominalDuration = ParsePhysicalQuantitityToString(loadlistItemDTO.NominalDuration);
            Freewheeling = ParseBoolToString(loadlistItemDTO.Freewheeling);
            InrushFactor = ParseDoubleToString(loadlistItemDTO.InrushFactor);
            BlockDuration = ParsePhysicalQuantitityToString(loadlistItemDTO.BlockDuration);
            BlockFactor = ParseDoubleToString(loadlistItemDTO.BlockFactor);
            Loops = ParseDoubleToString(loadlistItemDTO.Loops);
            Esr = ParsePhysicalQuantitityToString(loadlistItemDTO.Esr);
            PowerExponent = loadlistItemDTO.PowerExponent;
            ItCurve = loadlistItemDTO.ItCurve;
        }

        private string ParsePhysicalQuantitityToString(PhysicalQuantity physicalQuantity)
        {
            // Uses the quantity's own ToString only when it is not empty.
            return !physicalQuantity.IsEmpty ? physicalQuantity.ToString() : Hyphen;
        }

        private string ParseBoolToString(bool? value)
        {
            // A set flag prints as "True" or "False".
            return value != null ? value.ToString() : Hyphen;
        }

        private string ParseDoubleToString(double? value)
        {
            // Formats with the current culture, so 1.5 shows as "1,5" under a culture that uses a
            // decimal comma.
            return value != null ? value.ToString() : Hyphen;
        }

        public void UnassignLoadlistItemWithId(string loadListItem)
        {
            // Passes the id on unchanged; the owner does the actual unassigning.
            _loadlistManagerViewModel.SetLoadlistItemToUnassigned(loadListItem);
        }

        // dto
        public LoadlistItemDetailDTO LoadlistItemDTO { get; }
        public string LoadListItemDTOId { get; set; }
        public bool HasAssignedProduct()
        {
            // Reads the record's own flag, which is separate from the IsUnassigned check on
            // AssignedProduct.
            return LoadlistItemDTO.HasAssignedProduct;
        }
        public bool ForceUpdate { get; set; }

        /// <summary>
        /// Rests on AssignedProduct, whose setters raise this property's change notice.
        /// </summary>
        public bool IsUnassigned => AssignedProduct.IsEmpty;

        /// <summary>
        /// Rows whose LoadType is None are treated as filter rows, so this is false for them.
        /// </summary>
        public bool IsNotFilterRow => LoadType != LoadType.None;

        /// <summary>
        /// Has no backing field: reads and writes go to the record, so a change here is also seen
        /// by anyone holding LoadlistItemDTO.
        /// </summary>
        public ProductInfo AssignedProduct
        {
            get => LoadlistItemDTO.AssignedProduct;
            set
            {
                LoadlistItemDTO.AssignedProduct = value;
                // Both derived properties read AssignedProduct, so they are raised here; no notice
                // is raised for AssignedProduct itself.
                OnPropertyChanged("AssignedProductName");
                OnPropertyChanged("IsUnassigned");
            }
        }

        public string AssignedProductName
        {
            get => AssignedProduct.Name;
            set
            {
                // Keeps the current product id and swaps only the name, going through the
                // AssignedProduct setter so the record and the notices follow.
                AssignedProduct = new ProductInfo(AssignedProduct.Id, value);
                OnPropertyChanged("IsUnassigned");
            }
        }
        public int ChannelNumber
        {
            get => _channelNumber;
            set
            {
                _channelNumber = value;
                OnPropertyChanged("ChannelNumber");
            }
        }
        /// <summary>
        /// Example: additional channel 3 and channel 7 give "3,7"; an additional channel of 0 gives
        /// "7".
        /// </summary>
        public string ChannelNumberString
        {
            get
            {
                if (_additionalChannelNumber > 0)
                {
                    return $"{_additionalChannelNumber},{ChannelNumber}";
                }
                return $"{ChannelNumber}";
            }
        }
        public LoadListItemWiringState WiringState
        {
            get => _wiringState;
            set
            {
                _wiringState = value;
                OnPropertyChanged("WiringState");
            }
        }
        public string LoadName { get; set; }
        public string Name { get; set; }
        public LoadType LoadType { get; set; }
        public string LoadTypeImage => LoadType.ToImagePath();
        public Topology Topology { get; set; }
        public PhysicalQuantity Load { get; set; }
        public PhysicalQuantity DefinedAt { get; set; }
        public string ProductGroup { get; set; }
        public string FuseSupply { get; set; }
        public double? Usage { get; set; }
        public PhysicalQuantity Inductance { get; set; }
        public PhysicalQuantity PwmFrequency { get; set; }
        public PhysicalQuantity PwmVoltage { get; set; }
        public string ProjectVersion { get; set; }
        public string Remarks { get; set; }
        public string Function { get; set; }
        public string Alias { get; set; }
        public ProtectionEnum Protection { get; set; }
        public DiagnosisEnum Diagnosis { get; set; }
        public PhysicalQuantity Openload { get; set; }
        public PhysicalQuantity Overload { get; set; }
        public PhysicalQuantity ShortCircuit { get; set; }
        public string WireHarness { get; set; }
        public string Freewheeling { get; set; }
        public string InrushFactor { get; set; }
        public string InrushDuration { get; set; }
        public string InrushTau { get; set; }
        public string Exponent { get; set; }
        public string PauseDuration { get; set; }
        public string BlockDuration { get; set; }
        public string BlockFactor { get; set; }
        public string NominalDuration { get; set; }
        public string Capacitance { get; set; }
        public string Esr { get; set; }
        public string Loops { get; set; }
        public double PowerExponent { get; set; }

        public List<ItCurveValueDTO> ItCurve { get; set; }

        /// <summary>
        /// Fixed pack URI of the icon shown while a row is dragged.
        /// </summary>
        public string DragImage => "/Report-Viewer;component/Resources/Add Blue24.png";

        /// <summary>
        /// Clears the assignment in the bindable properties first, which raises their notices, and
        /// then in the record.
        /// </summary>
        public void DeleteAssignment()
        {
            WiringState = LoadListItemWiringState.NotWired;
            AssignedProduct = new ProductInfo(string.Empty, string.Empty);
            ChannelNumber = 0;
            LoadlistItemDTO.AssignedProduct = new ProductInfo(string.Empty, string.Empty);
            // ChannelNumber and WiringState keep their own fields, so the record has to be written
            // separately here, whereas the AssignedProduct setter already writes to the record.
            LoadlistItemDTO.ChannelNumber = 0;
            LoadlistItemDTO.WiringState = LoadListItemWiringState.NotWired;
        }
    }
}
