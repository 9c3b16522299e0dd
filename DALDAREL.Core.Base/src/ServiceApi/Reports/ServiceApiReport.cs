/*
 * Report type for service registration messages whose id is the name of a ReportID value, turned
 * by AbstractReportable into a key such as report:ServiceApiReport:RegisterService.
 */
using System;
using System.Collections.Generic;
using DALDAREL.Core.Base.Reporting;

namespace DALDAREL.Core.Base.ServiceApi.Reports {
    [Serializable]
    public class ServiceApiReport : AbstractReportable {
        public enum ReportID {
            [EnumValueDescription("Register Initial Services ...")]
            RegisterInitialServices,
            /// <summary>
            /// The $[service] placeholder expects a "service" entry in the properties, so this
            /// value needs the constructor that takes a dictionary.
            /// </summary>
            [EnumValueDescription("Register service: $[service]", "service")]
            RegisterService
        }

        public ServiceApiReport(ReportID reportId, Dictionary<string, string> properties,
                                DALDAREL.Core.Base.Reporting.ReportType reportType,
                                DALDAREL.Core.Base.Reporting.ReportLevel reportLevel) : base(reportId.ToString(), properties, reportType, reportLevel) {
        }

        /// <summary>
        /// For ids without placeholders; it supplies an empty property dictionary.
        /// </summary>
        public ServiceApiReport(ReportID reportId, DALDAREL.Core.Base.Reporting.ReportType reportType,
                                DALDAREL.Core.Base.Reporting.ReportLevel reportLevel)
            : base(reportId.ToString(), new Dictionary<string, string> {}, reportType, reportLevel) {
        }
    }
}
