/*
 * Edits a config value, either one object or a list of them, with Infragistics controls: two
 * UltraTree controls serve as lists, and each node's text is the lookup key into the type map and
 * the instance map. The caller sets TypeList, then IsMultiValue, then Value, which copies the
 * input and lists its members. The add, remove and select handlers keep the member tree,
 * dict_stringValue, propertyValue and the property grid in step until the caller reads Value back.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Gui.Infragistic.UITypeEditors
{
	/// <summary>
	/// Modal editor for one config value or a list of them; node texts in the member tree are the
	/// keys into dict_stringValue, so a node and its entry must be added and removed together.
	/// </summary>
	public class TypedListValuesDialog : System.Windows.Forms.Form
	{
		

		#region Designer Code ...

		private System.ComponentModel.IContainer components;

		private Infragistics.Win.Misc.UltraButton removeBtn;

		private Infragistics.Win.Misc.UltraButton addBtn;

		private System.Windows.Forms.PropertyGrid memberPropertyGrid;

		private Infragistics.Win.Misc.UltraLabel label;

		private Infragistics.Win.Misc.UltraLabel label2;

		private Infragistics.Win.Misc.UltraLabel label3;

		/// <summary>
		/// Member tree: each root node's Text is a key of dict_stringValue.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTree memberListBox;

		/// <summary>
		/// Type tree: each root node's Text is a type Name and a key of dict_stringType.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTree typeListBox;

		private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;

		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager2;

		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TypedListValuesDialog_Toolbars_Dock_Area_Left;

		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TypedListValuesDialog_Toolbars_Dock_Area_Right;

		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TypedListValuesDialog_Toolbars_Dock_Area_Top;

		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TypedListValuesDialog_Toolbars_Dock_Area_Bottom;

		private Infragistics.Win.Misc.UltraButton okBtn;

		private Infragistics.Win.Misc.UltraButton cancelBtn;

		#endregion

		#region Private vars ...

		/// <summary>
		/// Type name to type, filled by TypeList; two types with the same Name collapse to the
		/// first one seen.
		/// </summary>
		Dictionary<String, Type> dict_stringType = new Dictionary<string, Type>();

		/// <summary>
		/// Member node text such as "3.Foo" to the edited instance; the numeric prefix keeps
		/// repeated types apart.
		/// </summary>
		Dictionary<String, object> dict_stringValue = new Dictionary<string, object>();

		private ArrayList selectedTypes = new ArrayList();
		/// <summary>
		/// Set once a single value exists, so further adds switch the Add button off.
		/// </summary>
		private bool addBtnDisable;
		/// <summary>
		/// Set after the single value is removed, so the next add can disable Add again.
		/// </summary>
		private bool removed;
		/// <summary>
		/// Read by every handler to choose between list and single-value behaviour; set through
		/// IsMultiValue.
		/// </summary>
		private bool isMultiValue;
		private List<Type> typeList = new List<Type>();
		/// <summary>
		/// In multi mode this is an IList built by Value, or an ArrayList created on the first add;
		/// in single mode it is one object, or null after a removal.
		/// </summary>
		private object propertyValue;
		/// <summary>
		/// Running counter for list prefixes; never decremented, so numbers stay unique after
		/// removals (e.g. add 1, 2, remove 1, next is 3).
		/// </summary>
		private int addedValues;

		#endregion

		#region Public API ...

		public TypedListValuesDialog()
		{
			InitializeComponent();
			// Wired here rather than in the designer code; selecting a member shows it in the
			// property grid.
			this.memberListBox.AfterSelect += new AfterNodeSelectEventHandler(memberListBox_SelectedValueChanged);
		}

		/// <summary>
		/// Acts on the first selected member node; with none selected it returns without changing
		/// anything.
		/// </summary>
		private void removeBtn_Click(object sender, System.EventArgs e)
		{
			if (this.memberListBox.SelectedNodes.Count == 0)
			{
				return;
			}

			UltraTreeNode itemNode = this.memberListBox.SelectedNodes[0];
			
			// A list keeps its other members; a single value is cleared and Add is re-enabled.
			if (isMultiValue)
			{
				string item = itemNode.Text;
				
				itemNode.Remove();

				((IList)propertyValue).Remove(dict_stringValue[item]);
				// Must follow the list removal above, which looks the instance up by this key;
				// IList.Remove drops the first element equal to it.
				dict_stringValue.Remove(item);

				this.memberPropertyGrid.SelectedObject = null;
			}
			else
			{
				string item = itemNode.Text;
				itemNode.Remove();
				propertyValue = null;
				dict_stringValue.Remove(item);

				this.memberPropertyGrid.SelectedObject = null;
				this.addBtn.Enabled = true;

				removed = true;
			}
		}

		/// <summary>
		/// Nothing happens without a selected type. CreateInstance needs a public parameterless
		/// constructor on the chosen type and throws without one; the grid switches to the new
		/// object only when it is IConfig.
		/// </summary>
		private void addBtn_Click(object sender, System.EventArgs e)
		{
        			
			if (this.typeListBox.SelectedNodes.Count == 0)
			{
				return;
            }

			// Get the text from the selected item in the list.
			string selectedText = this.typeListBox.SelectedNodes[0].Text;
			// Stays null when the type is unknown or not IConfig, and that null is still added as
			// a member.
			IConfig obj = null;
				
			// Add the new item to the sending list.
			if (dict_stringType.ContainsKey(selectedText))
			{
				Type type = dict_stringType[selectedText];

				obj = Activator.CreateInstance(type) as IConfig;

				if (obj != null)
				{
					// New instances get their type name as ID.
					obj.ID = type.Name;
                    
					this.memberPropertyGrid.SelectedObject = obj;
				}
			}

			if (!isMultiValue)
			{
				// A single value always uses the "1." prefix, so its key is overwritten rather
				// than duplicated.
				this.memberListBox.Nodes.Add("1." + selectedText);
				propertyValue = obj;

				dict_stringValue["1." + selectedText] = obj;
			}
			else
			{
				addedValues++;
				if (propertyValue == null)
				{
					// Created only when Value never supplied a list, so a dialog started empty
					// returns an ArrayList.
					propertyValue = new ArrayList();
				}
				// The counter is bumped first so numbering starts at 1.
				this.memberListBox.Nodes.Add(addedValues + "."  + selectedText);
				((IList)propertyValue).Add(obj);

				// Example: with addedValues already 2 and type Foo, this stores "3.Foo";
				// Dictionary.Add throws ArgumentException if that label is already present.
				dict_stringValue.Add(addedValues + "." + selectedText,  obj);
			}
		
			// In single mode addBtnDisable was set by IsMultiValue, so each add switches Add off
			// until a removal turns it back on.
			if (addBtnDisable)
			{
				this.addBtn.Enabled = false;
			}
			
			else if (removed)
			{
				this.addBtn.Enabled = false;
				removed = false;
				addBtnDisable = true;
			}
		}

		/// <summary>
		/// Runs after a member node is selected and puts the stored instance into the grid; no
		/// selected node, or text missing from the map, leaves the grid unchanged.
		/// </summary>
		private void memberListBox_SelectedValueChanged(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			if (this.memberListBox.SelectedNodes.Count == 0)
			{
				return;
			}

			// Get the text from the selected item in the list.
			string selectedText = this.memberListBox.SelectedNodes[0].Text;

			// Add the new item to the sending list.
			if (dict_stringValue.ContainsKey(selectedText))
			{
				object obj = dict_stringValue[selectedText];
				this.memberPropertyGrid.SelectedObject = obj;
			}
		}

		#region Add value from another property...

		/// <summary>
		/// Reads propertyValue, so Value assigns that field first. Labels come from each object's
		/// runtime type Name: loading [Foo, Bar] with addedValues at 0 gives "1.Foo" and "2.Bar",
		/// and a null element throws NullReferenceException at GetType.
		/// </summary>
		void ShowPropertyValue()
		{
			if (this.isMultiValue)
			{
				// Loaded members take prefixes in list order, continuing addedValues so later adds
				// never clash.
				foreach (object value in (IList)this.propertyValue)
				{
					Type type = value.GetType();
					this.addedValues++;
					this.memberListBox.Nodes.Add(addedValues + "." + type.Name);
					dict_stringValue.Add(addedValues + "." + type.Name, value);
				}
			}
			else
			{	
				// Throws if propertyValue is null; Value returns early on null so this is not
				// reached from there.
				this.memberListBox.Nodes.Add("1." + this.propertyValue.GetType().Name);
				dict_stringValue["1." + this.propertyValue.GetType().Name] = this.propertyValue;

			}
		}

		#endregion

		#region Dialog Properties...

		public PropertyGrid GetDialogPropertyGrid()
		{
			return this.memberPropertyGrid;
		}

		/// <summary>
		/// Whatever is placed here is replaced by the next IConfig add, by a member selection or by
		/// a removal.
		/// </summary>
		public void SetDialogSelectedObject(object value)
		{
			this.memberPropertyGrid.SelectedObject = value;
		}

		public List<Type> TypeList
		{
			get { return typeList; }
			// Types whose Name is already present are skipped in both the tree and the map.
			set
			{
				// The getter returns this latest list, while the tree and the map keep types from
				// earlier assignments: setting [A, B] and then [B, C] lists A, B and C.
				typeList = value;

				foreach (Type t in typeList)
				{
					if (!this.dict_stringType.ContainsKey(t.Name))
					{
						this.typeListBox.Nodes.Add(t.Name);
						dict_stringType.Add(t.Name, t);
					}
				}
			}
		}

		public bool IsMultiValue
		{
			get { return isMultiValue; }
			set
			{
				// Setting true later does not clear addBtnDisable.
				isMultiValue = value;
				// Single-value mode starts with Add disabled after the first add.
				if (!isMultiValue)
				{
					addBtnDisable = true;
				}
			}
		}

		public object Value
		{
			// For IConfig values and for any list this is a copy, not the object the caller passed
			// in.
			get { return propertyValue; }
			set
			{
				// Null leaves the dialog empty and propertyValue unset.
				if (value == null)
				{
					return;
				}

				// IsMultiValue must be set before Value, since it decides whether value is treated
				// as a list.
				if (isMultiValue)
				{
					// Needs a public parameterless constructor on the list type; the new list
					// holds clones so Cancel leaves the caller's list unchanged.
					IList param = (IList)Activator.CreateInstance(value.GetType());

					foreach (object item in (IList)value)
					{
						// Elements that are not IConfig go into the new list unchanged and are
						// shared with the caller's list.
						if (item is IConfig)
						{
							param.Add(((IConfig)item).Clone());
						}
						else
						{
							param.Add(item);
						}
					}

					this.propertyValue = param;

					// Must follow the assignment above, since it reads propertyValue.
					ShowPropertyValue();
				}
				else
				{
					// A value already exists, so no second one may be added until it is removed.
					this.addBtn.Enabled = false;
					if (value is IConfig)
					{
						// Only IConfig values are cloned; other values are edited in place.
						this.propertyValue = ((IConfig)value).Clone();
					}
					else
					{
						this.propertyValue = value;
					}

					ShowPropertyValue();
				}
			}
		}

		#endregion		

		#endregion

		#region Designer code...

		/// <summary>
		/// Disposing components also disposes the styler and the toolbars manager, which were
		/// created with it as their container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// OK and Cancel only set DialogResult and are bound to Enter and Escape through
		/// AcceptButton and CancelButton, so discarding edits on Cancel depends on the caller not
		/// reading Value. The maximum and minimum sizes are equal, which fixes the window size.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TypedListValuesDialog));
            this.removeBtn = new Infragistics.Win.Misc.UltraButton();
            this.addBtn = new Infragistics.Win.Misc.UltraButton();
            this.memberPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.label = new Infragistics.Win.Misc.UltraLabel();
            this.label2 = new Infragistics.Win.Misc.UltraLabel();
            this.label3 = new Infragistics.Win.Misc.UltraLabel();
            this.typeListBox = new Infragistics.Win.UltraWinTree.UltraTree();
            this.memberListBox = new Infragistics.Win.UltraWinTree.UltraTree();
            this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
            this.ultraToolbarsManager2 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._TypedListValuesDialog_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TypedListValuesDialog_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TypedListValuesDialog_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TypedListValuesDialog_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.cancelBtn = new Infragistics.Win.Misc.UltraButton();
            this.okBtn = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.typeListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memberListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager2)).BeginInit();
            this.SuspendLayout();
            // 
            // removeBtn
            // 
            this.removeBtn.Location = new System.Drawing.Point(144, 224);
            this.removeBtn.Name = "removeBtn";
            this.removeBtn.Size = new System.Drawing.Size(39, 25);
            this.removeBtn.TabIndex = 0;
            this.removeBtn.Text = "<<";
            this.removeBtn.Click += new System.EventHandler(this.removeBtn_Click);
            // 
            // addBtn
            // 
            this.addBtn.Location = new System.Drawing.Point(144, 200);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(39, 25);
            this.addBtn.TabIndex = 1;
            this.addBtn.Text = ">>";
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // memberPropertyGrid
            // 
            this.memberPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.memberPropertyGrid.Location = new System.Drawing.Point(327, 60);
            this.memberPropertyGrid.Name = "memberPropertyGrid";
            this.memberPropertyGrid.Size = new System.Drawing.Size(332, 329);
            this.inboxControlStyler1.SetStyleSettings(this.memberPropertyGrid, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings("", Infragistics.Win.DefaultableBoolean.Default));
            this.memberPropertyGrid.TabIndex = 4;
            // 
            // label
            // 
            appearance3.FontData.BoldAsString = "True";
            appearance3.FontData.SizeInPoints = 11F;
            this.label.Appearance = appearance3;
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point(12, 238);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(75, 19);
            this.label.TabIndex = 7;
            this.label.Text = "Members:";
            // 
            // label2
            // 
            appearance1.FontData.BoldAsString = "True";
            appearance1.FontData.SizeInPoints = 11F;
            appearance1.FontData.StrikeoutAsString = "False";
            this.label2.Appearance = appearance1;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 19);
            this.label2.TabIndex = 8;
            this.label2.Text = "Types:";
            // 
            // label3
            // 
            appearance2.FontData.BoldAsString = "True";
            appearance2.FontData.SizeInPoints = 11F;
            this.label3.Appearance = appearance2;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(327, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 19);
            this.label3.TabIndex = 9;
            this.label3.Text = "Properties:";
            // 
            // typeListBox
            // 
            this.typeListBox.Location = new System.Drawing.Point(12, 60);
            this.typeListBox.Name = "typeListBox";
            this.typeListBox.ShowLines = false;
            this.typeListBox.ShowRootLines = false;
            this.typeListBox.Size = new System.Drawing.Size(309, 134);
            this.typeListBox.TabIndex = 11;
            // 
            // memberListBox
            // 
            this.memberListBox.Location = new System.Drawing.Point(12, 255);
            this.memberListBox.Name = "memberListBox";
            this.memberListBox.ShowLines = false;
            this.memberListBox.ShowRootLines = false;
            this.memberListBox.Size = new System.Drawing.Size(309, 134);
            this.memberListBox.TabIndex = 10;
            // 
            // ultraToolbarsManager2
            // 
            this.ultraToolbarsManager2.DesignerFlags = 1;
            this.ultraToolbarsManager2.DockWithinContainer = this;
            this.ultraToolbarsManager2.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager2.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedFixedSingle;
            // 
            // _TypedListValuesDialog_Toolbars_Dock_Area_Left
            // 
            this._TypedListValuesDialog_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TypedListValuesDialog_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._TypedListValuesDialog_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._TypedListValuesDialog_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TypedListValuesDialog_Toolbars_Dock_Area_Left.InitialResizeAreaExtent = 4;
            this._TypedListValuesDialog_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 31);
            this._TypedListValuesDialog_Toolbars_Dock_Area_Left.Name = "_TypedListValuesDialog_Toolbars_Dock_Area_Left";
            this._TypedListValuesDialog_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(4, 403);
            this._TypedListValuesDialog_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager2;
            // 
            // _TypedListValuesDialog_Toolbars_Dock_Area_Right
            // 
            this._TypedListValuesDialog_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TypedListValuesDialog_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._TypedListValuesDialog_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._TypedListValuesDialog_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TypedListValuesDialog_Toolbars_Dock_Area_Right.InitialResizeAreaExtent = 4;
            this._TypedListValuesDialog_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(641, 31);
            this._TypedListValuesDialog_Toolbars_Dock_Area_Right.Name = "_TypedListValuesDialog_Toolbars_Dock_Area_Right";
            this._TypedListValuesDialog_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(4, 403);
            this._TypedListValuesDialog_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager2;
            // 
            // _TypedListValuesDialog_Toolbars_Dock_Area_Top
            // 
            this._TypedListValuesDialog_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TypedListValuesDialog_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._TypedListValuesDialog_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._TypedListValuesDialog_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TypedListValuesDialog_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._TypedListValuesDialog_Toolbars_Dock_Area_Top.Name = "_TypedListValuesDialog_Toolbars_Dock_Area_Top";
            this._TypedListValuesDialog_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(645, 31);
            this._TypedListValuesDialog_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager2;
            // 
            // _TypedListValuesDialog_Toolbars_Dock_Area_Bottom
            // 
            this._TypedListValuesDialog_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TypedListValuesDialog_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._TypedListValuesDialog_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._TypedListValuesDialog_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TypedListValuesDialog_Toolbars_Dock_Area_Bottom.InitialResizeAreaExtent = 4;
            this._TypedListValuesDialog_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 434);
            this._TypedListValuesDialog_Toolbars_Dock_Area_Bottom.Name = "_TypedListValuesDialog_Toolbars_Dock_Area_Bottom";
            this._TypedListValuesDialog_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(645, 4);
            this._TypedListValuesDialog_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager2;
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(522, 395);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(100, 25);
            this.cancelBtn.TabIndex = 2;
            this.cancelBtn.Text = "Cancel";
            // 
            // okBtn
            // 
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okBtn.Location = new System.Drawing.Point(416, 395);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(100, 25);
            this.okBtn.TabIndex = 3;
            this.okBtn.Text = "OK";
            // 
            // TypedListValuesDialog
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(645, 438);
            this.Controls.Add(this.typeListBox);
            this.Controls.Add(this.memberListBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.removeBtn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.addBtn);
            this.Controls.Add(this.label);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.memberPropertyGrid);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this._TypedListValuesDialog_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._TypedListValuesDialog_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._TypedListValuesDialog_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._TypedListValuesDialog_Toolbars_Dock_Area_Bottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(645, 438);
            this.MinimumSize = new System.Drawing.Size(645, 438);
            this.Name = "TypedListValuesDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings("", Infragistics.Win.DefaultableBoolean.Default));
            this.Text = "Typed list values manager";
            ((System.ComponentModel.ISupportInitialize)(this.typeListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memberListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		
		#endregion
	}
}
