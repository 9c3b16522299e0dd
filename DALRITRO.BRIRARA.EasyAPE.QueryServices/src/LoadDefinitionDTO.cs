/*
 * Base for all load definitions: it stores the load type, load current, reference voltage, wire
 * harness resistance and an optional current-over-time curve, and subclasses add their own
 * settings. The XmlInclude list lets XmlSerializer write and read each listed subclass through a
 * LoadDefinitionDTO reference. CalculatedItCurveValues turns the stored curve points into new
 * copies that also carry the time since the previous point, leaving the stored points unchanged.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    [XmlInclude(typeof(LoadDefinitionOhmicDTO))]
    [XmlInclude(typeof(LoadDefinitionBulbDTO))]
    [XmlInclude(typeof(LoadDefinitionLedDTO))]
    [XmlInclude(typeof(LoadDefinitionCommunicationDTO))]
    [XmlInclude(typeof(LoadDefinitionElectronicDTO))]
    [XmlInclude(typeof(LoadDefinitionMotorDTO))]
    [XmlInclude(typeof(LoadDefinitionRelaisDTO))]
    [XmlInclude(typeof(LoadDefinitionSupplyDTO))]
    public class LoadDefinitionDTO
    {
        /// <summary>
        /// Uses the zero value of LoadType; subclasses go through the protected constructor with
        /// their own type instead.
        /// </summary>
        public LoadDefinitionDTO() : this(default(LoadType))
        {
        }

        protected LoadDefinitionDTO(LoadType loadType)
        {
            LoadType = loadType;
        }

        public string Id { get; set; }
        public LoadType LoadType { get; set; }
        public PhysicalQuantity LoadValue { get; set; } = new PhysicalQuantity(0, "A");
        /// <summary>
        /// Read-only alias of LoadValue; DefinedAt mirrors DefinedAtValue the same way.
        /// </summary>
        public PhysicalQuantity Load => LoadValue;
        public PhysicalQuantity DefinedAtValue { get; set; } = new PhysicalQuantity(0, "V");
        public PhysicalQuantity DefinedAt => DefinedAtValue;
        public PhysicalQuantity WireHarness { get; set; } = new PhysicalQuantity(0, "mOhm");
        public bool Freewheeling { get; set; }
        public bool UseItCurve { get; set; }
        public List<ItCurveValueDTO> ItCurve { get; set; } = new List<ItCurveValueDTO>();
        public int ItCurveCycles { get; set; } = 1;

        public IList<ItCurveValueDTO> CalculatedItCurveValues()
        {
            var values = new List<ItCurveValueDTO>();

            if (ItCurve.Count == 0)
                return values;

            // The first point gets a delta of 0 whatever its own time, so a curve starting at 5 ms
            // still reports 0 for it.
            var currentItCurveValue = ItCurve[0];
            values.Add(new ItCurveValueDTO(currentItCurveValue.Ampere, currentItCurveValue.AbsoluteMilliSeconds, currentItCurveValue.OrderIndex, 0));

            for (var i = 1; i < ItCurve.Count; i++)
            {
                currentItCurveValue = ItCurve[i];

                var previousItCurveValue = ItCurve[i - 1];
                var previousAbsoluteMilliSeconds = previousItCurveValue.AbsoluteMilliSeconds;
                var currentAbsoluteMilliSeconds = currentItCurveValue.AbsoluteMilliSeconds;
                // Uses list order, not OrderIndex: points at 0, 10 and 25 ms give deltas 0, 10 and
                // 15, while a list out of time order yields negative deltas.
                var deltaMilliSeconds = currentAbsoluteMilliSeconds - previousAbsoluteMilliSeconds;

                values.Add(new ItCurveValueDTO(currentItCurveValue.Ampere, currentItCurveValue.AbsoluteMilliSeconds, currentItCurveValue.OrderIndex, deltaMilliSeconds));
            }

            return values;
        }
    }
}
