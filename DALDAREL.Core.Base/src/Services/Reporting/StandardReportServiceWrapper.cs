/*
 * Service-side adapter that forwards each report-service member unchanged to the
 * StandardReportServiceImp instance supplied by AbstractServiceWrapper.
 */
using System.Collections;
using DALDAREL.Core.Base.Reporting;
using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.Services.Reporting
{
	public class StandardReportServiceWrapper : AbstractServiceWrapper<StandardReportServiceImp>, IStandardReportService, IReporter
	{
		public void Report(IReportable reportable)
		{
			Imp.Report(reportable);
		}

		public ArrayList EventSinks
		{
			get { return Imp.EventSinks; }
		}

		public void RegisterReportSinks(string configTreePath)
		{
			Imp.RegisterReportSinks(configTreePath);
		}
	}
}
