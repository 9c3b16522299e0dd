/*
 * Groups the operating limits: normal and extended voltage ranges, a temperature range, the
 * voltage, duration and temperature for reverse polarity, and the voltage and duration for load
 * dump. Every value starts at zero with a fixed unit, V for voltages, ms for durations and degC
 * for temperatures, so a new instance has each minimum equal to its maximum. Nothing here checks
 * that a minimum stays below its maximum or that the extended range encloses the normal one.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class OperatingRangesDTO
    {
        public String Id { get; set; }

        public PhysicalQuantity VoltageRangeMin
        {
            get; set;
        } = new PhysicalQuantity(0, "V");

        public PhysicalQuantity VoltageRangeMax
        {
            get; set;
        } = new PhysicalQuantity(0, "V");

        public PhysicalQuantity ExtendedVoltageRangeMin
        {
            get; set;
        } = new PhysicalQuantity(0, "V");

        public PhysicalQuantity ExtendedVoltageRangeMax
        {
            get; set;
        } = new PhysicalQuantity(0, "V");

        public PhysicalQuantity TemperatureRangeMin
        {
            get; set;
        } = new PhysicalQuantity(0, "degC");

        public PhysicalQuantity TemperatureRangeMax
        {
            get; set;
        } = new PhysicalQuantity(0, "degC");

        public PhysicalQuantity ReversePolarityVoltage
        {
            get; set;
        } = new PhysicalQuantity(0, "V");

        public PhysicalQuantity ReversePolarityDuration
        {
            get; set;
        } = new PhysicalQuantity(0, "ms");

        public PhysicalQuantity ReversePolarityTemperature
        {
            get; set;
        } = new PhysicalQuantity(0, "degC");

        public PhysicalQuantity LoadDumpVoltage
        {
            get; set;
        } = new PhysicalQuantity(0, "V");

        public PhysicalQuantity LoadDumpDuration
        {
            get; set;
        } = new PhysicalQuantity(0, "ms");
    }
}
