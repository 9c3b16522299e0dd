using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using DALDAREL.Core.Base.Configuration;
using DALDAREL.Gui.Base.GenericPropertyBag;
using DALDAREL.Core.Base.ContextProvider;

using DALDAREL.Gui.Base.Controllers;


namespace DALDAREL.Gui.Base.Components
{
  /// <summary>
  /// Finds controllers and transaction providers by reflecting over the fields of the wrapped
  /// control.
  /// </summary>
  public abstract class AbstractComponent : IComponent
  {
    #region Properties
    #region Interface IComponent
    public Control Control { get; set;}

    /// <summary>
    /// Get the Controllers of the Component
    /// </summary>
    /// <remarks>
    /// This only works for the Component where the Controller 
    /// was defined in the Component class!
    /// All ChildControls in the Component (all Controls which are
    /// derived from AbstractComponent) will be analized and their
    /// Controllers will be put in the returned List too.
    /// </remarks>
    public List<BaseController> Controllers {
      get {
        // A new list on each read; with no control the result is empty, never null.
        List<BaseController> controllerList = new List<BaseController>();
        if (Control == null) return controllerList;
        FieldInfo[] fieldInfos = Control.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (FieldInfo fieldInfo in fieldInfos) {
          BaseController controller = fieldInfo.GetValue(Control) as BaseController;
          if (controller != null)
            controllerList.Add(controller);
        }
        // Each child is wrapped in a StandardComponent, so controllers deeper in the tree are
        // gathered too.
        foreach (Control child in Control.Controls) {
          StandardComponent component = new StandardComponent(child);
          List<BaseController> childComponents = component.Controllers;
          controllerList.AddRange(childComponents);
        }
        return controllerList;
      }
    }

    /// <summary>
    /// Returns the top-most parent of the first provider field found, or null when there is none.
    /// </summary>
    public TransactionProvider TransactionContextProvider {
      get {
        if (Control == null) return null;
        // search a TransactionProvider and get the Top-MostParent of it
        // normaly there is only ONE Provider!
        FieldInfo[] fieldInfos = Control.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (FieldInfo fieldInfo in fieldInfos) {
          TransactionProvider value = fieldInfo.GetValue(Control) as TransactionProvider;
          if (value != null) return value.TopMostParent;
        }
        return null;
      }
    }
    #endregion

    public void InitializeControllers()
    {
      // The visited list keeps the recursion from looping when user controls reference each other.
      IntializeControllersRecursive(this.Control, new List<Control>());
    }

    /// <summary>
    /// Child user controls are handled before this control's controllers of the same field are
    /// initialized.
    /// </summary>
    public void IntializeControllersRecursive(Control parentControl, List<Control> list_checked_Parents)
    {
      // Marked visited before the search so that self-references stop at once.
      list_checked_Parents.Add(parentControl);
      
      FieldInfo[] fieldInfos = parentControl.GetType().GetFields(BindingFlags.Public |
                                                                 BindingFlags.NonPublic | 
                                                                 BindingFlags.Instance);
      foreach (FieldInfo fieldInfo in fieldInfos) {
        // descend into child UserControls not yet visited
        Control childControl = fieldInfo.GetValue(parentControl) as UserControl;
        if ((childControl != null) && 
           (list_checked_Parents.Contains(childControl) == false)) {
          IntializeControllersRecursive(childControl, list_checked_Parents);
        }
        // find Controllers
        BaseController baseController = fieldInfo.GetValue(parentControl) as BaseController;
        // continue if it is not of Type BaseController
        if (baseController == null) {
          continue;
        }
        // The result of Initialize is ignored; a false return does not stop the walk.
        baseController.Initialize();
      }
    }
    /// <summary>
    /// Find a Controller from Type controllerType
    /// </summary>
    /// <param name="controllerType">Type of the Controller</param>
    /// <returns>the Controller or null if nothing was found</returns>
    public IController FindSubController(Type controllerType)
    {
      // Walks the whole Controllers result, rebuilt by reflection on each call; the first match
      // wins.
      foreach (BaseController controller in Controllers) {
        if (controllerType.IsInstanceOfType(controller))
          return controller;
      }
      return null;
    }
    /// <summary>
    /// Find all Controllers of Type controllerType
    /// </summary>
    /// <param name="controllerType">Type of the Controller</param>
    /// <returns>the Controllers found, an empty list if nothing was found</returns>
    public List<IController> FindSubControllers(Type controllerType)
    {
      // Includes subclasses of controllerType, since IsInstanceOfType matches derived types.
      List<IController> liste = new List<IController>();
      foreach (BaseController controller in Controllers) {
        if (controllerType.IsInstanceOfType(controller))
          liste.Add(controller);
      }
      return liste;
    }
    #endregion
  }

  /// <summary>
  /// Concrete wrapper used to walk child controls.
  /// </summary>
  public class StandardComponent : AbstractComponent
  {
    #region Constructors
    public StandardComponent(Control control)
    {
      this.Control = control;
    }
    #endregion
  }
}
