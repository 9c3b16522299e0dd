using System.Windows.Forms;
using System.Collections.Generic;

using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;

using DALDAREL.Gui.Base.Components;
using DALDAREL.Gui.Base.DisplayElements;
using DALDAREL.Gui.Base.Controllers.Configs;
using DALDAREL.Gui.Base.Controllers;

namespace DALDAREL.Gui.Base.Workbench.Service
{
    /// <summary>
    /// Client Stub.
    /// </summary>
    public class WorkbenchService : AbstractServiceFacade, IWorkbenchService
    {
        #region Construction

        /// <summary>
        /// The default identity names the server-side wrapper type, so calls made through this stub
        /// go to WorkbenchServiceWrapper.
        /// </summary>
        public WorkbenchService(): base(new ServiceIdentification(typeof(WorkbenchServiceWrapper).FullName, null))
        {       
        }  

        public WorkbenchService(ServiceIdentification serviceID): base(serviceID)
        {
        }

        #endregion
                
        #region IWorkbenchService Members

        #region Layout Handling

        /// <summary>
        /// The attached layout manager used by the service.
        /// </summary>
        public ILayoutManager LayoutManager
        {
            get
            {
               // Properties and methods are looked up by their string name; renaming a member on
               // the wrapper without updating these strings breaks the call.
               return (ILayoutManager)ExecuteGetProperty("LayoutManager");
            }
        }	

        /// <summary>
        /// Attaches a new layout manager as the layout of the workbench.
        /// </summary>
        /// <param name="layoutManager">
        /// the new <see cref="ILayoutManager">ILayoutManager</see> or <code>null</code> if you want to remove your own layout manager.
        /// </param>
        public void AttachLayout(ILayoutManager layoutManager)
        {
            // The explicit argument types pick the overload on the far side; null is passed as a
            // typed ILayoutManager.
            ExecuteMethod("AttachLayout", new Argument(typeof(ILayoutManager), layoutManager)); 
        }

        #endregion
     
        #region View Handling

        /// <summary>
        /// Shows a new view in the workbench.
        /// </summary>
        /// <param name="viewElement">The view element to show.</param>
        public void ShowView(ViewElement viewElement, string key)
        {
            // Two arguments, a ViewElement and a string, select the element overload rather than
            // ShowView(Form, string).
            ExecuteMethod("ShowView", new Argument(typeof(ViewElement), viewElement), new Argument(typeof(string), key));
        }

        public void ShowView(string key)
        {
            // A single string argument selects the overload that reactivates by key.
            ExecuteMethod("ShowView", new Argument(typeof(string), key));
        }

        /// <summary>
        /// /// Shows a new pad in the workbench.
        /// </summary>
        /// <param name="padElement">The new pad element to show.</param>
        public void ShowPad(PadElement padElement)
        {
            ExecuteMethod("ShowPad", new Argument(typeof(PadElement), padElement));
        }       

        #endregion

        /// <summary>
        /// Closes this workbench.
        /// </summary>
        public void Close()
        {
            ExecuteMethod("Close");
        }

        /// <summary>
        /// returns all the current views.  It may be required once the user wants to display only 
        /// a single instance of a particular type. Once the user instantiates a type, he needs 
        /// to keep track of the instantiated displayelement.
        /// </summary>        
        public List<ViewElement> GetViews()
        {
            // The cast assumes the remote result is a List<ViewElement>; on the server it is a
            // copy of the tracked list.
            return (List<ViewElement>)ExecuteMethod("GetViews");
        }

        #endregion

        #region IWorkbenchService Members


        public Control Control
        {
            get
            {
                return (Control)ExecuteGetProperty("Control");
            }
        }

        public string Title
        {
            get
            {
                return (string)ExecuteGetProperty("Title");
            }
            set
            {
                ExecuteSetProperty ("Title", value);
            }
        }
        #endregion

        #region IWorkbenchService Members

        public IWorkbenchController WorkbenchController
        {
           get
           {
              // On the server side this is the wrapper's Imp instance itself.
              return (IWorkbenchController)ExecuteGetProperty("WorkbenchController");
           }
        }  
        #endregion

        #region IWorkbenchService Members


        public bool Initialize(Control control, ControllerConfig config)
        {
            // The cast to bool fails if the remote call returns null.
            return (bool)ExecuteMethod("Initialize", new Argument(typeof(Control), control), new Argument(typeof(ControllerConfig), config));
        }
              

        public bool HasFormKey(string key)
        {
            return (bool)ExecuteMethod("HasFormKey", new Argument(typeof(string), key));
        }
        #endregion

        #region Extended IWorkbenchService Members

        public void Show(string conigTreePath, string key)
        {
            ExecuteMethod("Show", new Argument(typeof(string), conigTreePath), new Argument(typeof(string), key));
        }

        public void ShowView(Form view, string key)
        {
            // Typed as Form so it resolves to the Form overload, not the ViewElement one.
            ExecuteMethod("ShowView", new Argument(typeof(Form), view), new Argument(typeof(string), key));
        }

        #endregion
    }
        
    /// <summary>
    /// Server Stub.
    /// This class must be public so that DALDAREL can create instances.
    /// </summary>
    public class WorkbenchServiceWrapper : AbstractServiceWrapper<WorkbenchServiceImp>, IWorkbenchService
    {  
        #region IWorkbenchService Members

        public ILayoutManager LayoutManager
        {
            get
            {
               // Each member forwards to the single WorkbenchServiceImp held in Imp; the wrapper
               // keeps no state of its own.
               return Imp.LayoutManager;
            }
        }

        public void AttachLayout(ILayoutManager layoutManager)
        {
            Imp.AttachLayout(layoutManager);
        }

        public void ShowView(ViewElement viewElement, string key)
        {
            Imp.ShowView(viewElement, key);
        }

        public void ShowView(string key)
        {
            Imp.ShowView(key);
        }

        public void ShowPad(PadElement padElement)
        {
            Imp.ShowPad(padElement);
        }
       
        public void Close()
        {
            Imp.Close();
        }

        public List<ViewElement> GetViews()
        {
            return Imp.GetViews();
        }

        public Control Control
        {
            get
            {
                return Imp.Control;
            }
        }

        public string Title
        {
            get
            {
                return Imp.Title;
            }
            set
            {
                Imp.Title = value;
            }
        }

        public IWorkbenchController WorkbenchController
        {
            get
            {
                // Hands out the implementation, so callers reach its public IWorkbenchController
                // members directly.
                return Imp;
            }
        }

        #endregion

        #region IWorkbenchService Members


        public bool HasFormKey(string key)
        {
            return Imp.HasFormKey(key);
        }

        public bool Initialize(Control control, ControllerConfig config)
        {
            return Imp.Initialize(control);
        }

        #endregion

        #region IWorkbenchService Members


        public void Show(string conigTreePath, string key)
        {
            Imp.Show(conigTreePath, key);
        }

        public void ShowView(Form view, string key)
        {
            Imp.ShowView(view, key);
        }

        #endregion
    }
}
