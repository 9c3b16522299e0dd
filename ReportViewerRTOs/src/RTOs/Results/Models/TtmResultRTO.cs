/*
 * A thermal result that holds minimum and maximum temperature, ambient temperature, the Rdson
 * range, the simulation mode and an ItCurve list. It is serialized with protobuf-net under member
 * tags 1 to 7.
 */
using System.Collections.Generic;
using ReportViewerRTOs.Enums;
using ReportViewerRTOs.Structs;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    [ProtoContract]
    public class TtmResultRTO : AbstractResultRTO
    {
        [ProtoMember(7)]
        public List<ItCurveValueRTO> ItCurve { get; set; } = new List<ItCurveValueRTO >();


        /// <summary>
        /// protobuf-net uses this constructor. Property initializers still run in it, so ItCurve
        /// and every PhysicalQuantityRTO member except AmbientTemperature are non-null before data
        /// is read.
        /// </summary>
        private TtmResultRTO()
        {
            //Only need for serialization. Don't use otherwise!
        }
        public TtmResultRTO(string name) :
            base(name)
        {
        }
        

        public bool HasSearchParameter
        {
            get
            {
                return false;
            }
        }
        [ProtoMember(1)]
        public PhysicalQuantityRTO MaxTemperatur { get; set; } = new PhysicalQuantityRTO();

        [ProtoMember(2)]
        public PhysicalQuantityRTO MinTemperatur { get; set; } = new PhysicalQuantityRTO();

        /// <summary>
        /// AmbientTemperature alone has no initializer, so it stays null until it is set.
        /// </summary>
        [ProtoMember(3)]
        public PhysicalQuantityRTO AmbientTemperature { get; set; }

        [ProtoMember(4)]
        public PhysicalQuantityRTO RdsonMin { get; set; } = new PhysicalQuantityRTO();

        [ProtoMember(5)]
        public PhysicalQuantityRTO RdsonMax { get; set; } = new PhysicalQuantityRTO();

        [ProtoMember(6)]
        public SimulationMode SimMode { get; set; }


        /// <summary>
        /// string.Format writes a null AmbientTemperature as an empty string, which gives, for
        /// example, Temperature[].
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} =  Temperature[{1}]; RDSON_Min[{2}]; RDSON_Max[{3}]; SimulationMode[{4}]", Name, AmbientTemperature, RdsonMin, RdsonMax, SimMode);
        }

    }
}
