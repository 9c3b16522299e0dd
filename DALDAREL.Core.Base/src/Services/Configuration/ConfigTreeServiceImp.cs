using System;
using System.IO;
using System.Configuration;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Configuration;
using DALDAREL.Core.Base.Utilities;

namespace DALDAREL.Core.Base.Services.Configuration
{
	/// <summary>
	/// Imp which provides a <see cref="ConfigTree"/> object which contains the complete
	/// system's configuration tree
	/// </summary>
	[ServiceType("DALDAREL.Core.Base.Services.Configuration.ConfigTreeService")]
	[ServiceImpConfig("DALDAREL.Core.Base.ServiceApi.ServiceConfig")]
	public class ConfigTreeServiceImp : AbstractServiceImp, IConfigTreeService
	{
		#region || Private Members ...
		private ConfigTree _configTree = new ConfigTree();
		#endregion

		#region || Protected Methods ( ServiceImp lifecycle) ...
        /// <summary>
        /// Is called when service is initialized
        /// </summary>
        /// <param name="config"><see cref="ServiceConfig"/> with which this service was configured</param>
		public override void OnInitialize(ServiceConfig config)
		{
			string addInDir = string.Empty;
			// Get the Add-In dir path
			try
			{
			    AppSettingsReader reader = new AppSettingsReader();
			    addInDir = (string)reader.GetValue("AddInDir", typeof(string));
			}
			catch (Exception) {}

			if (String.IsNullOrEmpty(addInDir))
				return;

            addInDir = FilePathUtility.GetCorrectPath(addInDir);

			{
				try
				{

					if (Directory.Exists(addInDir))
					{

						string[] dllFilePaths = Directory.GetFiles(addInDir, "*.dll");

                        //No DLL found ... so possibly add-in's are running on mono
                        //What we actually do instead is load the default add-in
                        if (dllFilePaths.Length == 0)
                        {
                            DefaultConfigurationLoader dcfgl = new DefaultConfigurationLoader();
                            dcfgl.LoadConfigurationTree(ref _configTree);
                        }
                        else
                        {

    						// Iterate through the directory and create add-ins
    						foreach (string dllfilepath in dllFilePaths)
    						{
    							string fullPath = Path.GetFullPath(dllfilepath);
    							Assembly assembly = Assembly.LoadFrom(fullPath);
    							Type[]types = assembly.GetTypes();

    							foreach (Type type in types)
    							{
    								Type myinterface = type.GetInterface("IConfigurationLoader");
    								if (myinterface == typeof(IConfigurationLoader))
    								{
    									IConfigurationLoader instance = assembly.CreateInstance(type.FullName) as IConfigurationLoader;
    									if (instance == null)
    									{
    										continue;
    									}
    									instance.LoadConfigurationTree(ref _configTree);
    								}
    							}
    						}

                        }
					}
				}
				catch (Exception e)
				{
                    throw new InitializingException(InitializingException.ExceptionType.InitializingError, e);
				}
			}

		}
		#endregion

		#region || IConfigurationService Members ...
		/// <summary>
        /// Gets the configuration tree
        /// </summary>
        public ConfigTree Tree
        {
			get { return _configTree; }
		}
		#endregion
    }
}
