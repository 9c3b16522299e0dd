/*
 * Edits a UserControl[] property at design time. The other UserControls of the designer's
 * container are listed by site name in a ValueSelectorEditor, and controls already in the value
 * start in the selected list. After OK, the selected names are mapped back to controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DALDAREL.Gui.Base.UITypeEditors
{
	/// <summary>
	/// Design-time modal editor that fills a UserControl[] property by choosing other
	/// UserControls of the same container.
	/// </summary>
	public class UserControlArrayEditorController : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService svc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			IContainer container = provider.GetService(typeof(IContainer)) as IContainer;
			// Without the editor service or the container nothing can be shown, so the value is
			// returned unchanged.
			if (svc == null || container == null)
				return value;
			List<UserControl> chosen = new List<UserControl>((UserControl[])value ?? new UserControl[0]);
			Dictionary<string, UserControl> controls = new Dictionary<string, UserControl>();
			ValueSelectorEditor dialog = new ValueSelectorEditor();
			foreach (System.ComponentModel.IComponent component in container.Components)
			{
				UserControl control = component as UserControl;
				// The control being edited is left out so it cannot pick itself.
				if (control == null || object.Equals(component, context.Instance))
					continue;
				// Keying by site name lets the dialog's string items be turned back into controls
				// after it closes.
				controls[control.Site.Name] = control;
				(chosen.Contains(control) ? dialog.SelectedItems : dialog.AvailableItems).Items.Add(control.Site.Name);
			}
			if (svc.ShowDialog(dialog) != DialogResult.OK)
				return value;
			List<UserControl> result = new List<UserControl>();
			foreach (string item in dialog.SelectedItems.Items)
				result.Add(controls[item]);
			// An empty selection yields null rather than an empty array.
			return result.Count == 0 ? null : result.ToArray();
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
