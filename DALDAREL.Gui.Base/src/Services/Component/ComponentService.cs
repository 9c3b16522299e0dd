/*
 * Turns a path in the config tree into a view or a pad. ComponentService forwards the call by
 * method name through ExecuteMethod to the service identified by ComponentServiceWrapper's full
 * name. The wrapper hands the call to its ComponentServiceImp. The imp reads the node's config,
 * creates the configured control, wraps it in a StandardComponent and picks the element kind.
 */
using System.Windows.Forms;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;
using DALDAREL.Core.Base.Services.Configuration;
using DALDAREL.Core.Base.Services.ObjectCreation;
using DALDAREL.Gui.Base.Components;
using DALDAREL.Gui.Base.DisplayElements;
using DALDAREL.Gui.Base.DisplayElements.Configs;

namespace DALDAREL.Gui.Base.Services.Component
{
	/// <summary>
	/// Client stub of the component service.
	/// </summary>
	public class ComponentService : AbstractServiceFacade, IComponentService
	{
		public ComponentService() : base(new ServiceIdentification(typeof(ComponentServiceWrapper).FullName, null))
		{
		}

		public IDisplayElement CreateDisplayElement(string elementPath)
		{
			return (IDisplayElement)ExecuteMethod("CreateDisplayElement", new Argument(typeof(string), elementPath));
		}
	}

	public class ComponentServiceWrapper : AbstractServiceWrapper<ComponentServiceImp>, IComponentService
	{
		public IDisplayElement CreateDisplayElement(string elementPath)
		{
			return Imp.CreateDisplayElement(elementPath);
		}
	}

	/// <summary>
	/// Builds a view or a pad from the ViewConfig or PadConfig at a path of the config tree.
	/// </summary>
	[ServiceType("DALDAREL.Gui.Base.Services.Component.ComponentService")]
	[ServiceImpConfig("DALDAREL.Core.Base.ServiceApi.ServiceConfig")]
	public class ComponentServiceImp : AbstractServiceImp, IComponentService
	{
		public IDisplayElement CreateDisplayElement(string elementPath)
		{
			// The cast throws InvalidCastException when the node's config is not a display element
			// config.
			AbstractDisplayElementConfig config = (AbstractDisplayElementConfig)new ConfigTreeService().Tree.GetNode(elementPath).Config;
			// ComponentClass must name a class whose instance is a Windows Forms Control, or the
			// cast fails.
			StandardComponent component = new StandardComponent((Control)new ObjectCreationService().CreateObject(config.ComponentClass));
			component.InitializeControllers();
			PadConfig padConfig = config as PadConfig;
			// Only a PadConfig yields a pad, docked where that config says; any other display
			// element config yields a view.
			IDisplayElement element = padConfig != null ? (IDisplayElement)new PadElement(component, padConfig.Dock) : new ViewElement(component);
			element.Title = config.Title;
			return element;
		}
	}
}
