/*
 * Builds a read-only model that splits product and channel parameter values into four grids:
 * product parametric, product textual, channel parametric and channel textual. Each DTO list is
 * grouped by parameter, and each group becomes one CalcParameterValueViewModel row. The
 * parameter's type decides which grid the row joins. The Has and HaveBoth flags and the grid
 * height strings come from whether each collection has items. Only the collection setters raise
 * the notifications for these derived values; adding rows to a collection does not.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ProductCalculation.CalcParameterValueViewModels
{
    public class EditCalcParameterValueViewModel : WorkspaceViewModel
    {


        #region Fields

        /// <summary>
        /// Each collection starts empty, so the Has flags read false until rows are added.
        /// </summary>
        private ObservableCollection<CalcParameterValueViewModel> _textualParameters = new ObservableCollection<CalcParameterValueViewModel>();

        private ObservableCollection<CalcParameterValueViewModel> _parametricParameters = new ObservableCollection<CalcParameterValueViewModel>();

        private ObservableCollection<CalcParameterValueViewModel> _channelTextualParameters = new ObservableCollection<CalcParameterValueViewModel>();

        private ObservableCollection<CalcParameterValueViewModel> _channelParametricParameters = new ObservableCollection<CalcParameterValueViewModel>();
        #endregion

        /// <summary>
        /// Product values must not be null, because GroupBy is called on them directly. Channel
        /// values may be null, which leaves both channel grids empty.
        /// </summary>
        public EditCalcParameterValueViewModel(List<CalcParameterValueDTO> productParameterValues, List<CalcParameterValueDTO> channelParameterValues)
        {
            // Set before any rows are built, because each row copies this flag when it is
            // constructed.
            IsReadOnly = true;
            ProductParameterValues = productParameterValues;
            ChannelParameterValues = channelParameterValues;
            
            SetProductParameters(productParameterValues);
            SetChannelParameters(channelParameterValues);
        }

        public List<CalcParameterValueDTO> ProductParameterValues { get; }

        public List<CalcParameterValueDTO> ChannelParameterValues { get; }

        /// <summary>
        /// The value suits a WPF row height: "0" collapses the row and "*" gives it a share of the
        /// space. Grid1 is the parametric grid, so an empty ParametricParameters gives "0".
        /// </summary>
        public string ProductGrid1Height
        {
            get
            {
                if (!HasProductParametricGridValues)
                    return "0";
                return "*";
            }
        }

        /// <summary>
        /// Grid2 is the product textual grid, collapsed to "0" when it has no rows.
        /// </summary>
        public string ProductGrid2Height
        {
            get
            {
                if (!HasProductTextualGridValues)
                    return "0";
                return "*";
            }
        }

        /// <summary>
        /// Same rule as the product heights, applied to the channel parametric grid.
        /// </summary>
        public string ChannelGrid1Height
        {
            get
            {
                if (!HasChannelParametricGridValues)
                    return "0";
                return "*";
            }
        }

        /// <summary>
        /// Same rule as the product heights, applied to the channel textual grid.
        /// </summary>
        public string ChannelGrid2Height
        {
            get
            {
                if (!HasChannelTextualGridValues)
                    return "0";
                return "*";
            }
        }
        /// <summary>
        /// True only when both channel grids have rows, for example to decide whether the two grids
        /// share space.
        /// </summary>
        public bool HaveBothChannelGridsValues
        {
            get { return HasChannelTextualGridValues && HasChannelParametricGridValues; }
        }

        public bool HaveBothProductGridsValues
        {
            get { return HasProductTextualGridValues && HasProductParametricGridValues; }
        }

        /// <summary>
        /// The Has flags are computed on each read; bindings refresh them only when the collection
        /// setters raise their names.
        /// </summary>
        public bool HasChannelTextualGridValues
        {
            get { return ChannelTextualParameters.Any(); }
        }

        public bool HasChannelParametricGridValues
        {
            get { return ChannelParametricParameters.Any(); }
        }

        public bool HasProductTextualGridValues
        {
            get { return TextualParameters.Any();}
        }

        public bool HasProductParametricGridValues
        {
            get { return ParametricParameters.Any(); }
        }

        /// <summary>
        /// Besides its own name, the setter raises the textual flag, the combined flag and the
        /// Grid2 height, because all three depend on this collection.
        /// </summary>
        public ObservableCollection<CalcParameterValueViewModel> TextualParameters
        {
            get => _textualParameters;
            set
            {
                _textualParameters = value;
                OnPropertyChanged("TextualParameters");
                OnPropertyChanged("HasProductTextualGridValues");
                OnPropertyChanged("HaveBothProductGridsValues");
                OnPropertyChanged("ProductGrid2Height");
            }
        }

        /// <summary>
        /// Raises the Grid1 height together with the flags, because Grid1 holds the parametric
        /// rows.
        /// </summary>
        public ObservableCollection<CalcParameterValueViewModel> ParametricParameters
        {
            get => _parametricParameters;
            set
            {
                _parametricParameters = value;
                OnPropertyChanged("ParametricParameters");
                OnPropertyChanged("HasProductParametricGridValues");
                OnPropertyChanged("HaveBothProductGridsValues");
                OnPropertyChanged("ProductGrid1Height");
            }
        }

        public ObservableCollection<CalcParameterValueViewModel> ChannelTextualParameters
        {
            get => _channelTextualParameters;
            set
            {
                _channelTextualParameters = value;
                OnPropertyChanged("ChannelTextualParameters");
                OnPropertyChanged("HasChannelTextualGridValues");
                OnPropertyChanged("HaveBothChannelGridsValues");
                OnPropertyChanged("ChannelGrid2Height");
            }
        }

        public ObservableCollection<CalcParameterValueViewModel> ChannelParametricParameters
        {
            get => _channelParametricParameters;
            set
            {
                _channelParametricParameters = value;
                OnPropertyChanged("ChannelParametricParameters");
                OnPropertyChanged("HasChannelParametricGridValues");
                OnPropertyChanged("HaveBothChannelGridsValues");
                OnPropertyChanged("ChannelGrid1Height");
            }
        }

     

        /// <summary>
        /// Replaces both product collections through their setters, so their notifications fire
        /// while the collections are still empty. The rows added afterwards raise only the
        /// collections' own change events.
        /// </summary>
        public void SetProductParameters(List<CalcParameterValueDTO> productParameters)
        {
            ParametricParameters = new ObservableCollection<CalcParameterValueViewModel>();
            TextualParameters = new ObservableCollection<CalcParameterValueViewModel>();
            
            // Groups by the Parameter object using its equality. GroupBy keeps the order in which
            // each parameter first appears, which gives the row order.
            foreach (var productParameter in productParameters.GroupBy(x => x.ProductParameterValueDetail.Parameter))
            {
                // Only Parametric goes to the parametric grid; every other parameter type lands in
                // the textual grid.
                if (productParameter.Key.ParameterType == ParameterType.Parametric)
                {
                    var newParameter = new CalcParameterValueViewModel(productParameter.ToList(), IsReadOnly);
                    ParametricParameters.Add(newParameter);
                 }
                else
                {
                    var newParameter = new CalcParameterValueViewModel(productParameter.ToList(),IsReadOnly);
                    TextualParameters.Add(newParameter);
                }
            }
        }

        /// <summary>
        /// Unlike the product method, this one adds to the existing channel collections instead of
        /// replacing them, so a second call appends a second set of rows.
        /// </summary>
        public void SetChannelParameters(List<CalcParameterValueDTO> channelParameters)
        {
            if (channelParameters == null)
                return;
           
            
            foreach (var channelParameter in channelParameters?.GroupBy(x => x.ProductParameterValueDetail.Parameter))
            {

                if (channelParameter.Key.ParameterType == ParameterType.Parametric)
                {
                    var newParameter = new CalcParameterValueViewModel(channelParameter.ToList(), IsReadOnly);
                    ChannelParametricParameters.Add(newParameter);
                }
                else
                {
                    var newParameter = new CalcParameterValueViewModel(channelParameter.ToList(), IsReadOnly);
                    ChannelTextualParameters.Add(newParameter);
                }
            }
        }
    }
}
