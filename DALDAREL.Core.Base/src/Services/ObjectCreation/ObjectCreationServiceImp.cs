using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using DALDAREL.Core.Base.Configuration;
using DALDAREL.Core.Base.Reporting;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.CommandExecution;
using DALDAREL.Core.Base.Utilities;
using DALDAREL.Core.Base.Services.Configuration;

namespace DALDAREL.Core.Base.Services.ObjectCreation
{
	[ServiceType("DALDAREL.Core.Base.Services.ObjectCreation.ObjectCreationService")]
	[ServiceImpConfig("DALDAREL.Core.Base.ServiceApi.ServiceConfig")]
	public class ObjectCreationServiceImp : AbstractServiceImp, IObjectCreationService
	{
		/// <summary>
		/// Keyed by manifest module file name, such as "Foo.dll", so only one assembly per file
		/// name is kept.
		/// </summary>
		readonly Dictionary<string, Assembly> _runtimeLibraries = new Dictionary<string, Assembly>();
		/// <summary>
		/// Caches which assembly created a class name so later calls skip the scan.
		/// </summary>
		readonly Dictionary<string, Assembly> _classToAssemblies = new Dictionary<string, Assembly>();
		/// <summary>
		/// Keys are upper-case file names from the "ExcludedFiles" setting, separated by
		/// semicolons; only the keys are used.
		/// </summary>
		readonly Dictionary<string, bool> _excludedFiles = new Dictionary<string, bool>();

		readonly object _runtimeLibraryLock = new object();
		public override void OnInitialize(ServiceConfig config)
		{
			try
			{
				//Platormabhängige Dateien
				var appsetting = new AppSettingsReader();
				var originalExcludedFiles = "";
				try
				{
					// A missing setting leaves the list empty.
					originalExcludedFiles = (string)appsetting.GetValue("ExcludedFiles", typeof(string));
				}
				catch (Exception )
				{
				}
				var excludedFiles = originalExcludedFiles.Split(';');
				foreach (var exclude in excludedFiles)
				{
					string cleanExclude = exclude.Trim().ToUpperInvariant();
					if (string.IsNullOrEmpty(cleanExclude))
					{
						continue;
					}
					if (!_excludedFiles.ContainsKey(cleanExclude))
						_excludedFiles.Add(cleanExclude, false);
				}

				//Register all already loaded assemblies
				RegisterLoadedAssemblies();

				LoadAssembliesFromDllPool();

				// Subscribed last, so assemblies loaded later are registered too; this handler
				// overwrites an entry with the same name.
				AppDomain.CurrentDomain.AssemblyLoad += CurrentDomain_AssemblyLoad;
			}
			catch (Exception e)
			{
				throw new InitializingException(InitializingException.ExceptionType.InitializingError, e);
			}
		}

		void LoadAssembliesFromDllPool()
		{
			//Platormabhängige Dateien
			var appsetting = new AppSettingsReader();
			string dllPool = null;
			try
			{
				dllPool = (string)appsetting.GetValue("DllPool", typeof(string));
			}
			catch (Exception)
			{
			}
			// A missing setting reaches GetCorrectPath as null; if the folder does not exist this
			// is reported, not thrown.
			dllPool = FilePathUtility.GetCorrectPath(dllPool);
			if (Directory.Exists(dllPool))
			{
				var fileList = Directory.GetFiles(dllPool, "*.dll");
				foreach (var file in fileList)
				{
					LoadAssembly(file);
				}
			}
			else
			{
				//Der Pfad des in der app.config eingetragenen Ordners konnten nicht gefunden werden.
				var assemblyPathNotFoundReport = new ObjectCreationServiceReport(ObjectCreationServiceReport.ReportID.AssemblyPathNotFound, dllPool, ReportType.Error, ReportLevel.User);
				ReportUtility.Report(assemblyPathNotFoundReport);
			}
		}

		void RegisterLoadedAssemblies()
		{
			var assemblies = AppDomain.CurrentDomain.GetAssemblies();
			foreach (var assembly in assemblies)
			{
				if (assembly.FullName.Contains(@"Microsoft.VisualStudio"))
				{
					//Do not load anything from Microsoft.VisualStudio. VSTEmmplateManager probelmes
					continue;
				}
				RegisterAssembly(assembly);
			}
		}

		void RegisterAssembly(Assembly assembly)
		{
			lock (_runtimeLibraryLock)
			{
				// First registration wins here, unlike the AssemblyLoad handler.
				if (!_runtimeLibraries.ContainsKey(assembly.ManifestModule.Name))
				{
					_runtimeLibraries[assembly.ManifestModule.Name] = assembly;
				}
			}
		}

		void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
		{
			lock(_runtimeLibraryLock)
			{
				var assembly = args.LoadedAssembly;
				_runtimeLibraries[assembly.ManifestModule.Name] = assembly;
			}
		}

