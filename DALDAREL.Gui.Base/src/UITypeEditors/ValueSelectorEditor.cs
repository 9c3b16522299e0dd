/*
 * A dialog with a fixed layout: two list boxes with arrow buttons between them and a property grid
 * beside them. The caller fills the lists and reads SelectedItems after an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DALDAREL.Gui.Base.UITypeEditors
{
	/// <summary>
	/// Dialog that moves entries between a list of available and a list of selected items; the
	/// grid shows the settings of the clicked entry.
	/// </summary>
	public class ValueSelectorEditor : Form
	{
		public ListBox AvailableItems = new ListBox();
		public ListBox SelectedItems = new ListBox();
		public PropertyGrid Grid = new PropertyGrid();

		public ValueSelectorEditor()
		{
			AvailableItems.SetBounds(10, 10, 200, 250);
			SelectedItems.SetBounds(260, 10, 200, 250);
			Grid.SetBounds(470, 10, 250, 250);
			Button addBtn = new Button { Text = ">>", Bounds = new Rectangle(215, 90, 40, 25) };
			Button removeBtn = new Button { Text = "<<", Bounds = new Rectangle(215, 120, 40, 25) };
			Button okBtn = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(540, 270, 85, 25) };
			Button cancelBtn = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(635, 270, 85, 25) };
			addBtn.Click += delegate { MoveItem(AvailableItems, SelectedItems); };
			removeBtn.Click += delegate { MoveItem(SelectedItems, AvailableItems); };
			Controls.AddRange(new Control[] { AvailableItems, SelectedItems, Grid, addBtn, removeBtn, okBtn, cancelBtn });
			// Enter and Escape trigger the OK and Cancel buttons, and their DialogResult becomes
			// the form's result and closes it.
			AcceptButton = okBtn;
			CancelButton = cancelBtn;
			ClientSize = new Size(730, 305);
			Text = "Select values";
		}

		private static void MoveItem(ListBox from, ListBox to)
		{
			// With nothing selected in the source list the click does nothing. The item is added
			// to the target before it is removed from the source, because removing it clears
			// SelectedItem.
			if (from.SelectedItem == null) return;
			to.Items.Add(from.SelectedItem);
			from.Items.Remove(from.SelectedItem);
		}
	}
}
