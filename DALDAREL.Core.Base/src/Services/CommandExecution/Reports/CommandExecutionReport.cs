/*
 * Defines the identifiers of command-execution reports. Each identifier carries a description
 * template whose $[name] placeholders name the property keys it expects. Every constructor passes
 * the enum member's name to the AbstractReportable base as the report id. Unless told otherwise,
 * reports default to Information at System level.
 */
using DALDAREL.Core.Base.Reporting;
using System.Collections.Generic;
using System;

namespace DALDAREL.Core.Base.Services.CommandExecution.Reports
{
        [Serializable]
        public class CommandExecutionReport : AbstractReportable
        {
          public enum ReportID
          {
            /// <summary>
            /// The string array lists the property keys the template fills, here "path" for the
            /// $[path] placeholder.
            /// </summary>
            [EnumValueDescription("ExecuteCommands at $[path]", new string[] { "path" })]
            ExecutingCommands,
			[EnumValueDescription("ExecuteCommand at $[path]", new string[] { "path" })]
			ExecutingCommand,
			[EnumValueDescription("No CommandConfig found at this Node", new string[] { ""})]
			NodeHasNoCommandConfig,
           };

          /// <summary>
          /// Chains with null properties to the overload that applies Information and System.
          /// </summary>
          public CommandExecutionReport(ReportID reportId)
            : this(reportId, null)
          {

          }

        public CommandExecutionReport(ReportID reportId, Dictionary<string, string> properties)
          : this(reportId, properties, ReportType.Information, ReportLevel.System)
        {
        }

        public CommandExecutionReport(ReportID reportId, Dictionary<string, string> properties, ReportType reportType,
                                    ReportLevel reportLevel)
          : base(reportId.ToString(), properties, reportType, reportLevel)
        {
        }
		
		 /// <summary>
		 /// Starts from an empty property dictionary rather than null.
		 /// </summary>
		 public CommandExecutionReport(ReportID reportId, ReportType reportType,
													ReportLevel reportLevel)
          : base(reportId.ToString(), new Dictionary<string, string>(), reportType, reportLevel)
        {
        }

		public CommandExecutionReport(ReportID reportId, string path, ReportType reportType,
													ReportLevel reportLevel)
          : base(reportId.ToString(), new Dictionary<string, string>(), reportType, reportLevel)
        {
			// Adds the path under the "path" key used by the ExecutingCommands and
			// ExecutingCommand templates. It goes into the properties member after the base
			// constructor has received the empty dictionary.
			properties.Add("path", path);
        }
        }
}
