using DALDAREL.Gui.Base.DisplayElements;

namespace DALDAREL.Gui.Base.Services.Component
{
	/// <summary>
	/// Summary description for IComponentService.
	/// </summary>
	public interface IComponentService
	{
		/// <summary>
		/// Builds a display element from a configuration path.
		/// </summary>
		IDisplayElement CreateDisplayElement(string elementPath);
	}
}
