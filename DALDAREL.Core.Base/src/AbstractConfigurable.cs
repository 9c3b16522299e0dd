namespace DALDAREL.Core.Base
{
	/// <summary>
	/// This class allows to initialize an instance with a generic config object.
	/// The config is accessible via the Config property in all inherited classes.
	/// </summary>
	/// <typeparam name="DT"></typeparam>
	public abstract class AbstractConfigurable<DT> : AbstractInitable, IConfigurable<DT>
	{
		private DT _config;

        public virtual void OnInitialize(DT config)
        {
        }

        /// <summary>
        /// Initializes the isntance with registered config.
        /// This method is called by the ServiceManager if no configuration location is specified for the service.
        /// </summary>
		public override void OnInitialize()
		{
			// Without a config passed through Initialize(DT), _config is still empty here, so a
			// parameterless Initialize always ends in NeedsConfiguration for reference configs.
			if (_config == null)
                throw new InitializingException(InitializingException.ExceptionType.NeedsConfiguration);
		}

		protected override void OnUninitialized()
		{
			// Clearing the config before the base call means Config cannot hand out the old value
			// once IsInitialized turns false.
			_config = default(DT);
			base.OnUninitialized();
		}

		/// <summary>
		/// Initializes the isntance with given config.
		/// This method is called by the ServiceManager if a specific configuration location is specified for the service.
		/// </summary>
		/// <param name="config"></param>
		public void Initialize(DT config)
		{
			// OnInitializing runs before the null check, so Initializing listeners are notified
			// even when the config is then rejected; the instance stays uninitialized.
			OnInitializing();
			if (config == null)
				throw new InitializingException(InitializingException.ExceptionType.NeedsConfiguration);
			_config = config;
		    OnInitialize(_config);
			OnInitialized();
		}

		/// <summary>
		/// The config of the config type.
		/// </summary>
		public DT Config
		{
			get
			{
				// The config is readable only between a successful Initialize and UnInitialize.
				if (!IsInitialized)
					throw new InitializingException(InitializingException.ExceptionType.NotInitialized);
				return _config;
			}
		}
	}
}
