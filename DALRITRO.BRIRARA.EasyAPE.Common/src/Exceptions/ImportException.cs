/*
 * Serializable framework exception for import errors, identified by an ExceptionType member whose
 * name is passed to the base along with optional properties and an inner exception. Unlike
 * CalculationException, it keeps no typed copy of the member, so only the string reaches the base.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DALDAREL.Core.Base;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Exceptions {
    [Serializable]
    public class ImportException : FrameworkException {
        public ImportException(SerializationInfo info, StreamingContext context) : base(info, context) {

        }

        /// <summary>
        /// Shorter overloads chain to the full constructor and fill omitted arguments with null.
        /// </summary>
        public ImportException(ExceptionType exceptionType) : this(exceptionType, null, null) { }
        public ImportException(ExceptionType exceptionType, Dictionary<string, string> properties) : this(exceptionType, properties, null) { }
        public ImportException(ExceptionType exceptionType, Exception innerException) : this(exceptionType, null, innerException) { }
        public ImportException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException) : base(exceptionType.ToString(), properties, innerException) {

        }

        public enum ExceptionType {
            [EnumValueDescription("A general EasyAPE Import error occurred")]
            GeneralError,

            [EnumValueDescription("Scenario [$[scenario]] could not be found.", "scenario")]
            ScenarioNotFound,

            /// <summary>
            /// Its template expects the properties fromMonitor and fromDrive.
            /// </summary>
            [EnumValueDescription("Zth Data with monitor_node [$[fromMonitor]] and drv_node [$[fromDrive]] could not be found.", "fromMonitor", "fromDrive")]
            TargetZthNotFound,
            [EnumValueDescription("Set of ZTH curve data at monitor_node [$[MonitoringChannel]]/drv_node [$[DrvNode]] was empty", "MonitoringChannel", "DrvNode")]
            ZthCurveIsEmpty
        }
    }
}
