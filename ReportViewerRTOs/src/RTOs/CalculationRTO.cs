/*
 * Holds the calculation conditions a channel carries as CalculationDTO: ambient and min/max
 * temperatures, RdsonMin and ResonMax, and the simulation mode.
 */
using System;
using ProtoBuf;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public class CalculationRTO
    {
        [ProtoMember(1)]
        public double AmbientTemperature { get; set; }

        [ProtoMember(2)]
        public double TemperatureMin { get; set; }

        [ProtoMember(3)]
        public double TemperatureMax { get; set; }

        [ProtoMember(4)]
        public double RdsonMin { get; set; }

        [ProtoMember(5)]
        public double ResonMax { get; set; }

        [ProtoMember(6)]
        public SimulationMode SimulationMode { get; set; }
    }
}
