using System.Collections.Generic;

namespace DALDAREL.Core.Base.Reporting
{
    /// <summary>
    /// Severity of a report.
    /// </summary>
    public enum ReportType
    {
        Information,
        Warning,
        Error,
    };

    /// <summary>
    /// Audience of a report: end user or system.
    /// </summary>
    public enum ReportLevel
    {
        User,
        System,
    };

    /// <summary>
    /// Interface specifying the behavior for a reportable object.
    /// </summary>
    public interface IReportable
    {
        /// <summary>
        /// Reported Level
        /// </summary>
        ReportType ReportType { get; }
        ReportLevel ReportLevel { get; }

        string GetReportText();

        /// <summary>
        /// Named values for the report text.
        /// </summary>
        Dictionary<string, string> Properties { get; }

        /// <summary>
        /// Id of the Report
        /// </summary>
        string ReportId { get; }
    }
}
