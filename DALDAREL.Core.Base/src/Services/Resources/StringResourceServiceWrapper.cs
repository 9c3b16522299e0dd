/*
 * Service-side adapter that forwards each string resource call unchanged to the
 * StringResourceServiceImp instance held by AbstractServiceWrapper; it is the type that the
 * facade's default ServiceIdentification names.
 */
using System.Globalization;
using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.Services.Resources
{
	public class StringResourceServiceWrapper : AbstractServiceWrapper<StringResourceServiceImp>, IStringResourceService, IRessourceService
	{
		public string GetString(string resourceName)
		{
			return Imp.GetString(resourceName);
		}

		public string GetReportString(string reportId)
		{
			return Imp.GetReportString(reportId);
		}

		public string GetExceptionString(string exceptionId)
		{
			return Imp.GetExceptionString(exceptionId);
		}

		public void LoadResources(CultureInfo cultureInfo)
		{
			Imp.LoadResources(cultureInfo);
		}
	}
}