		public void LoadAssembly(string assemblyName)
		{
			// The name is compared by file name only, so a second DLL with the same name in
			// another folder is skipped.
			assemblyName = Path.GetFullPath(assemblyName);

			// As soon as more than one dll with the same name is loaded ALL created instances of classes and enumerations in this dll are invalid
			// therefore only the full path of the first loaded dll is saved
			// Windows file systems are NOT case sensitive. We use an ignore case string comparison here
			var dllName = Path.GetFileName(assemblyName);
			if (_excludedFiles.ContainsKey(dllName.ToUpperInvariant()))
				return;
			// This check runs outside the lock.
			if (_runtimeLibraries.ContainsKey(dllName))
				return;

			if (File.Exists(assemblyName))
			{
                // LoadFrom also raises AssemblyLoad, which registers the assembly a second time
                // under the lock.
                var assembly = Assembly.LoadFrom(assemblyName);
                RegisterAssembly(assembly);
			}
			else
			{
				throw new ObjectCreationException(ObjectCreationException.ExceptionType.AssemblyNotFound, new Dictionary<string, string> { { "assemblyName", assemblyName } });
			}
		}

		public Assembly GetAssembly(string assemblyName)
		{
			LoadAssembly(assemblyName);
			var dllName = Path.GetFileName(assemblyName);
			// Null when the file was excluded.
			return _runtimeLibraries.ContainsKey(dllName) ? _runtimeLibraries[dllName] : null;
		}

		public object CreateObject(string className, object[] args)
		{
			object o = null;

			// The cache is read outside the lock. The assembly search order follows dictionary
			// order, so with duplicate class names the first match wins.
			if (_classToAssemblies.ContainsKey(className))
			{
				// Matches public and non-public constructors to args; a class that is not found
				// gives null and ends in ObjectNotCreated.
				o = _classToAssemblies[className].CreateInstance(className, false, BindingFlags.CreateInstance, null, args, null, null);
			}
			else
			{
				lock (_runtimeLibraryLock)
				{
					foreach (var assembly in GetRuntimeLibraries())
					{
						o = assembly.CreateInstance(className, false, BindingFlags.CreateInstance, null, args, null, null);
						if (o != null)
						{
							_classToAssemblies[className] = assembly;
							break;
						}
					}
				}
			}

			if (o == null)
			{
				var properties = new Dictionary<string, string>() { { "className", className } };

				throw new ObjectCreationException(ObjectCreationException.ExceptionType.ObjectNotCreated, properties);
			}

			return o;
		}

		public object CreateObject(string className)
		{
			object o = null;

			if (_classToAssemblies.ContainsKey(className))
			{
				// Needs a public parameterless constructor; a class that is not found gives null.
				o = _classToAssemblies[className].CreateInstance(className);
			}
			else
			{
				lock (_runtimeLibraryLock)
				{
					foreach (var assembly in GetRuntimeLibraries())
					{
						o = assembly.CreateInstance(className);
						if (o != null)
						{
							_classToAssemblies[className] = assembly;
							break;
						}
					}
				}
			}

			if (o == null)
			{
				var properties = new Dictionary<string, string>() { { "className", className } };

				throw new ObjectCreationException(ObjectCreationException.ExceptionType.ObjectNotCreated, properties);
			}

			return o;
		}

		public Type GetTypeOf(string className)
		{
			Type t = null;

			// Reads a copy of the dictionary taken under the lock and returns the first assembly
			// that defines the name.
			foreach (var assembly in GetRuntimeLibraries())
			{
				t = assembly.GetType(className);
				if (t != null)
					break;
			}

			if (t == null)
			{
				var properties = new Dictionary<string, string>() { { "className", className } };

				throw new ObjectCreationException(ObjectCreationException.ExceptionType.TypeNotFound, properties);
			}

			return t;
		}

		/// <summary>
		/// Throws TypeNotFound first when the base class name cannot be resolved.
		/// </summary>
		public List<Type> GetTypesOf(string className, bool includeRequestedType)
		{
			var type = GetTypeOf(className);
			var typeList = new List<Type>();
			foreach (var assembly in GetRuntimeLibraries())
				GetSystemTypes(assembly, type, includeRequestedType, typeList);

			return typeList;
		}

		/// <summary>
		/// A copy of the registered assemblies taken under the lock, so an assembly that loads
		/// while the caller enumerates cannot change the enumeration.
		/// </summary>
		private List<Assembly> GetRuntimeLibraries()
		{
			lock (_runtimeLibraryLock)
			{
				return new List<Assembly>(_runtimeLibraries.Values);
			}
		}

		void GetSystemTypes(Assembly assembly, Type requestedType, bool includeRequestedType, List<Type> typeList)
		{
			// Types of an assembly that cannot be loaded are skipped; the loadable ones are
			// still checked.
			Type[] types;
			try
			{
				types = assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				types = e.Types;
			}
			foreach (var t in types)
			{
				if (t != null && !t.IsAbstract && !t.IsInterface)
				{
					// Interfaces match by full name and subclasses in every case; the requested class
					// itself matches only with includeRequestedType.
					if ((includeRequestedType && t == requestedType) || t.IsSubclassOf(requestedType) || t.GetInterface(requestedType.FullName) != null)
					{
						typeList.Add(t);
					}
				}
			}
		}
	}
}
