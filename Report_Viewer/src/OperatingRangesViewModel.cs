/*
 * Presents the operating ranges of a calculation project in a dialog. Each double property reads
 * the Value of one PhysicalQuantity in the wrapped OperatingRangesDTO. On write, it replaces that
 * quantity with a new one that keeps the existing unit, then marks the model modified. Replacing
 * the whole DTO raises a change for every value property through OnUpdate. ReadOnly is always
 * true, the button area is always collapsed, and Save returns false.
 */
using System.Windows;

using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;

using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation
{
    public class OperatingRangesViewModel : PersistenceViewModel
    {
        /// <summary>
        /// Every value property reads and writes through this DTO, so it must be set before any
        /// binding reads them.
        /// </summary>
        protected OperatingRangesDTO operatingRanges;

        public bool ReadOnly { get; }


        public OperatingRangesViewModel(OperatingRangesDTO operatingRanges, IDialogUtility dialogUtility) : base(dialogUtility)
        {
            // ReadOnly is get-only and set only here, so it is true for every instance.
            ReadOnly = true;
            this.operatingRanges = operatingRanges;
        }

        /// <summary>
        /// The button area is always collapsed.
        /// </summary>
        public Visibility IsButtonViewVisible => Visibility.Collapsed;

        public OperatingRangesDTO OperatingRanges
        {
            get
            {
                return operatingRanges;
            }
            set
            {
                operatingRanges = value;
                // Derived values are refreshed first, then the model is marked modified, then
                // OperatingRanges itself is raised.
                OnUpdate();
                SetModified();
                OnPropertyChanged("OperatingRanges");
            }
        }

        public double VoltageRangeMin
        {
            get
            {
                return operatingRanges.VoltageRangeMin.Value;
            }
            set
            {
                // The unit is carried over unchanged. For example, a quantity of 9 in unit U set
                // to 10 becomes new PhysicalQuantity(10, U); no property here can change a unit.
                operatingRanges.VoltageRangeMin = new PhysicalQuantity(value, operatingRanges.VoltageRangeMin.Unit);
                SetModified();
            }
        }

        public double VoltageRangeMax
        {
            get
            {
                return operatingRanges.VoltageRangeMax.Value;
            }
            set
            {
                operatingRanges.VoltageRangeMax = new PhysicalQuantity(value, operatingRanges.VoltageRangeMax.Unit);
                SetModified();
            }
        }

        public double ExtendedVoltageRangeMin
        {
            get
            {
                return operatingRanges.ExtendedVoltageRangeMin.Value;
            }
            set
            {
                operatingRanges.ExtendedVoltageRangeMin = new PhysicalQuantity(value, operatingRanges.ExtendedVoltageRangeMin.Unit);
                SetModified();
            }
        }

        public double ExtendedVoltageRangeMax
        {
            get
            {
                return operatingRanges.ExtendedVoltageRangeMax.Value;
            }
            set
            {
                operatingRanges.ExtendedVoltageRangeMax = new PhysicalQuantity(value, operatingRanges.ExtendedVoltageRangeMax.Unit);
                SetModified();
            }
        }

        public double TemperatureRangeMin
        {
            get
            {
                return operatingRanges.TemperatureRangeMin.Value;
            }
            set
            {
                operatingRanges.TemperatureRangeMin = new PhysicalQuantity(value, operatingRanges.TemperatureRangeMin.Unit);
                SetModified();
            }
        }

        public double TemperatureRangeMax
        {
            get
            {
                return operatingRanges.TemperatureRangeMax.Value;
            }
            set
            {
                operatingRanges.TemperatureRangeMax = new PhysicalQuantity(value, operatingRanges.TemperatureRangeMax.Unit);
                SetModified();
            }
        }

        public double ReversePolarityVoltage
        {
            get
            {
                return operatingRanges.ReversePolarityVoltage.Value;
            }
            set
            {
                operatingRanges.ReversePolarityVoltage = new PhysicalQuantity(value, operatingRanges.ReversePolarityVoltage.Unit);
                SetModified();
            }
        }

        public double ReversePolarityDuration
        {
            get
            {
                return operatingRanges.ReversePolarityDuration.Value;
            }
            set
            {
                operatingRanges.ReversePolarityDuration = new PhysicalQuantity(value, operatingRanges.ReversePolarityDuration.Unit);
                SetModified();
            }
        }

        public double ReversePolarityTemperature
        {
            get
            {
                return operatingRanges.ReversePolarityTemperature.Value;
            }
            set
            {
                operatingRanges.ReversePolarityTemperature = new PhysicalQuantity(value, operatingRanges.ReversePolarityTemperature.Unit);
                SetModified();
            }
        }

        public double LoadDumpVoltage
        {
            get
            {
                return operatingRanges.LoadDumpVoltage.Value;
            }
            set
            {
                operatingRanges.LoadDumpVoltage = new PhysicalQuantity(value, operatingRanges.LoadDumpVoltage.Unit);
                SetModified();
            }
        }

        public double LoadDumpDuration
        {
            get
            {
                return operatingRanges.LoadDumpDuration.Value;
            }
            set
            {
                operatingRanges.LoadDumpDuration = new PhysicalQuantity(value, operatingRanges.LoadDumpDuration.Unit);
                SetModified();
            }
        }

        /// <summary>
        /// These names must match the value properties exactly. A value property not listed here
        /// would not refresh when OperatingRanges is replaced.
        /// </summary>
        protected void OnUpdate()
        {
            OnPropertyChanged("VoltageRangeMin");
            OnPropertyChanged("VoltageRangeMax");
            OnPropertyChanged("ExtendedVoltageRangeMin");
            OnPropertyChanged("ExtendedVoltageRangeMax");
            OnPropertyChanged("TemperatureRangeMin");
            OnPropertyChanged("TemperatureRangeMax");
            OnPropertyChanged("ReversePolarityVoltage");
            OnPropertyChanged("ReversePolarityDuration");
            OnPropertyChanged("ReversePolarityTemperature");
            OnPropertyChanged("LoadDumpVoltage");
            OnPropertyChanged("LoadDumpDuration");
        }

        public override bool Save()
        {
            // Nothing is persisted by this view model.
            return false;
        }
    }
}
