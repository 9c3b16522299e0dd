/*
 * Serves as the base for calculation services: it holds the current calculation result and preset,
 * and derives every per-load-type definition from that preset. Subclasses supply the display name,
 * the two charts per channel, and reaction to product selection, reset and update. The protected
 * hooks CanCalculate and AfterDoCalculate are left for subclasses to define. The load definition
 * properties all read through CalculationPreset, so each yields null while no preset is set.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Report_Viewer.Calculation.ProductCalculation.Charts;
using Report_Viewer.Calculation.ProductCalculation.Results.Models;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.Services
{
    public abstract class AbstractCalculationService
    {
        #region Properties

        internal bool CalculateSynchronously { get; set; }

        public CalculationResult CalculationResult { get; protected set; }

        protected IEventAggregator Aggregator { get; }
        /// <summary>
        /// Both this property and CalculationPreset have private setters, so only this base class
        /// can assign them; subclasses can only read them.
        /// </summary>
        protected CalculationModeScriptsDTO CalculationModeScripts { get; private set; }

        public CalculationPresetDTO CalculationPreset { get; private set; }
        #endregion
        #region Methods

        /// <summary>
        /// The default builds a new empty list on each call, so a subclass that does not override
        /// this reports no result groups for any channel number.
        /// </summary>
        public virtual IList<ResultGroup> GetCalculationResult(int channelNumber)
        {
            return new List<ResultGroup>();
        }

        public abstract void OnCalcProductSelected(CalcProductDTO calcProduct);
        public abstract string DisplayName { get; }
        public abstract IChartConfiguration GetChartA(int channelNumber);
        public abstract IChartConfiguration GetChartB(int channelNumber);

        /// <summary>
        /// Only the bulb definition is virtual, so a subclass can source it elsewhere; the other
        /// load definitions always come straight from the preset.
        /// </summary>
        public virtual LoadDefinitionBulbDTO LoadDefinitionBulb => CalculationPreset?.LoadDefinitionBulb;

        public LoadDefinitionOhmicDTO LoadDefinitionOhmic => CalculationPreset?.LoadDefinitionOhmic;

        public LoadDefinitionMotorDTO LoadDefinitionMotor =>  CalculationPreset?.LoadDefinitionMotor;

        public LoadDefinitionSupplyDTO LoadDefinitionSupply =>  CalculationPreset?.LoadDefinitionSupply;

        public LoadDefinitionCommunicationDTO LoadDefinitionCommunication => CalculationPreset?.LoadDefinitionCommunication;

        public LoadDefinitionElectronicDTO LoadDefinitionElectronic => CalculationPreset?.LoadDefinitionElectronic;

        public LoadDefinitionLedDTO LoadDefinitionLed => CalculationPreset?.LoadDefinitionLed;

        public LoadDefinitionRelaisDTO LoadDefinitionRelais => CalculationPreset?.LoadDefinitionRelais;

        #region Abstract Methods

        protected abstract bool CanCalculate();
        protected abstract void AfterDoCalculate();

        public abstract void Reset(IList<CalcProductDTO> calcProducts);
        public abstract void Update(CalcProductDTO calcProduct);
        public abstract void ResetCalcProductId();
        #endregion
        #endregion
    }
}
