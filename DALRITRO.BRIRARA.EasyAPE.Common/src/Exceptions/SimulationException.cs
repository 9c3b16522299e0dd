/*
 * Serializable simulation exception that follows the same pattern as the other framework
 * exceptions: the name of an ExceptionType member goes to the base with optional properties and an
 * inner exception. Three shorter constructors chain to the full one.
 */
using DALDAREL.Core.Base;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Exceptions {
    [Serializable]
    public class SimulationException : FrameworkException {
        public SimulationException(SerializationInfo info, StreamingContext context) : base(info, context) {

        }

        /// <summary>
        /// Each overload passes null for whatever it omits.
        /// </summary>
        public SimulationException(ExceptionType exceptionType) : this(exceptionType, null, null) { }
        public SimulationException(ExceptionType exceptionType, Dictionary<string, string> properties) : this(exceptionType, properties, null) { }
        public SimulationException(ExceptionType exceptionType, Exception innerException) : this(exceptionType, null, innerException) { }
        public SimulationException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException) : base(exceptionType.ToString(), properties, innerException) {

        }

        public enum ExceptionType {
            [EnumValueDescription("A general EasyAPE Simulation error occurred")]
            GeneralError,
            /// <summary>
            /// Its template is filled from properties named product and channelNumber.
            /// </summary>
            [EnumValueDescription("Missing TTM Result for Simulation[$[product], $[channelNumber]]", "product", "channelNumber")]
            TtmResultMissing
        }
    }
}
