using DALDAREL.Gui.Base.Controllers;

namespace DALDAREL.Gui.Base.Controllers
{
	/// <summary>
	/// Summary description for IPadController.
	/// </summary>
	public interface IPadController : IController
	{
		/// <summary>
		/// returns the ServiceName of the Pad
		/// </summary>
		string ServiceName {
			// Name of the service the pad belongs to.
			get ;
		}
	}
}
