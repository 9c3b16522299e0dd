/*
 * Contract for wrapping a WinForms control so that its controllers can be gathered, searched by
 * type, and its transaction context provider reached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DALDAREL.Gui.Base.Controllers;
using DALDAREL.Core.Base.ContextProvider;

namespace DALDAREL.Gui.Base.Components
{
    public interface IComponent
    {
        Control Control { get; set; }
        List<BaseController> Controllers { get; }
        TransactionProvider TransactionContextProvider { get; }

        IController FindSubController(Type controllerType);
        List<IController> FindSubControllers(Type controllerType);
    }
}
