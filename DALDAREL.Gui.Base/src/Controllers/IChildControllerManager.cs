/*
 * Contract for a controller that exposes a settable array of sub-controllers.
 */
namespace DALDAREL.Gui.Base.Controllers
{
	public interface IChildControllerManager : IController
	{
        #region Properties
        BaseController[] ManagedSubControllers
        {
      	  get;
      	  set;
        }
        #endregion
      }
}
