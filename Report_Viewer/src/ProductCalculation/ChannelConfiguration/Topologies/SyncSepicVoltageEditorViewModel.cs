/*
 * Holds the editable state of a synchronous SEPIC voltage topology: inductor and capacitor values
 * with their ESRs, switching frequency, Rswcs, two product selections T1 and T2 with their
 * channels, and their Rthja values. The constructor calls SetData, which copies a
 * SyncSepicVoltageTopologyDTO into private PhysicalQuantity and product fields and then announces
 * every bound property through UpdateGui. Views edit plain double properties whose setters swap in
 * a new PhysicalQuantity with the old unit. GetTopology packs the current fields into a new DTO.
 * SetReadOnly reloads the last DTO before locking the editor, and SetEditable only unlocks it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Gui.WPF.Dialogs;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
  public class SyncSepicVoltageEditorViewModel : DefaultTopologyEditorViewModel
  {
    // ----------------------- Controller Datasheet Parameter ------------------------
    private PhysicalQuantity lL;
    private PhysicalQuantity lEsr;
    private PhysicalQuantity cinC;
    private PhysicalQuantity cinEsr;
    private PhysicalQuantity coutC;
    private PhysicalQuantity coutEsr;
    private PhysicalQuantity cSepicC;
    private PhysicalQuantity cSepicEsr;
    private PhysicalQuantity rswcs;

    // ----------------------- Productsettings T1 ------------------------

    private ProductInfo t1;

    /// <summary>
    /// A null value clears the selection but leaves T2Channels, the channel number and t2 as they
    /// were; the change notification is still raised.
    /// </summary>
    public ProductDataDTO SelectedT2
    {
      get => selectedT2;
      set
      {
        selectedT2 = value;

        if (value != null)
        {
          // Rebuilding the channel list moves SelectedT2ChannelNumber to the first channel when the
          // chosen one does not exist on the new product.
          T2Channels = GetChannelsOfProduct(value.ChannelCount);
          if (!T2Channels.Contains(selectedT2ChannelNumber))
            SelectedT2ChannelNumber = T2Channels.FirstOrDefault();
          // t2 follows the newly selected product, so GetTopology reports that product as T2.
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

    public ProductDataDTO SelectedT1
    {
      get => selectedT1;
      set
      {
        selectedT1 = value;

        if (value != null)
        {
          // Same channel handling as SelectedT2: with channel 3 chosen and a two-channel product,
          // T1Channels becomes [1, 2] and the selection drops to 1; an empty list yields 0.
          T1Channels = GetChannelsOfProduct(value.ChannelCount);
          if (!T1Channels.Contains(selectedT1ChannelNumber))
            SelectedT1ChannelNumber = T1Channels.FirstOrDefault();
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
      // Channel numbers run from 1 to channelCount inclusive, so 3 gives [1, 2, 3]; a count of
      // zero or less leaves the list empty.
      List<int> productChannels = new List<int>();

      for (int i = 1; i <= channelCount; i++)
      {
        productChannels.Add(i);
      }

      return productChannels;
    }

    private ProductInfo t2;
    private PhysicalQuantity rthjaT1;

    private int selectedT1ChannelNumber;
    private ProductDataDTO selectedT1;

    private List<int> t1Channels;
    private PhysicalQuantity rthjaT2;
    private PhysicalQuantity fsw;

    private int selectedT2ChannelNumber;

    private ProductDataDTO selectedT2;
    private List<int> t2Channels;

    public void SetReadOnly()
    {
      // Reapplying the last DTO given to SetData throws away any edits made since then before the
      // editor is locked.
      SetData(topologyDTO);
      ReadOnly = true;
    }

    public void SetEditable()
    {
      ReadOnly = false;
    }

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
        // Only the number changes; the unit already stored in the field carries over into the new
        // PhysicalQuantity, as in every double setter of this class.
        rthjaT1 = new PhysicalQuantity(value, rthjaT1.Unit);
        OnPropertyChanged(nameof(RthjaT1));
      }
    }
    public double RthjaT2
    {
      get => rthjaT2.Value;
      set
      {
        rthjaT2 = new PhysicalQuantity(value, rthjaT2.Unit);
        OnPropertyChanged(nameof(RthjaT2));
      }
    }
    public double Fsw
    {
      get => fsw.Value;
      set
      {
        fsw = new PhysicalQuantity(value, fsw.Unit);
        OnPropertyChanged(nameof(Fsw));
      }
    }
    private string id;
    private bool readOnly;

    /// <summary>
    /// Last DTO passed to SetData; SetReadOnly reapplies it.
    /// </summary>
    private SyncSepicVoltageTopologyDTO topologyDTO;

    public SyncSepicVoltageEditorViewModel(IDialogUtility dialogUtility, ICalculationQueryService queryService, SyncSepicVoltageTopologyDTO topologyDTO, TopologyTypeDTO topologyType, List<ProductDataDTO> productCategoryInfos) : base(dialogUtility, queryService, topologyDTO, topologyType, productCategoryInfos)
    {
      // Runs after the base constructor, which receives the same DTO; SetData then fills this
      // class's fields and raises their notifications.
      SetData(topologyDTO);
    }

    /// <summary>
    /// Replaces the whole editor state from the DTO. A T1 or T2 product that is not among
    /// SubProducts gives a null selection, and the matching product field keeps the record's value.
    /// </summary>
    public void SetData(SyncSepicVoltageTopologyDTO topologyDTO)
    {
      this.topologyDTO = topologyDTO;
      id = topologyDTO.Id;
      lL = topologyDTO.LL;
      lEsr = topologyDTO.LEsr;
      cinC = topologyDTO.CinC;
      cinEsr = topologyDTO.CinEsr;
      coutC = topologyDTO.CoutC;
      coutEsr = topologyDTO.CoutEsr;
      cSepicC = topologyDTO.CSepicC;
      cSepicEsr = topologyDTO.CSepicEsr;
      rswcs = topologyDTO.Rswcs;
      // Written from the record before the selection lookup, so this value stands when no sub
      // product matches and is replaced by the setter when one does.
      t1 = topologyDTO.T1;
      SelectedT1 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T1));
      // Assigned to the field after SelectedT1 so the stored channel number wins over any
      // first-channel fallback the setter applied; the field write raises no notification, which
      // UpdateGui supplies.
      selectedT1ChannelNumber = topologyDTO.T1ChannelNumber;
      rthjaT1 = topologyDTO.RthjaT1;
      fsw = topologyDTO.Fsw;
      t2 = topologyDTO.T2;
      SelectedT2 = SubProducts.FirstOrDefault(x => x.ProductInfo.Equals(topologyDTO.T2));
      // Same ordering as for T1, for the same reason.
      selectedT2ChannelNumber = topologyDTO.T2ChannelNumber;
      rthjaT2 = topologyDTO.RthjaT2;
      // The fields above were written directly, bypassing their setters, so the bound views learn
      // of the new values only here; T1Channels and T2Channels are absent because their own
      // setters notify when a product matched.
      UpdateGui();
    }



    private void UpdateGui()
    {
      OnPropertyChanged(nameof(LL));
      OnPropertyChanged(nameof(LEsr));
      OnPropertyChanged(nameof(CinC));
      OnPropertyChanged(nameof(CinEsr));
      OnPropertyChanged(nameof(CoutC));
      OnPropertyChanged(nameof(CoutEsr));
      OnPropertyChanged(nameof(CsepicC));
      OnPropertyChanged(nameof(CsepicEsr));
      OnPropertyChanged(nameof(SelectedT1));
      OnPropertyChanged(nameof(SelectedT1ChannelNumber));
      OnPropertyChanged(nameof(RthjaT1));
      OnPropertyChanged(nameof(Fsw));
      OnPropertyChanged(nameof(Rswcs));
      OnPropertyChanged(nameof(SelectedT2));
      OnPropertyChanged(nameof(SelectedT2ChannelNumber));
      OnPropertyChanged(nameof(RthjaT2));
    }

    public SyncSepicVoltageTopologyDTO GetTopology()
    {
      // Builds a fresh DTO from the fields; since setters replace fields rather than altering
      // them, later edits do not reach the returned object, and T1 and T2 are the last selected
      // products or the loaded values.
      return new SyncSepicVoltageTopologyDTO
      {
        Id = id,
        LL = lL,
        LEsr = lEsr,
        CinC = cinC,
        CinEsr = cinEsr,
        CoutC = coutC,
        CoutEsr = coutEsr,
        T1 = t1,
        T1ChannelNumber = selectedT1ChannelNumber,
        RthjaT1 = rthjaT1,
        Fsw = fsw,
        Rswcs = rswcs,
        T2 = t2,
        T2ChannelNumber = selectedT2ChannelNumber,
        RthjaT2 = rthjaT2,
        CSepicC = cSepicC,
        CSepicEsr = cSepicEsr
      };
    }

    public double LL
    {
      get => lL.Value;
      set
      {
        // The getter reads Value of this field, so binding works once SetData has filled it.
        lL = new PhysicalQuantity(value, lL.Unit);
        OnPropertyChanged(nameof(LL));
      }
    }

    public double LEsr
    {
      get => lEsr.Value;
      set
      {
        lEsr = new PhysicalQuantity(value, lEsr.Unit);
        OnPropertyChanged(nameof(LEsr));
      }
    }

    public double CinC
    {
      get => cinC.Value;
      set
      {
        cinC = new PhysicalQuantity(value, cinC.Unit);
        OnPropertyChanged(nameof(CinC));
      }
    }

    public double CinEsr
    {
      get => cinEsr.Value;
      set
      {
        cinEsr = new PhysicalQuantity(value, cinEsr.Unit);
        OnPropertyChanged(nameof(CinEsr));
      }
    }

    public double CoutC
    {
      get => coutC.Value;
      set
      {
        coutC = new PhysicalQuantity(value, coutC.Unit);
        OnPropertyChanged(nameof(CoutC));
      }
    }

    public double CoutEsr
    {
      get => coutEsr.Value;
      set
      {
        coutEsr = new PhysicalQuantity(value, coutEsr.Unit);
        OnPropertyChanged(nameof(CoutEsr));
      }
    }

    public double Rswcs
    {
      get => rswcs.Value;
      set
      {
        rswcs = new PhysicalQuantity(value, rswcs.Unit);
        OnPropertyChanged(nameof(Rswcs));
      }
    }

    public double CsepicC
    {
      get => cSepicC.Value;
      set
      {
        cSepicC = new PhysicalQuantity(value, cSepicC.Unit);
        OnPropertyChanged(nameof(CsepicC));
      }
    }

    public double CsepicEsr
    {
      get => cSepicEsr.Value;
      set
      {
        cSepicEsr = new PhysicalQuantity(value, cSepicEsr.Unit);
        OnPropertyChanged(nameof(CsepicEsr));
      }
    }
  }
}
