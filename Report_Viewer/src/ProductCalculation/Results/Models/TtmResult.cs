/*
 * Holds a channel's TTM data: temperature and Rdson quantities, a simulation mode and a
 * current-over-time curve. Each quantity has two setters: one takes a PhysicalQuantity as is, and
 * one wraps a plain double in a fixed unit. The curve is always replaced by a new list rather than
 * changed in place. SetItCurve scales its currents down to one channel of one product.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    public class TtmResult : AbstractResult
    {
        /// <summary>
        /// Starts as an empty list so AddItCurveValue works before any SetItCurve.
        /// </summary>
        public List<ItCurveValueDTO> ItCurve { get; set; } = new List<ItCurveValueDTO>();

        private TtmResult()
        {

        }
        public TtmResult(string name) : base(name)
        {
        }

        public override bool HasSearchParameter
        {
            get { return false; }
        }

        public PhysicalQuantity MaxTemperatur { get; set; }
        public void SetMaxTemperature(PhysicalQuantity temperature)
        {
            MaxTemperatur = temperature;
        }

        /// <summary>
        /// Plain doubles are taken as °C; the same holds for the min and ambient setters.
        /// </summary>
        public void SetMaxTemperature(double temperature)
        {
            MaxTemperatur = new PhysicalQuantity(temperature, "°C");
        }

        public PhysicalQuantity MinTemperatur { get; set; }
        public void SetMinTemperature(PhysicalQuantity temperature)
        {
            MinTemperatur = temperature;
        }

        public void SetMinTemperature(double temperature)
        {
            MinTemperatur = new PhysicalQuantity(temperature, "°C");
        }

        public PhysicalQuantity AmbientTemperature { get; set; }
        public void SetAmbientTemperature(PhysicalQuantity temperature)
        {
            AmbientTemperature = temperature;
        }
        public void SetAmbientTemperature(double temperature)
        {
            AmbientTemperature = new PhysicalQuantity(temperature, "°C");
        }

        public PhysicalQuantity RdsonMin { get; set; }
        public void SetRdson_Min(PhysicalQuantity rdsonMin)
        {
            RdsonMin = rdsonMin;
        }

        /// <summary>
        /// Plain doubles are taken as mOhm, here and in SetRdson_Max.
        /// </summary>
        public void SetRdson_Min(double rdsonMin)
        {
            RdsonMin = new PhysicalQuantity(rdsonMin, "mOhm");
        }

        public PhysicalQuantity RdsonMax { get; set; }
        public void SetRdson_Max(PhysicalQuantity rdsonMax)
        {
            RdsonMax = rdsonMax;
        }

        public void SetRdson_Max(double rdsonMax)
        {
            RdsonMax = new PhysicalQuantity(rdsonMax, "mOhm");
        }

        public SimulationMode SimMode { get; set; }
        public void SetSim_Mode(SimulationMode simMode)
        {
            SimMode = simMode;
        }

        /// <summary>
        /// Copies the curve, adds the value and swaps the copy in, so a list a caller got from
        /// ItCurve earlier is left unchanged.
        /// </summary>
        public void AddItCurveValue(ItCurveValueDTO itCurveValue)
        {
            var itCurve = ItCurve.ToList();
            itCurve.Add(itCurveValue);
            ItCurve = itCurve;
        }
        public void SetItCurve(IEnumerable<ItCurveValueDTO> itCurveValues, int parallelProducts, int parallelChannels)
        {
            // Zero counts are treated as 1. Example: 2 channels and 3 products give a divisor of
            // 6, so a point of 12 A becomes 2 A; times and order indexes are kept.
            var divisor = (parallelChannels == 0 ? 1 : parallelChannels) * (parallelProducts == 0 ? 1 : parallelProducts);
            ItCurve = itCurveValues.Select(x => new ItCurveValueDTO(x.Ampere / divisor, x.AbsoluteMilliSeconds, x.OrderIndex)).ToList();
        }

        public void ClearItCurve()
        {
            ItCurve = new List<ItCurveValueDTO>();
        }

        public override string ToString()
        {
            return string.Format("{0} =  Temperature[{1}]; RDSON_Min[{2}]; RDSON_Max[{3}]; SimulationMode[{4}",
                Name, AmbientTemperature, RdsonMin, RdsonMax, SimMode);
        }
    }
}
