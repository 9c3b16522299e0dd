/*
 * Carries the settings of a calculation: ambient temperature, a temperature range, an Rdson range
 * and the simulation mode.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalculationDTO
    {
        public CalculationDTO() { }

        /// <summary>
        /// Arguments come min before max, while the body sets TemperatureMax before TemperatureMin;
        /// the order is harmless because the setters only store values.
        /// </summary>
        public CalculationDTO(double ambientTemperature,double temperatureMin, double temperatureMax,double rdsonMin, double rdsonMax, SimulationMode simulationMode) { 
            AmbientTemperature = ambientTemperature;
            TemperatureMax = temperatureMax;
            TemperatureMin = temperatureMin;
            RdsonMin = rdsonMin;
            // The rdsonMax argument is stored in the property named ResonMax.
            ResonMax = rdsonMax;
            SimulationMode = simulationMode;
        }

        public double AmbientTemperature { get; set; }
        public double TemperatureMin { get; set; }

        public double TemperatureMax { get; set; }
        public double RdsonMin { get; set; }
        public double ResonMax { get; set; }

        public SimulationMode SimulationMode { get; set; }
    }
}
