/*
 * Configuration for the report service that stores its sink configurations under the "ReportSinks"
 * key of the ServiceConfig store; the constructor seeds an empty list, so ReportSinks on a new
 * instance is an empty list.
 */
using System;
using System.Collections.Generic;
using DALDAREL.Core.Base.Configuration;
using DALDAREL.Core.Base.Reporting;
using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.Services.Reporting
{
	[Serializable]
	public class StandardReportServiceConfig : ServiceConfig
	{
		const string KEY_REPORTSINKS = "ReportSinks";

		public StandardReportServiceConfig()
		{
			this[KEY_REPORTSINKS] = new List<ReportSinkConfig>();
		}

		[SpecialEditor("DALDAREL.Gui.Infragistic.UITypeEditors.TypedListValuesDialogController")]
		public List<ReportSinkConfig> ReportSinks
		{
			get { return (List<ReportSinkConfig>)this[KEY_REPORTSINKS]; }
			set { this[KEY_REPORTSINKS] = value; }
		}
	}
}
