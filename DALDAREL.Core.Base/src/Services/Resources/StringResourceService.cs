/*
 * Facade for the string resource service. Each method passes its name and a typed Argument to
 * ExecuteMethod, addressed by default to StringResourceServiceWrapper's full type name, and casts
 * the result back to string.
 */
using System.Globalization;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;

namespace DALDAREL.Core.Base.Services.Resources
{
	public class StringResourceService : AbstractServiceFacade, IStringResourceService, IRessourceService
	{
		public StringResourceService()
			: base(new ServiceIdentification(typeof(StringResourceServiceWrapper).FullName, null))
		{
		}

		/// <summary>
		/// Uses the given identification instead of the default one that names the wrapper.
		/// </summary>
		public StringResourceService(ServiceIdentification serviceId)
			: base(serviceId)
		{
		}

		public string GetString(string resourceName)
		{
			return (string)ExecuteMethod("GetString", new Argument(typeof(string), resourceName));
		}

		public string GetReportString(string repordId)
		{
			return (string)ExecuteMethod("GetReportString", new Argument(typeof(string), repordId));
		}

		public string GetExceptionString(string exceptionId)
		{
			return (string)ExecuteMethod("GetExceptionString", new Argument(typeof(string), exceptionId));
		}

		public void LoadResources(CultureInfo cultureInfo)
		{
			ExecuteMethod("LoadResources", new Argument(typeof(CultureInfo), cultureInfo));
		}
	}
}
