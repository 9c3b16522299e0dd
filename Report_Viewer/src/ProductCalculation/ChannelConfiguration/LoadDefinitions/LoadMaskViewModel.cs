/*
 * An abstract base for load-definition masks that holds the query service and preset id its
 * subclasses use to fetch presets. It also holds the curve view model that subclasses create and
 * expose, an expansion flag, and a focus command.
 */
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using System;
using System.Windows.Input;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
    public abstract class LoadMaskViewModel : WorkspaceViewModel
    {
        protected readonly string calculationPresetId;
        protected readonly ICalculationQueryService calculationQueryService;

        protected RelayCommand focusCommand;

        /// <summary>
        /// Subclasses assign this; ItCurveViewModel returns null until they do.
        /// </summary>
        protected ItCurveViewModel itCurveViewModel;

        public Boolean IsExpanded { get; set; }

        public ItCurveViewModel ItCurveViewModel { get { return this.itCurveViewModel; } }

        protected LoadMaskViewModel(ICalculationQueryService calculationQueryService, 
            string calculationPresetId)
        {
            this.calculationQueryService = calculationQueryService;
            this.calculationPresetId = calculationPresetId;
        }

        /// <summary>
        /// IsExpanded is an auto property, so setting it here raises no change notification.
        /// </summary>
        public void SetDetailsExpanded()
        {
            IsExpanded = true;
        }

        /// <summary>
        /// Senders that are not input elements are ignored.
        /// </summary>
        protected virtual void Focus(object sender)
        {
            (sender as System.Windows.IInputElement)?.Focus();
        }

        public ICommand FocusCommand
        {
            get
            {
                // The command is created on the first read and reused afterwards.
                return focusCommand == null
                    ? (focusCommand = new RelayCommand(Focus))
                    : focusCommand;
            }
        }
    }
}
