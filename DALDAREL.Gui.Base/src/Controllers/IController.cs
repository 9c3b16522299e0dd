using System.ComponentModel;
using System.Windows.Forms;

using DALDAREL.Gui.Base.Controllers.Configs;

namespace DALDAREL.Gui.Base.Controllers
{
	/// <summary>
	/// Summary description for IController.
	/// </summary>
	public interface IController
	{
        #region Initialize

        /// <summary>
        /// Returns whether setting up succeeded.
        /// </summary>
        bool Initialize();

        #endregion
        #region Properties

        [Browsable(false)]
        Control Control
        {
        	get;
        }

        /// <summary>
        /// Gets an ID for the Control.
        /// Be sure, that the Controller is put to a Control
        /// that the "parent" of the control is a container
        /// which implements the IReferenceService.
        /// The Id is populated right after construction of the
        /// Control - believe that!
        /// </summary>
        string ID
        {
          // The ID may be null if no container supplies a name.
          get;
        }

        [Browsable(false)]
        ControllerConfig Config
        {
          get;
          set;
        }

        #endregion
        #region Interfaceimplementierungen

        void Closed();
        /// <summary>
        /// Called before Closed; what its return value means is up to the caller.
        /// </summary>
        bool BeforeClosed();

        #endregion
	}
}
