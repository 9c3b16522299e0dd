/*
 * Report type whose ID selects a message template; the constructor stores the given path in
 * Properties under "path".
 */
using System;
using DALDAREL.Core.Base.Reporting;
using System.Collections.Generic;

namespace DALDAREL.Core.Base.Services.CommandExecution
{
    [Serializable]
    public class ObjectCreationServiceReport : AbstractReportable
    {
		#region || Public Constant ...
        /// <summary>
        /// Each ID's name becomes the report ID passed to the base, and its EnumValueDescription
        /// supplies the message text with $[name] placeholders taken from Properties.
        /// </summary>
        public enum ReportID
        {
            [EnumValueDescription("Assembly path not found: $[path]", "path")]
            AssemblyPathNotFound,
            [EnumValueDescription("Assembly that has been loaded more than once has been found. AsmName: $[assembly] ", "assembly")]
            DoubeLoadedAsmFound
        }
		#endregion

		#region || C O N S T R U C T O R S ...
		public ObjectCreationServiceReport(ReportID reportId, string path, ReportType reportType, ReportLevel reportLevel) : 
			base(reportId.ToString(), new Dictionary<string, string>(), reportType, reportLevel)
        {
			Properties.Add("path", path);
        }
		#endregion
    }
}
