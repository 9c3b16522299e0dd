/*
 * Holds the editable state of a three-phase bridge topology: six switch positions, each with a
 * product, a channel number and a thermal resistance. SetData copies a DTO into private fields,
 * matching each product against SubProducts from the base class, and raises one batch of change
 * notices; the constructor and SetReadOnly both call it. Bindings then change values through the
 * property setters, where choosing a product rebuilds that position's channel list and moves an
 * invalid channel number to the first channel. GetTopology copies the fields into a new DTO.
 * SetData has to run before any RthjaTn setter, because each setter reuses the unit of the
 * quantity already loaded.
 */
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Gui.WPF.Dialogs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
  /// <summary>
  /// Editor state for the three-phase bridge: six switch positions T1 to T6, each with a product, a
  /// channel number and a thermal resistance, read from and written back to a
  /// ThreePhaseBridgeTopologyDTO.
  /// </summary>
  public class ThreePhaseBridgeEditorViewModel : DefaultTopologyEditorViewModel
  {
    // ----------------------- Productsettings ------------------------

    private PhysicalQuantity rthjaT1;
    /// <summary>
    /// Each of these holds a value with its unit. SetData fills all six from the DTO, and
    /// GetTopology hands them back unchanged unless a RthjaTn setter has replaced the number.
    /// </summary>
    private PhysicalQuantity rthjaT2;
    private PhysicalQuantity rthjaT3;
    private PhysicalQuantity rthjaT4;
    private PhysicalQuantity rthjaT5;
    private PhysicalQuantity rthjaT6;

    // ----------------------- T6 ------------------------
    public ProductDataDTO SelectedT6
    {
      get => selectedT6;
      set
      {
        // A null value clears the selection but leaves t6 and T6Channels unchanged, so GetTopology
        // keeps returning the previous product.
        selectedT6 = value;

        if (value != null)
        {
          // Replaces the channel list and moves SelectedT6ChannelNumber to the first channel when
          // the new product lacks the current one.
          T6Channels = GetChannelsOfProduct(value.ChannelCount);
          // For example, with a product of ChannelCount 2 and a current channel of 3, the list
          // becomes [1, 2] and the channel moves to 1, while a current channel of 2 is kept. A
          // ChannelCount of 0 gives an empty list, so FirstOrDefault yields 0.
          if (!T6Channels.Contains(selectedT6ChannelNumber)) SelectedT6ChannelNumber = T6Channels.FirstOrDefault();
          t6 = selectedT6.ProductInfo;
        }

        // Raised after the T6Channels notice and any SelectedT6ChannelNumber notice, so the
        // product notice always comes last.
        OnPropertyChanged(nameof(SelectedT6));
      }
    }

    /// <summary>
    /// Only the SelectedT6 setter rebuilds this list, so it stays null until a non-null product is
    /// first selected.
    /// </summary>
    public List<int> T6Channels
    {
      get => t6Channels;
      set
      {
        t6Channels = value;
        OnPropertyChanged(nameof(T6Channels));
      }
    }

    /// <summary>
    /// The value is not checked against T6Channels here; any int is stored and later written out by
    /// GetTopology.
    /// </summary>
    public int SelectedT6ChannelNumber
    {
      get => selectedT6ChannelNumber;
      set
      {
        selectedT6ChannelNumber = value;
        OnPropertyChanged(nameof(SelectedT6ChannelNumber));
      }
    }

    // ----------------------- T5 ------------------------
    public ProductDataDTO SelectedT5
    {
      get => selectedT5;
      set
      {
        // T5 through T1 repeat the T6 pattern. A non-null product rebuilds only its own channel
        // list, may reset only its own channel number and replaces only its own ProductInfo field;
        // the positions share no state.
        selectedT5 = value;

        if (value != null)
        {
          T5Channels = GetChannelsOfProduct(value.ChannelCount);
          if (!T5Channels.Contains(selectedT5ChannelNumber)) SelectedT5ChannelNumber = T5Channels.FirstOrDefault();
          t5 = selectedT5.ProductInfo;
        }

        OnPropertyChanged(nameof(SelectedT5));
      }
    }

    public List<int> T5Channels
    {
      get => t5Channels;
      set
      {
        t5Channels = value;
        OnPropertyChanged(nameof(T5Channels));
      }
    }

    public int SelectedT5ChannelNumber
    {
      get => selectedT5ChannelNumber;
      set
      {
        selectedT5ChannelNumber = value;
        OnPropertyChanged(nameof(SelectedT5ChannelNumber));
      }
    }

    // ----------------------- T4 ------------------------
    public ProductDataDTO SelectedT4
    {
      get => selectedT4;
      set
      {
        selectedT4 = value;

        if (value != null)
        {
          T4Channels = GetChannelsOfProduct(value.ChannelCount);
          if (!T4Channels.Contains(selectedT4ChannelNumber)) SelectedT4ChannelNumber = T4Channels.FirstOrDefault();
          t4 = selectedT4.ProductInfo;
        }

        OnPropertyChanged(nameof(SelectedT4));
      }
    }

    public List<int> T4Channels
    {
      get => t4Channels;
      set
      {
        t4Channels = value;
        OnPropertyChanged(nameof(T4Channels));
      }
    }

    public int SelectedT4ChannelNumber
    {
      get => selectedT4ChannelNumber;
      set
      {
        selectedT4ChannelNumber = value;
        OnPropertyChanged(nameof(SelectedT4ChannelNumber));
      }
    }

    // ----------------------- T3 ------------------------
    public ProductDataDTO SelectedT3
    {
      get => selectedT3;
      set
      {
        selectedT3 = value;

        if (value != null)
        {
          T3Channels = GetChannelsOfProduct(value.ChannelCount);
          if (!T3Channels.Contains(selectedT3ChannelNumber)) SelectedT3ChannelNumber = T3Channels.FirstOrDefault();
          t3 = selectedT3.ProductInfo;
        }

        OnPropertyChanged(nameof(SelectedT3));
      }
    }

    public List<int> T3Channels
    {
      get => t3Channels;
      set
      {
        t3Channels = value;
        OnPropertyChanged(nameof(T3Channels));
      }
    }

    public int SelectedT3ChannelNumber
    {
      get => selectedT3ChannelNumber;
      set
      {
        selectedT3ChannelNumber = value;
        OnPropertyChanged(nameof(SelectedT3ChannelNumber));
      }
    }

    // ----------------------- T2 ------------------------
    public ProductDataDTO SelectedT2
    {
      get => selectedT2;
      set
      {
        selectedT2 = value;

        if (value != null)
        {
          T2Channels = GetChannelsOfProduct(value.ChannelCount);
          if (!T2Channels.Contains(selectedT2ChannelNumber)) SelectedT2ChannelNumber = T2Channels.FirstOrDefault();
          t2 = selectedT2.ProductInfo;
        }

        OnPropertyChanged(nameof(SelectedT2));
      }
    }

    public List<int> T2Channels
    {
      get => t2Channels;
      set
      {
        t2Channels = value;
        OnPropertyChanged(nameof(T2Channels));
      }
    }

    public int SelectedT2ChannelNumber
    {
      get => selectedT2ChannelNumber;
      set
      {
        selectedT2ChannelNumber = value;
        OnPropertyChanged(nameof(SelectedT2ChannelNumber));
      }
    }

    // ----------------------- T1 ------------------------
    public ProductDataDTO SelectedT1
    {
      get => selectedT1;
      set
      {
        selectedT1 = value;

        if (value != null)
        {
          T1Channels = GetChannelsOfProduct(value.ChannelCount);
          // For example, if T1 was on channel 4 and a reloaded DTO names a one-channel product,
          // this resets the channel to 1 through the property, and SetData then writes the stored
          // number over it.
          if (!T1Channels.Contains(selectedT1ChannelNumber)) SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
          t1 = selectedT1.ProductInfo;
        }

        OnPropertyChanged(nameof(SelectedT1));
      }
    }

    public List<int> T1Channels
    {
      get => t1Channels;
      set
      {
        t1Channels = value;
        OnPropertyChanged(nameof(T1Channels));
      }
    }

    public int SelectedT1ChannelNumber
    {
      get => selectedT1ChannelNumber;
      set
      {
        selectedT1ChannelNumber = value;
        OnPropertyChanged(nameof(SelectedT1ChannelNumber));
      }
    }

    // Method to extract Channelinformation
    private List<int> GetChannelsOfProduct(int channelCount)
    {
      // Channels are numbered from 1, so a count of 3 gives [1, 2, 3], and a count of 0 or less
      // gives an empty list.
      List<int> productChannels = new List<int>();

      for (int i = 1; i <= channelCount; i++) productChannels.Add(i);

      return productChannels;
    }

    /// <summary>
    /// GetTopology writes these ProductInfo fields, not the SelectedTn selections. SetData seeds
    /// them from the DTO, so a product missing from SubProducts still comes back out unchanged.
    /// </summary>
    private ProductInfo t6;
    private ProductInfo t5;
    private ProductInfo t4;
    private ProductInfo t3;
    private ProductInfo t2;
    private ProductInfo t1;

    private int selectedT6ChannelNumber;
    private ProductDataDTO selectedT6;

    private List<int> t6Channels;

    private int selectedT5ChannelNumber;
    private ProductDataDTO selectedT5;

    private List<int> t5Channels;

    private int selectedT4ChannelNumber;
    private ProductDataDTO selectedT4;

    private List<int> t4Channels;

    private int selectedT3ChannelNumber;
    private ProductDataDTO selectedT3;

    private List<int> t3Channels;
    private int selectedT2ChannelNumber;

    private ProductDataDTO selectedT2;
    private List<int> t2Channels;

    private int selectedT1ChannelNumber;
    private ProductDataDTO selectedT1;

    private List<int> t1Channels;

    /// <summary>
    /// Copied from the DTO in SetData and passed through GetTopology unchanged; no setter in this
    /// class changes it.
    /// </summary>
    private string id;
    /// <summary>
    /// Starts false, so the editor is editable after construction until SetReadOnly is called.
    /// </summary>
    private bool readOnly;

    /// <summary>
    /// Holds the DTO last given to SetData. Only SetReadOnly reads it back; GetTopology builds a
    /// separate object.
    /// </summary>
    private ThreePhaseBridgeTopologyDTO topologyDTO;

    /// <summary>
    /// Initializes a new instance of the <see cref="ThreePhaseBridgeEditorViewModel"/> class.
    /// </summary>
    public ThreePhaseBridgeEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, ThreePhaseBridgeTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos) : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
    {
      // The base constructor runs first, so SubProducts is available when SetData searches it.
      SetData(topologyDTO);
    }

    public void SetReadOnly()
    {
      // Reverts to the DTO last given to SetData before locking, dropping any unsaved edits.
      SetData(topologyDTO);
      // Set after the reload, so the bound values are already refreshed when the read-only notice
      // is raised.
      ReadOnly = true;
    }

    /// <summary>
    /// Only clears the flag. Unlike SetReadOnly, it does not reload, so the fields keep their
    /// current values.
    /// </summary>
    public void SetEditable()
    {
      ReadOnly = false;
    }

    /// <summary>
    /// Stored and announced here only; the setters in this class accept changes whatever its value.
    /// </summary>
    public bool ReadOnly
    {
      get => readOnly;
      set
      {
        readOnly = value;
        OnPropertyChanged(nameof(ReadOnly));
      }
    }

    public double RthjaT1
    {
      get => rthjaT1.Value;
      set
      {
        // The unit is taken from the current field, so a field must already hold a quantity with
        // the wanted unit before this setter runs.
        rthjaT1 = new PhysicalQuantity(value, rthjaT1.Unit);
        OnPropertyChanged(nameof(RthjaT1));
      }
    }

    public double RthjaT2
    {
      get => rthjaT2.Value;
      set
      {
        // Setting 45 when the loaded quantity is 50 in some unit stores 45 in that same unit; no
        // conversion is done.
        rthjaT2 = new PhysicalQuantity(value, rthjaT2.Unit);
        OnPropertyChanged(nameof(RthjaT2));
      }
    }

    public double RthjaT3
    {
      get => rthjaT3.Value;
      set
      {
        rthjaT3 = new PhysicalQuantity(value, rthjaT3.Unit);
        OnPropertyChanged(nameof(RthjaT3));
      }
    }

    public double RthjaT4
    {
      get => rthjaT4.Value;
      set
      {
        rthjaT4 = new PhysicalQuantity(value, rthjaT4.Unit);
        OnPropertyChanged(nameof(RthjaT4));
      }
    }

    public double RthjaT5
    {
      get => rthjaT5.Value;
      set
      {
        rthjaT5 = new PhysicalQuantity(value, rthjaT5.Unit);
        OnPropertyChanged(nameof(RthjaT5));
      }
    }

    public double RthjaT6
    {
      get => rthjaT6.Value;
      set
      {
        rthjaT6 = new PhysicalQuantity(value, rthjaT6.Unit);
        OnPropertyChanged(nameof(RthjaT6));
      }
    }

    /// <summary>
    /// Thermal resistances are copied from the DTO with the unit it carries. Products not found in
    /// SubProducts leave the selection null.
    /// </summary>
    public void SetData(ThreePhaseBridgeTopologyDTO topologyDTO)
    {
      // Stored before anything else, so a later SetReadOnly reloads this same DTO.
      this.topologyDTO = topologyDTO;
      id = topologyDTO.Id;
      // The quantities are written to the fields whole; UpdateGui raises their notifications.
      rthjaT1 = topologyDTO.RthjaT1;
      rthjaT2 = topologyDTO.RthjaT2;
      rthjaT3 = topologyDTO.RthjaT3;
      rthjaT4 = topologyDTO.RthjaT4;
      rthjaT5 = topologyDTO.RthjaT5;
      rthjaT6 = topologyDTO.RthjaT6;
      t1 = topologyDTO.T1;
      // This runs the SelectedT1 setter. When a SubProducts entry equals the DTO's T1, t1 is
      // replaced by that entry's ProductInfo and T1Channels is rebuilt. When none matches, the
      // selection becomes null and t1 keeps the DTO value assigned just above.
      SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
      // Written to the field after the product setter has rebuilt T1Channels, so the list is in
      // place before UpdateGui notifies the binding.
      selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
      t2 = topologyDTO.T2;
      SelectedT2 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T2));
      selectedT2ChannelNumber = topologyDTO.T2ChannelNumber;
      t3 = topologyDTO.T3;
      SelectedT3 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T3));
      selectedT3ChannelNumber = topologyDTO.T3ChannelNumber;
      t4 = topologyDTO.T4;
      SelectedT4 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T4));
      selectedT4ChannelNumber = topologyDTO.T4ChannelNumber;
      t5 = topologyDTO.T5;
      SelectedT5 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T5));
      selectedT5ChannelNumber = topologyDTO.T5ChannelNumber;
      t6 = topologyDTO.T6;
      SelectedT6 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T6));
      // As with T1, each stored channel number overwrites whatever the setter picked, so a number
      // outside its channel list is kept as loaded.
      selectedT6ChannelNumber = topologyDTO.T6ChannelNumber;
      // Notifications for the channel numbers are raised here because those fields were assigned
      // without their setters.
      UpdateGui();
    }

    /// <summary>
    /// Raises notices for the thermal resistances and for each selection and channel number. The
    /// channel lists are left out because their setters already announce them when a product is
    /// found, and ReadOnly is not touched.
    /// </summary>
    private void UpdateGui()
    {
      OnPropertyChanged(nameof(RthjaT1));
      OnPropertyChanged(nameof(RthjaT2));
      OnPropertyChanged(nameof(RthjaT3));
      OnPropertyChanged(nameof(RthjaT4));
      OnPropertyChanged(nameof(RthjaT5));
      OnPropertyChanged(nameof(RthjaT6));
      OnPropertyChanged(nameof(SelectedT1));
      OnPropertyChanged(nameof(SelectedT1ChannelNumber));
      OnPropertyChanged(nameof(SelectedT2));
      OnPropertyChanged(nameof(SelectedT2ChannelNumber));
      OnPropertyChanged(nameof(SelectedT3));
      OnPropertyChanged(nameof(SelectedT3ChannelNumber));
      OnPropertyChanged(nameof(SelectedT4));
      OnPropertyChanged(nameof(SelectedT4ChannelNumber));
      OnPropertyChanged(nameof(SelectedT5));
      OnPropertyChanged(nameof(SelectedT5ChannelNumber));
      OnPropertyChanged(nameof(SelectedT6));
      OnPropertyChanged(nameof(SelectedT6ChannelNumber));
    }

    /// <summary>
    /// Positions whose product was never selected hold a null ProductInfo in the result.
    /// </summary>
    public ThreePhaseBridgeTopologyDTO GetTopology()
    {
      // Builds a new object on every call, so assigning to the returned DTO's properties leaves
      // this editor unchanged; SetData is the way to load values back in.
      return new ThreePhaseBridgeTopologyDTO
      {
        Id = id,
        T1 = t1,
        T1ChannelNumber = selectedT1ChannelNumber,
        T2 = t2,
        T2ChannelNumber = selectedT2ChannelNumber,
        T3 = t3,
        T3ChannelNumber = selectedT3ChannelNumber,
        T4 = t4,
        T4ChannelNumber = selectedT4ChannelNumber,
        T5 = t5,
        T5ChannelNumber = selectedT5ChannelNumber,
        T6 = t6,
        T6ChannelNumber = selectedT6ChannelNumber,
        RthjaT1 = rthjaT1,
        RthjaT2 = rthjaT2,
        RthjaT3 = rthjaT3,
        RthjaT4 = rthjaT4,
        RthjaT5 = rthjaT5,
        RthjaT6 = rthjaT6
      };
    }
  }
}
