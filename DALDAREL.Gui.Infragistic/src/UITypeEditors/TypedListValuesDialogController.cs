/*
 * A property-grid type editor that opens a modal dialog for picking values whose types derive
 * from, or implement, a property's declared type. EditValue reads the real type from the
 * property-bag descriptor and unwraps a matching generic list to its element type for multi-value
 * editing. It builds the candidate list by scanning each DLL in the folder of the BaseController
 * assembly. GetTypesOf loads each file and passes it to GetSystemTypes, which keeps the qualifying
 * types. The dialog's value is returned only on OK; otherwise the incoming value comes back
 * unchanged.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DALDAREL.Gui.Base.GenericPropertyBag;

namespace DALDAREL.Gui.Infragistic.UITypeEditors
{
    public class TypedListValuesDialogController : UITypeEditor
    {
        #region Public API...

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            List<Type> typeList = new List<Type>();
            DialogResult dr = DialogResult.None;
            TypedListValuesDialog dialog = new TypedListValuesDialog();

            try
            {
                IWindowsFormsEditorService edSvc =
                    provider.GetService(typeof(IWindowsFormsEditorService))
                        as IWindowsFormsEditorService;

                if (edSvc == null)
                {
                    MessageBox.Show("IWindowsFormsEditorService not available");
                    return value;
                }

                // The cast expects a PropertyBag.PropertySpecDescriptor; any other descriptor
                // throws, and the catch below shows the error and returns the value unchanged.
                Type attributeType = ((PropertyBag.PropertySpecDescriptor) (context.PropertyDescriptor)).RealType;

                // When a generic type's GUID matches that of List<Object>, its first type argument
                // becomes the searched type and the dialog switches to multi-value.
                if (attributeType.IsGenericType &&
                    attributeType.GUID == typeof(List<Object>).GUID)
                {
                    attributeType = attributeType.GetGenericArguments()[0];
                    dialog.IsMultiValue = true;
                }
                else
                {
                    dialog.IsMultiValue = false;
                }

                typeList = GetTypesOf(attributeType);

                // GetTypesOf never yields the requested type itself, because IsSubclassOf is false
                // for a type compared with itself. So a concrete declared type is appended here,
                // while an abstract base or interface contributes only its implementations.
                if (!attributeType.IsAbstract && !attributeType.IsInterface)
                {
                    typeList.Add(attributeType);
                }

                dialog.TypeList = typeList;

                // Order matters: TypeList and IsMultiValue must already be set when Value is
                // assigned. A missing list starts as an empty one of the property's own type.
                dialog.Value = value ?? (dialog.IsMultiValue ? Activator.CreateInstance(((PropertyBag.PropertySpecDescriptor)context.PropertyDescriptor).RealType) : null);
                // ShowDialog blocks until the dialog closes, and only OK copies dialog.Value back
                // into the returned value.
                dr = edSvc.ShowDialog(dialog);

                if (dr == DialogResult.OK)
                {
                    value = dialog.Value;
                }
                else if (dr == DialogResult.Cancel)
                {
                    dialog.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error");
            }
            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal editing is offered only when there is an instance being edited; otherwise the
            // base class decides the style.
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }

        #endregion

        #region Private API ...

        private List<Type> GetTypesOf(Type requestedType)
        {
            //Populate a list of the sub-classes or classes that realize the base class of interface that we are using...
            var currentPath = System.IO.Path.GetDirectoryName(typeof(DALDAREL.Gui.Base.Controllers.BaseController).Assembly.Location);
            // Keyed by file path, this table stops a path from being loaded twice within one scan.
            // It is rebuilt on every call, so each edit repeats the full directory scan.
            Hashtable alreadyloadedassemblys = new Hashtable();
            List<System.Type> typelist = new List<System.Type>();

            // Only the top folder is searched, not its subdirectories.
            var dlls = Directory.GetFiles(currentPath, "*.dll");
            foreach (string filename in dlls)
            {
                if (!alreadyloadedassemblys.ContainsKey(filename))
                {
                    // A DLL that is not a loadable .NET assembly is skipped.
                    Assembly a;
                    try
                    {
                        a = Assembly.LoadFile(filename);
                    }
                    catch (BadImageFormatException)
                    {
                        continue;
                    }
                    // Only BadImageFormatException is skipped. Any other load error leaves the
                    // loop and reaches the handler in EditValue, so no dialog is shown.
                    GetSystemTypes(a, requestedType, typelist);
                    alreadyloadedassemblys.Add(filename, a);
                }
            }
            return typelist;

        }

        private void GetSystemTypes(Assembly assembly, Type requestedType, List<Type> typeList)
        {
            // Types that cannot be loaded are left out; the loadable ones are still examined.
            foreach (Type t in GetLoadableTypes(assembly))
            {
                if (!t.IsAbstract && !t.IsInterface)
                {
                    // A concrete type qualifies if it inherits from requestedType at any depth, or
                    // else implements an interface with requestedType's full name. The else-if
                    // stops one type from being added twice.
                    if (t.IsSubclassOf(requestedType))
                    {
                        typeList.Add(t);
                    }
                    else if (t.GetInterface(requestedType.FullName) != null)
                    {
                        typeList.Add(t);
                    }
                }
            }
        }

        private static Type[] GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // ex.Types holds null in place of each type that failed to load, so dropping the
                // nulls leaves the loadable ones.
                return Array.FindAll(ex.Types, t => t != null);
            }
        }

        #endregion
    }
}
