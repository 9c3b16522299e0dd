/*
 * Describes the authentication service to the framework by naming its wrapper, facade and
 * implementation types, and supplies a default value for one configuration key.
 */
using System;
using DALDAREL.Core.Base.ServiceApi;

namespace DALRITRO.Services.Authentication
{
	[Serializable]
	public class AuthenticationServiceConfig : ServiceConfig
    {
        // Declare the configuration settings, which should appear within the parameter list, as constants here.
		private const string KEY_ADDED_STRING = "Added_String";

		public AuthenticationServiceConfig() 
		{
			ServiceClass = typeof(AuthenticationServiceWrapper).FullName;
			ServiceName = typeof(AuthenticationService).FullName;
			ImplementationClass = typeof(AuthenticationServiceImp).FullName;
		}

		protected override object GetDefaultValue(string key)
		{
			switch(key)
			{
				case KEY_ADDED_STRING: return "... from service 1";

				// Keys other than Added_String get the base class's default.
				default: return base.GetDefaultValue(key);
			}
		}
    }
}
