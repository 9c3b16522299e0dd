using System;
using DALDAREL.Core.Base.Reporting;
using System.Collections.Generic;

namespace DALDAREL.Core.Base.Services.CommandExecution
{
    /// <summary>
    /// The standard set of reports provided by the ReportingService
    /// </summary>
    [Serializable]
    public class StandardReportServiceReport : AbstractReportable
    {
		#region || Public Constants ...
		/// <summary>
		/// <see cref="AbstractReportable.ReportId"/>
		/// </summary>
        public enum ReportID
        {
			/// <summary>
			/// No command could be executed because command class or command method were missing.
			/// </summary>
            [EnumValueDescription("Command arguments are missing.")]
            MissingCommandArgs,
        }
		#endregion

		#region || Constructor ...
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="reportId"><see cref="AbstractReportable.ReportId"/></param>
		/// <param name="reportType"><see cref="AbstractReportable.ReportType"/></param>
		/// <param name="reportLevel"><see cref="AbstractReportable.ReportLevel"/></param>
        public StandardReportServiceReport(ReportID reportId, ReportType reportType, ReportLevel reportLevel) : 
			base(reportId.ToString(), new Dictionary<string, string>(), reportType, reportLevel)
        {}
		#endregion
    }
}
