/*
 * Keeps a list of report sinks and passes each report to all of them. Sinks are created by class
 * name through the object creation service and initialized with their ReportSinkConfig. At
 * initialization the sinks come from the config node /StandardServices/StandardReportService;
 * RegisterReportSinks adds more from the child nodes of any given path. A FrameworkException
 * during registration is reported rather than thrown, so one failing sink config does not stop the
 * others.
 */
using System.Collections;
using DALDAREL.Core.Base.Reporting;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.Configuration;
using DALDAREL.Core.Base.Services.ObjectCreation;
using DALDAREL.Core.Base.Utilities;

namespace DALDAREL.Core.Base.Services.Reporting
{
	[ServiceType("DALDAREL.Core.Base.Services.Reporting.StandardReportService")]
	[ServiceImpConfig("DALDAREL.Core.Base.ServiceApi.ServiceConfig")]
	public class StandardReportServiceImp : AbstractServiceImp, IStandardReportService, IReporter
	{
		readonly ArrayList _eventSinks = new ArrayList();

		readonly ObjectCreationService _objCreationService = new ObjectCreationService();
		public override void OnInitialize(ServiceConfig config)
		{
			try
			{
				var configTreeService = new ConfigTreeService();

				var node = configTreeService.Tree.GetNode("/StandardServices/StandardReportService", false);
				// A missing node or a config of another type leaves the service with no sinks, and
				// no error is raised.
				var reportConfig = node?.Config as StandardReportServiceConfig;
				if (reportConfig == null)
					return;

				foreach (var sinkConfig in reportConfig.ReportSinks)
				{
					RegisterReportSink(sinkConfig);
				}
			}
			catch (FrameworkException frameworkException)
			{
				ReportUtility.Report(frameworkException);
			}
		}

		#region IReporter Members

		public ArrayList EventSinks
		{
			get { return _eventSinks; }
		}

		public void RegisterReportSinks(string configTreePath)
		{
			try
			{
				var configTreeService = new ConfigTreeService();
				var node = configTreeService.Tree.GetNode(configTreePath);

				// Children are visited in SortedChildNodes order, which becomes the order in which
				// their sinks receive reports.
				foreach (DALDAREL.Core.Base.Configuration.ConfigTreeNode childNode in node.SortedChildNodes)
				{
					var childNodeConfig = childNode.Config as ReportSinkConfig;
					if (childNodeConfig == null)
						continue;
					RegisterReportSink(childNodeConfig);
				}
			}
			catch (FrameworkException frameworkException)
			{
				ReportUtility.Report(frameworkException);
			}
		}
		void RegisterReportSink(ReportSinkConfig reportSinkConfig)
		{
			try
			{
				IReportSink eventSink;
				// A created object that does not implement IReportSink is dropped without a
				// report; a creation failure raised as a FrameworkException is reported below.
				if ((eventSink = _objCreationService.CreateObject(reportSinkConfig.ReportSinkClass) as IReportSink) != null)
				{
					// Initialize runs before the sink is added, so a sink whose Initialize throws
					// a FrameworkException is never registered.
					eventSink.Initialize(reportSinkConfig);
					EventSinks.Add(eventSink);
				}
			}
			catch (FrameworkException frameworkException)
			{
				ReportUtility.Report(frameworkException);
			}
		}

		public void Report(IReportable reportable)
		{
            // Sinks are called in registration order; an exception from one sink propagates and
            // skips the sinks after it.
            foreach (IReportSink es in _eventSinks)
                es.Report(reportable);
		}

		#endregion
	}
}
