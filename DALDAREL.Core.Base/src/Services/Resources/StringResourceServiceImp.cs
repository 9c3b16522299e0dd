/*
 * Serves localized text from three ResourceContainer<string> instances, one each for general
 * strings, exception messages and report messages, all read from one directory. OnInitialize takes
 * that directory from the StringResourceServiceConfig at /StandardServices/StringResourceService
 * when one exists, and otherwise from a default relative path. It then loads all three containers
 * for the current thread's culture, and LoadResources can reload them for another culture. A
 * lookup returns the stored text or a marker containing the requested id. Exception lookups first
 * try the description attribute of a matching ExceptionType enum value, found by reflection.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using DALDAREL.Core.Base.Configuration;
using DALDAREL.Core.Base.Environment;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;
using DALDAREL.Core.Base.Services.Configuration;
using DALDAREL.Core.Base.Services.ObjectCreation;
using DALDAREL.Core.Base.Utilities;
using log4net;


namespace DALDAREL.Core.Base.Services.Resources
{
	/// <summary>
	/// Config node type carrying the resource directory; a new instance defaults to the same
	/// relative path as DEFAULT_RESOURCE_PATH.
	/// </summary>
	[Serializable]
	public class StringResourceServiceConfig : ServiceConfig
	{
		const string KEY_DIREKTORY = "Directory";

		public StringResourceServiceConfig()
		{
			this[KEY_DIREKTORY] = @"..\Resources";
		}

		public string Directory
		{
			get { return (string)this[KEY_DIREKTORY]; }
			set { this[KEY_DIREKTORY] = value; }
		}
	}

	[ServiceType("DALDAREL.Core.Base.Services.Resources.StringResourceService")]
	[ServiceImpConfig("DALDAREL.Core.Base.ServiceApi.ServiceConfig")]
	public class StringResourceServiceImp : AbstractServiceImp, IStringResourceService, IRessourceService
	{
		// Supposed to be this class name !!!
		static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		const string DEFAULT_RESOURCE_PATH = @"..\Resources";
		const string RESOURCE_NOT_FOUND = @"***Resource not found***";
		const string EXCEPTION_NOT_FOUND = @"***Exception not found***";
		const string REPORT_NOT_FOUND = @"***Report not found***";
		const string STRING_RESOURCE_PREFIX = "StringResources";
		const string EXCEPTION_RESOURCE_PREFIX = "ExceptionResources";
		const string REPORT_RESOURCE_PREFIX = "ReportResources";

		ResourceContainer<string> _stringResources;
		ResourceContainer<string> _exceptionResources;
		ResourceContainer<string> _reportResources;
		private string _resourcePath;

		/// <summary>
		/// With no configured directory, the default path is resolved through GetCorrectPath on
		/// every read.
		/// </summary>
		public string ResourcePath
		{
			get
			{
				if (_resourcePath == null)
					return FilePathUtility.GetCorrectPath(DEFAULT_RESOURCE_PATH);
				return _resourcePath;
			}
		}

		#region IResourceService Members

		/// <summary>
		/// Replaces all three containers; a missing directory leaves them empty, so string and
		/// report lookups return their not-found markers.
		/// </summary>
		public void LoadResources(CultureInfo cultureInfo)
		{
			_stringResources = new ResourceContainer<string>(cultureInfo, STRING_RESOURCE_PREFIX, ResourcePath);
			_stringResources.Load();

			_exceptionResources = new ResourceContainer<string>(cultureInfo, EXCEPTION_RESOURCE_PREFIX, ResourcePath);
			_exceptionResources.Load();

			_reportResources = new ResourceContainer<string>(cultureInfo, REPORT_RESOURCE_PREFIX, ResourcePath);
			_reportResources.Load();
		}

		#endregion

		#region IService Members

		// Override for specific initializing
		public override void OnInitialize(ServiceConfig config)
		{
			base.OnInitialize(config);
			try
			{
				var ctService = new ConfigTreeService();

				ConfigTreeNode node = ctService.Tree.GetNode("/StandardServices/StringResourceService", false);
				if (node != null && node.Config is StringResourceServiceConfig)
				{
					// The configured directory is used only when the node exists and holds a
					// StringResourceServiceConfig; otherwise ResourcePath falls back to the
					// default.
					_resourcePath = FilePathUtility.GetCorrectPath(((StringResourceServiceConfig)node.Config).Directory);
				}

				// Lookups need this step or LoadResources to have run, because the container
				// fields start out null.
				CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;

				LoadResources(cultureInfo);
			}
			catch (Exception e)
			{
				// Any failure here is wrapped as an InitializingException.
				throw new InitializingException(InitializingException.ExceptionType.InitializingError, e);
			}
		}

		public string GetString(string resourceId)
		{
			if (_stringResources.Contains(resourceId))
			{
				string s = _stringResources.Get(resourceId);
				if (s != null)
				{
					return s;
				}
			}
			// Example: GetString("Title") with no entry returns "***Resource not found***
			// ('Title')"; a stored null value also yields this marker.
			return RESOURCE_NOT_FOUND + "   ('" + resourceId + "')";
		}

		public string GetExceptionString(string exceptionId)
		{
			if (_exceptionResources.Contains(exceptionId))
			{
				string s = _exceptionResources.Get(exceptionId);
				if (s != null)
				{
					return s;
				}
			}

			// fallback to reflection
			string reflectedExceptionString;
			// Reached only when the resource files have no entry; a found description is logged as
			// a warning before it is returned.
			bool canBeReflected = TryReflectExceptionString(exceptionId, out reflectedExceptionString);
			if (canBeReflected)
			{
				try
				{
					Log.Warn("No resource found for exceptionId '" + exceptionId + "'. Reflected exception string: " + reflectedExceptionString);
				}
				catch (Exception e)
				{
					// A logging failure is reported as an EnvironmentException and does not
					// prevent a string from being returned.
					ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, e));
				}

				return reflectedExceptionString;
			}

			try
			{
				Log.Warn("No resource found for exceptionId '" + exceptionId + "'. Reflecting exception string also did not yield a result.");
			}
			catch (Exception e)
			{
				ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, e));
			}

			return EXCEPTION_NOT_FOUND + "   ('" + exceptionId + "')";
		}

		/// <summary>
		/// Report lookups have no reflection fallback, unlike exception lookups.
		/// </summary>
		public string GetReportString(string reportId)
		{
			if (_reportResources.Contains(reportId))
			{
				string s = _reportResources.Get(reportId);
				if (s != null)
				{
					return s;
				}
			}
			return REPORT_NOT_FOUND + "   ('" + reportId + "')";
		}

		public static bool TryReflectExceptionString(String exceptionId, out String exceptionString)
		{

			exceptionString = String.Empty;
			try
			{
				// exceptionId is split as ClassName:EnumMember;
				// "ObjectCreationException:TypeNotFound" looks for an enum whose full name ends
				// with ObjectCreationException+ExceptionType, the reflection name of a nested
				// enum. An id without a colon throws on the index and returns false.
				var exceptionIdParts = exceptionId.Split(':');
				var enumTypeName = exceptionIdParts[0] + "+ExceptionType";
				var enumValueName = exceptionIdParts[1];

				// Only assemblies whose full name starts with SC, DALDAREL or _Test are searched;
				// if GetTypes fails in any of them, the whole lookup returns false.
				var types = AppDomain.CurrentDomain.GetAssemblies()
					.Where(assembly => assembly.FullName.StartsWith("SC") || assembly.FullName.StartsWith("DALDAREL") || assembly.FullName.StartsWith("_Test"))
					.SelectMany(assembly => assembly.GetTypes(), (assembly, type) => new { assembly, type })
					.Where(e => e.type.IsEnum && e.type.FullName.EndsWith(enumTypeName))
					.Select(e => e.type);
				// Single requires exactly one matching enum; zero or several matches throw, and
				// the method returns false.
				var exceptionType = types.Single();
				var enumValue = exceptionType.GetMember(enumValueName).Single();
				var descriptionAttribute = (EnumValueDescription)enumValue.GetCustomAttributes(typeof(EnumValueDescription), false).Single();
				// The attribute's Description text is returned as stored, so placeholders such as
				// $[className] stay unfilled.
				exceptionString = descriptionAttribute.Description;
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}
		#endregion

	}
}
