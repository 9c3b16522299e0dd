using System;
using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Core.Base.Services.CommandExecution
{
	/// <summary>
	/// A <see cref="DALDAREL.Core.Base.Configuration.AbstractConfig"/> object for the  <see cref="CommandExecutionService"/>
	/// It is used to define a command and is stored in config tree objects and provided
	/// via the ConfigTreeAPI
	/// </summary>
	[Serializable]
	public class CommandConfig : AbstractConfig
	{
		#region || Constants ...
		/// <summary>
		/// Key for the command's class name in the config indexer. StandardCommandExecutor passes
		/// this name to the object creation service.
		/// </summary>
		private const string KEY_COMMAND_CLASS = "CommandClass";
		#endregion

        #region | - Constants - |
        private const string KEY_COMMAND_METHOD = "CommandMethod";
        #endregion

        #region || Constructors ...
        /// <summary>
		/// Constructor
		/// </summary>
		public CommandConfig() 
		{
            // Both keys start as empty strings rather than null. The executor treats empty like
            // missing: it reports MissingCommandArgs and invokes nothing.
            this[KEY_COMMAND_CLASS] = "";
            this[KEY_COMMAND_METHOD] = "";
		}
		#endregion

		#region || Public Properties ...
		/// <summary>
		/// Gets/Sets the command class
		/// </summary>
		public string CommandClass
        {
            // The cast throws InvalidCastException if a non-string value was stored under this
            // key.
            get { return (string)this[KEY_COMMAND_CLASS]; }
            set { this[KEY_COMMAND_CLASS] = value; }
        }

        /// <summary>
        /// Gets/Sets the command method
        /// </summary>
        public string CommandMethod
        {
            get { return (string)this[KEY_COMMAND_METHOD]; }
            set { this[KEY_COMMAND_METHOD] = value; }
        }
    }
    #endregion
}
