/*
 * Contract for switching the current culture and notifying listeners through a parameterless
 * LanguageChanged event.
 */
using System.Globalization;
using System.Resources;

namespace DALDAREL.Gui.Base.Services.Language
{
	public delegate void LanguageChangedHandler();

	public interface ILanguageService
	{
		event LanguageChangedHandler LanguageChanged;

		void SetLanguage(CultureInfo cultureInfo);

		CultureInfo CurrentCultureInfo
		{
			get;
		}
	}
}
