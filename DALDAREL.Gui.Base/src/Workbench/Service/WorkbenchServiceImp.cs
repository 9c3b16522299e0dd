using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Gui.Base.DisplayElements;
using DALDAREL.Gui.Base.Controllers.Configs;
using DALDAREL.Gui.Base.Services.Component;
using DALDAREL.Gui.Base.Components;
using DALDAREL.Core.Base.ServiceApi.Facade;
using DALDAREL.Gui.Base.Controllers;

namespace DALDAREL.Gui.Base.Workbench.Service
{
    /// <summary>
    /// This service allows players to show a view in a predefined workbench and 
    /// also to extend the layout  of the workbench by setting a different layout manager
    /// </summary>
    [ServiceImpConfigAttribute("DALDAREL.Core.Base.ServiceApi.ServiceConfig")]
    [ServiceTypeAttribute("DALDAREL.Gui.Base.Workbench.Service.WorkbenchService")]
    public class WorkbenchServiceImp: AbstractServiceImp, IWorkbenchController, IWorkbenchService
    {
        /// <summary>
        /// Null until AttachLayout is called; every member that uses it checks for null first.
        /// </summary>
        private ILayoutManager _layoutManager;       

        public ILayoutManager LayoutManager
        {
            get
            { 
                return _layoutManager;
            }
        }

        /// <summary>
        /// The handler is detached from the old manager before the swap, so a replaced manager can
        /// no longer remove entries from viewElements.
        /// </summary>
        public void AttachLayout (ILayoutManager layoutManager)
        {
            if (_layoutManager != null)
                _layoutManager.ViewClosed -= new ViewClosedHandler(layoutManager_ViewClosed);

            _layoutManager = layoutManager;

            if (_layoutManager != null)
                _layoutManager.ViewClosed += new ViewClosedHandler(layoutManager_ViewClosed);
        }  

        private readonly List<ViewElement> viewElements  = new List<ViewElement>();

        /// <summary>
        /// A view element already in the list is ignored, so showing the same element twice passes
        /// it to the layout manager only once. It is still recorded when no layout manager is
        /// attached.
        /// </summary>
        public void ShowView(ViewElement viewElement, string key)
        {
            if (!viewElements.Contains(viewElement))
            {
                viewElements.Add(viewElement);

                if(LayoutManager != null)
                    LayoutManager.ShowView(viewElement, key);
            }
        }

        /// <summary>
        /// Brings forward a view already known to the layout manager by key; this does nothing
        /// without a manager.
        /// </summary>
        public void ShowView(string key)
        {
            if (LayoutManager != null)
                LayoutManager.ShowView(key);
        }

        public void ShowPad(PadElement padElement)
        {
            if (LayoutManager != null)
                LayoutManager.ShowPad (padElement);
        }

        /// <summary>
        /// Only a layout manager that is itself a Form can be closed. Control returns that same
        /// Form.
        /// </summary>
        public void Close()
        {
            if (LayoutManager is Form)
                ((Form)Control).Close();
        }

        /// <summary>
        /// Removes the view from the list of views if the view is closed
        /// </summary>
        /// <param name="closedViewElement"></param>
        private void layoutManager_ViewClosed (ViewElement closedViewElement)
        {
            // Keeps viewElements in step with the layout manager, so a closed element can be shown
            // again later.
            viewElements.Remove (closedViewElement);
        }

        /// <summary>
        /// returns all the current views.  It may be required once the user wants to display only 
        /// a single instance of a particular type. Once the user instantiates a type, he needs 
        /// to keep track of the instantiated displayelement.
        /// </summary>        
        public List<ViewElement> GetViews()
        {
            // Returns a copy, so callers cannot change the internal tracking list.
            return new List<ViewElement>(viewElements);
        }

        #region IWorkbenchService Members
                       
        public IWorkbenchController WorkbenchController
        {
            get { return this; }
        }

        /// <summary>
        /// Attaches the control as the layout of the workbench when it is a layout manager.
        /// </summary>
        public bool Initialize(Control control)
        {
            AttachLayout(control as ILayoutManager);
            return LayoutManager != null;
        }
               

        /// <summary>
        /// Without a layout manager no key is known, so the result is false.
        /// </summary>
        public bool HasFormKey(string key)
        {
            if (LayoutManager != null)
            {
                return LayoutManager.HasFormKey(key);
            }
            else
                return false;
        }
        #endregion

        #region IWorkbenchService Members


        public Control Control
        {
            get
            {  
                // Null when the layout manager is not a Form or is not attached.
                return (_layoutManager as Form);
            }
        }

        private string _title;

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                // The title is stored even without a form; it is pushed to the form only when one
                // exists at the time of setting.
                if (Control != null) Control.Text = _title;
            }
        }
        #endregion

        #region IWorkbenchService Members

        public void Closed()
        { }

        #endregion

        #region IWorkbenchService Members


        /// <summary>
        /// An existing key brings the open view forward instead of creating a second display
        /// element. Anything that is not a ViewElement goes to ShowPad.
        /// </summary>
        public void Show(string conigTreePath, string key)
        {
            if (HasFormKey(key))
            {
                ShowView(key);
            }
            else
            {
                ComponentService svc = new ComponentService();
                IDisplayElement dispElement = svc.CreateDisplayElement(conigTreePath);
                if (dispElement as ViewElement != null)
                    ShowView(dispElement as ViewElement, key);
                else
                    ShowPad(dispElement as PadElement);
            }          
        }

        /// <summary>
        /// Wraps a plain Form in a StandardComponent, with its controllers initialized, before it
        /// is tracked as a view. A known key just reactivates the existing view.
        /// </summary>
        public void ShowView(Form view, string key)
        {
            if (HasFormKey(key))
            {
                ShowView(key);
            }
            else
            {
                StandardComponent comp = new StandardComponent(view); 
                comp.InitializeControllers();
                ViewElement viewElement = new ViewElement(comp);
                ShowView(viewElement, key);
            }
        }
        #endregion
    }
}
