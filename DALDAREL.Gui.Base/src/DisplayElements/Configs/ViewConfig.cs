using System;
using DALDAREL.Gui.Base.DisplayElements;

namespace DALDAREL.Gui.Base.DisplayElements.Configs
{
	/// <summary>
	/// Summary description for ViewConfig.
	/// </summary>
	[Serializable]
	public class ViewConfig : AbstractDisplayElementConfig
	{
		/// <summary>
		/// Adds nothing to the base config; it exists so views get their own config type.
		/// </summary>
		public ViewConfig()
		{
		}
	}
}
