/*
 * Client-side facade for the report service. Each member passes its name and a typed Argument to
 * ExecuteMethod or ExecuteGetProperty, addressed to the service identified by
 * StandardReportServiceWrapper's full type name.
 */
using System.Collections;
using DALDAREL.Core.Base.Reporting;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;
using DALDAREL.Core.Base.Services.Configuration;
using DALDAREL.Core.Base.Services.ObjectCreation;
using DALDAREL.Core.Base.Utilities;

namespace DALDAREL.Core.Base.Services.Reporting
{
	public class StandardReportService : AbstractServiceFacade, IStandardReportService, IReporter
	{
		public StandardReportService()
			: base(new ServiceIdentification(typeof(StandardReportServiceWrapper).FullName, null))
		{
		}

		public ArrayList EventSinks
		{
			// The cast assumes the forwarded property yields an ArrayList, as the implementation's
			// EventSinks does.
			get { return (ArrayList)ExecuteGetProperty("EventSinks"); }
		}

		public void RegisterReportSinks(string configTreePath)
		{
			ExecuteMethod("RegisterReportSinks", new Argument(typeof(string), configTreePath));
		}

		public void Report(IReportable reportable)
		{
			ExecuteMethod("Report", new Argument(typeof(IReportable), reportable));
		}
	}
}
