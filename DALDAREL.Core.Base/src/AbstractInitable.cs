using System;

namespace DALDAREL.Core.Base
{
	public abstract class AbstractInitable : MarshalByRefObject, IInitable
	{
		private bool _isInitialized;

		/// <summary>
		/// Event triggered when the initializing process has been started.
		/// </summary>
		/// <remarks>Never forget to call this method at the beginning of the OnInitializing() method.</remarks>
		protected virtual void OnInitializing()
		{
			// A second Initialize without UnInitialize in between is rejected here, before any
			// listener is notified.
			if (IsInitialized)
				throw new InitializingException(InitializingException.ExceptionType.AlreadyInitialized);
			if (Initializing != null)
				Initializing(this, new EventArgs());
		}

		/// <summary>
		/// This event occurs, when the initializing process has been finished successfully.
		/// </summary>
		protected virtual void OnInitialized()
		{
			// The flag is set before the Initialized handlers run, so they already see
			// IsInitialized as true.
			_isInitialized = true;
			if (Initialized != null)
				Initialized(this, new EventArgs());
		}

		/// <summary>
		/// This method will be called before the uninitializing process is in place.
		/// </summary>
		protected virtual void OnUninitializing()
		{
			if (UnInitializing != null)
				UnInitializing(this, new EventArgs());
		}

		/// <summary>
		/// This method will be called after the instance has been uninitialized.
		/// </summary>
		/// <remarks>Never forget to call this method at the end of the OnUninitialized() method.</remarks>
		protected virtual void OnUninitialized()
		{
			// The flag is cleared before the UnInitialized handlers run, so they see the instance
			// as uninitialized.
			_isInitialized = false;
			if (UnInitialized != null)
				UnInitialized(this, new EventArgs());
		}

		/// <summary>
		/// Implement this method to do the concrete initializing stuff.
		/// </summary>
		public virtual void OnInitialize()
		{
		}

		/// <summary>
		/// Implement this method to do the concrete uninitializing stuff.
		/// </summary>
		public virtual void OnUninitialize()
		{
		}
		#region IInitable Members

		public event EventHandler Initialized;
		public event EventHandler Initializing;
		public event EventHandler UnInitialized;
		public event EventHandler UnInitializing;

		/// <summary>
		/// The order is fixed: guard and notify, do the work, then mark as initialized. If
		/// OnInitialize throws, the flag stays false and Initialize may be called again.
		/// </summary>
		public void Initialize()
		{
			OnInitializing();
			OnInitialize();
			OnInitialized();
		}

		/// <summary>
		/// Nothing checks that the instance is initialized, so UnInitialize on a fresh instance
		/// still raises both events.
		/// </summary>
		public void UnInitialize()
		{
			OnUninitializing();
			OnUninitialize();
			OnUninitialized();
		}

		public bool IsInitialized
		{
			get { return _isInitialized; }
		}

		#endregion
	}
}
