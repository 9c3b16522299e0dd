using DALDAREL.Gui.Base.Components;
using DALDAREL.Gui.Base.DisplayElements.Configs;

namespace DALDAREL.Gui.Base.DisplayElements
{
	/// <summary>
	/// A pad: a component docked at a side of the workbench.
	/// </summary>
	public class PadElement : IDisplayElement
	{
		public PadElement(IComponent component, DockedLocation dock)
		{
			Component = component;
			Dock = dock;
		}

		public string Title { get; set; }
		public IComponent Component { get; private set; }
		public DockedLocation Dock { get; set; }
	}
}
