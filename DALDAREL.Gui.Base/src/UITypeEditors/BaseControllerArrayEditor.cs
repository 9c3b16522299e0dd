/*
 * Design-time editor for BaseController[] properties that lets the user pick controllers from the
 * design container in a modal ValueSelectorEditor dialog. EditValue builds fresh state on each
 * call. It records the controllers already assigned, then passes every other BaseController in the
 * container to AddBaseController. AddBaseController files each one under the selected or the
 * available list, keyed by a display path. On OK, the chosen display strings are mapped back to
 * controllers through _components. Clicking a selected item shows that controller's Config in the
 * dialog's property grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;

using DALDAREL.Gui.Base.Controllers.Configs;
using DALDAREL.Gui.Base.Controllers;

namespace DALDAREL.Gui.Base.UITypeEditors
{
    public class BaseControllerArrayEditor : UITypeEditor
    {
        private ValueSelectorEditor _dialog = new ValueSelectorEditor();
        /// <summary>
        /// Holds the controllers currently assigned to the property. AddBaseController checks it to
        /// decide which list a controller starts in.
        /// </summary>
        private Dictionary<BaseController, string> _actualList;
        /// <summary>
        /// Maps each display path back to its controller. If two controllers produce the same path,
        /// the later one replaces the earlier.
        /// </summary>
        private Dictionary<string, BaseController> _components;
        public BaseControllerArrayEditor()
        {
        }

        /// <summary>
        /// Returns a new array on OK, null when nothing is selected, and the incoming value on
        /// cancel, error or a wrong property type.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            try
            {
                // Recreated on each call so that items and lookups from an earlier edit do not
                // carry over.
                _dialog = new ValueSelectorEditor();
                _actualList = new Dictionary<BaseController, string>();
                _components = new Dictionary<string, BaseController>();
                _dialog.SelectedItems.Click += new EventHandler(SelectedItems_Click);

                IWindowsFormsEditorService svc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                IContainer container = provider.GetService(typeof(IContainer)) as IContainer;
                // This exception is caught below, shown in a message box, and the original value
                // is returned.
                if (svc == null)
                    throw new Exception("Editor Service not available");
                if ((value != null) && !(value is BaseController[]))
                {
                    MessageBox.Show("BaseControllerArrayEditor only works for properties type of BaseController[]");
                    return value;
                }               
                
                if (value != null)
                {
                    // The site name stored here is later overwritten with the display path once
                    // AddBaseController sees the same controller.
                    foreach (BaseController c in (BaseController[])value)
                        _actualList[c] = c.Site.Name; 
                }
                //Iterate of all the components in the container
                foreach (IComponent component in container.Components)
                {
                    //if it is same component as current one: ignore
                    if (object.Equals(component, (IComponent)context.Instance))
                        continue;
                    //if it is a BaseController put it in the component list
                    if (component as BaseController != null)
                    {
                        // An empty hierarchy makes the display string just the controller ID, for
                        // example "Save".
                        AddBaseController(component as BaseController, "");
                    }
                }
                DialogResult dialogResult = svc.ShowDialog(_dialog);
                if (dialogResult == DialogResult.OK)
                {
                    //we got the list, now let's fill the BaseController[]
                    List<BaseController> controllerList = new List<BaseController>();
                    foreach (string item in _dialog.SelectedItems.Items)
                        controllerList.Add(_components[item]);
                    
                    // An empty selection clears the property to null rather than to an empty
                    // array.
                    if (controllerList.Count == 0)
                        return null;

                    return controllerList.ToArray();
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    // After a cancel, control falls through to return the unchanged value.
                    _dialog.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error");
            }
            //if cancel is pressed, the old value is returned
            return value;
        }

        void SelectedItems_Click(object sender, EventArgs e)
        {
            string selItem = (string)_dialog.SelectedItems.SelectedItem;
            ControllerConfig config = _components[selItem].Config;
            _dialog.Grid.SelectedObject = config;
        }

        /// <summary>
        /// A non-null instance gets a modal (ellipsis) editor; otherwise the base style applies.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context?.Instance != null)
                return UITypeEditorEditStyle.Modal;
            return base.GetEditStyle(context);
        }

        /// <summary>
        /// Walks a UserControl's fields and builds dotted paths. For example, with hierarchy "" a
        /// user control named "panel1" that holds a controller with ID "Save" gives "panel1.Save".
        /// </summary>
        private void ParseRecursive(UserControl uControl, string currentHierarchy)
        {
            if (uControl != null)
            {                
                // Only public instance fields are inspected, so controllers held in properties or
                // in non-public fields are not found.
                FieldInfo[] fields = uControl.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
                foreach (FieldInfo f in fields)
                {
                    IComponent comp = f.GetValue(uControl) as IComponent;
                    if (comp as BaseController != null)
                        AddBaseController(comp as BaseController, currentHierarchy);   
                    else if (comp as UserControl != null)
                    {
                        string ctlName = (comp as UserControl).Name;
                        // The placeholder keeps the path segment non-empty when the control has no
                        // name.
                        if (String.IsNullOrEmpty(ctlName))
                            ctlName = "Name of UserControl not set";
                        string childHierarchy = currentHierarchy + ctlName + ".";
                        ParseRecursive(comp as UserControl, childHierarchy);
                    }
                }               
            }
        }

        private void AddBaseController(BaseController controller, string currentHierarchy)
        {
            string id = controller.ID;
            // Controllers without an ID at the same level share this placeholder path, and the
            // later one replaces the earlier in _components.
            if (String.IsNullOrEmpty(id))
                id = "ID of Controller not set";
            currentHierarchy += id;
            // A controller already assigned goes to SelectedItems; any other goes to
            // AvailableItems.
            if (_actualList.ContainsKey(controller))
            {
                _dialog.SelectedItems.Items.Add(currentHierarchy);       
                // Replaces the stored name with the display path.
                if (_actualList.ContainsKey(controller) && _actualList[controller] != currentHierarchy)
                    _actualList[controller] = currentHierarchy;
            }
            else
                _dialog.AvailableItems.Items.Add(currentHierarchy);

            _components[currentHierarchy] = controller;            
        }

    }
}
