using DALDAREL.Gui.Base.Components;

namespace DALDAREL.Gui.Base.DisplayElements
{
	/// <summary>
	/// A view: a component shown as a tabbed document of the workbench.
	/// </summary>
	public class ViewElement : IDisplayElement
	{
		public ViewElement(IComponent component)
		{
			Component = component;
		}

		public string Title { get; set; }
		public IComponent Component { get; private set; }
	}
}
