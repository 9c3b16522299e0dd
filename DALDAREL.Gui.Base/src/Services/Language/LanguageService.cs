/*
 * Switches the UI language. The stub forwards SetLanguage by method name to LanguageServiceImp,
 * which stores the culture, reloads the string resources for it and then raises LanguageChanged.
 * Event subscriptions added on the stub bypass ExecuteMethod and go straight to the imp's event
 * through the wrapper. CurrentCultureInfo reads back the stored culture.
 */
using System.Globalization;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;
using DALDAREL.Core.Base.Services.Resources;

namespace DALDAREL.Gui.Base.Services.Language
{
	/// <summary>
	/// Client stub of the language service.
	/// </summary>
	public class LanguageService : AbstractServiceFacade, ILanguageService
	{
		public LanguageService() : base(new ServiceIdentification(typeof(LanguageServiceWrapper).FullName, null))
		{
		}

		public event LanguageChangedHandler LanguageChanged {
			// The handler is attached to the wrapper's event, which passes it on to the imp's
			// event.
			add { ((LanguageServiceWrapper)GetWrapper()).LanguageChanged += value; }
			remove { ((LanguageServiceWrapper)GetWrapper()).LanguageChanged -= value; }
		}

		public void SetLanguage(CultureInfo cultureInfo)
		{
			ExecuteMethod("SetLanguage", new Argument(typeof(CultureInfo), cultureInfo));
		}

		public CultureInfo CurrentCultureInfo {
			get { return (CultureInfo)ExecuteGetProperty("CurrentCultureInfo"); }
		}
	}

	public class LanguageServiceWrapper : AbstractServiceWrapper<LanguageServiceImp>, ILanguageService
	{
		public event LanguageChangedHandler LanguageChanged {
			add { Imp.LanguageChanged += value; }
			remove { Imp.LanguageChanged -= value; }
		}

		public void SetLanguage(CultureInfo cultureInfo)
		{
			Imp.SetLanguage(cultureInfo);
		}

		public CultureInfo CurrentCultureInfo {
			get { return Imp.CurrentCultureInfo; }
		}
	}

	/// <summary>
	/// Reloads the string resources for a new culture and tells the subscribers.
	/// </summary>
	[ServiceType("DALDAREL.Gui.Base.Services.Language.LanguageService")]
	[ServiceImpConfig("DALDAREL.Core.Base.ServiceApi.ServiceConfig")]
	public class LanguageServiceImp : AbstractServiceImp, ILanguageService
	{
		/// <summary>
		/// Until SetLanguage is called, the culture is the UI culture of the thread that created
		/// the imp.
		/// </summary>
		private CultureInfo _cultureInfo = CultureInfo.CurrentUICulture;

		public event LanguageChangedHandler LanguageChanged;

		public void SetLanguage(CultureInfo cultureInfo)
		{
			_cultureInfo = cultureInfo;
			// Resources are reloaded before subscribers are told, so handlers that read strings
			// again get the new culture's texts.
			new StringResourceService().LoadResources(cultureInfo);
			if (LanguageChanged != null)
				LanguageChanged();
		}

		public CultureInfo CurrentCultureInfo {
			get { return _cultureInfo; }
		}
	}
}
