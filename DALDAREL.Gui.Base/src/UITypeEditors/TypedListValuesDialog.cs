/*
 * Edits a config value, either one object or a list of them, using the types given in TypeList.
 * The caller sets IsMultiValue and then Value, which copies the input and labels each member. The
 * user can add instances of the listed types, select a member to edit it in the property grid, or
 * remove one, and the caller then reads Value back. Two dictionaries keyed by display text link
 * the list boxes to the types and to the instances. The _addBtnDisable and _removed flags keep
 * single-value mode to one member at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DALDAREL.Gui.Base.UITypeEditors
{
    /// <summary>
    /// Dialog for building a single config value or a list of configs from a fixed set of types.
    /// Entries are labelled "n." plus the type name.
    /// </summary>
    public class TypedListValuesDialog : Form
    {
        /// <summary>
        /// Event handlers are attached inside InitializeComponent, but the types and the value
        /// still have to be supplied through TypeList, IsMultiValue and Value.
        /// </summary>
        public TypedListValuesDialog()
        {
            InitializeComponent();
        }

        #region UI Events

        /// <summary>
        /// With no member selected nothing happens; in both modes the grid is cleared so it no
        /// longer shows the removed object.
        /// </summary>
        private void removeBtn_Click(object sender, EventArgs e)
        {
            if (memberListBox.SelectedItem != null)
            {
                // In multi-value mode the entry is removed from both the list and the label map,
                // and the grid is cleared.
                if (_isMultiValue)
                {
                    string selItem = (string)memberListBox.SelectedItem;

                    memberListBox.Items.Remove(selItem);

                    ((IList)_propertyValue).Remove(dict_stringValue[selItem]);
                    // This must come after the list removal above, which reads the instance
                    // through this key; swapping the two lines makes the indexer throw
                    // KeyNotFoundException. IList.Remove drops the first element equal to that
                    // instance.
                    dict_stringValue.Remove(selItem);
                    memberPropertyGrid.SelectedObject = null;                 
                }
                else
                {
                    string selItem = (string)memberListBox.SelectedItem;

                    memberListBox.Items.Remove(selItem);

                    // Single-value removal empties the value and turns Add back on; _removed lets
                    // the next Add turn it off again.
                    _propertyValue = null;
                    dict_stringValue.Remove(selItem);                    
                    memberPropertyGrid.SelectedObject = null;
                    
                    addBtn.Enabled = true;
                    _removed = true;
                }
            }
        }
        #endregion        
     

        /// <summary>
        /// Type names are keys, so two types with the same Name show only the first.
        /// </summary>
        private readonly Dictionary<string, Type> dict_stringType = new Dictionary<string, Type>();
        /// <summary>
        /// Maps a member label such as "2.Foo" to its instance; every add or load puts a label in
        /// memberListBox and an entry here, and removal takes both out.
        /// </summary>
        private readonly Dictionary<string, object> dict_stringValue = new Dictionary<string, object>();

        /// <summary>
        /// Nothing happens without a selected type. CreateInstance needs a public parameterless
        /// constructor and throws without one. A type that is not IConfig leaves item null and the
        /// grid unchanged, and that null is still stored as a member.
        /// </summary>
        private void addBtn_Click(object sender, EventArgs e)
        {
            if (typeListBox.SelectedItem != null)
            {
                string selItem = (string)typeListBox.SelectedItem;
                                
                DALDAREL.Core.Base.Configuration.IConfig item = null;

                if (dict_stringType.ContainsKey(selItem))
                {
                    Type type = dict_stringType[selItem];
                  
                    item = Activator.CreateInstance(type) as DALDAREL.Core.Base.Configuration.IConfig;

                    if (item != null)
                    {
                        //set default value 
                        item.ID = type.Name;                                                        
                    
                        //show the new instance in the grid
                        memberPropertyGrid.SelectedObject = item;
                    }
                }

                if (!_isMultiValue)
                {
                    // Single value always uses the label "1.", so a new add replaces the map entry
                    // for the same type.
                    memberListBox.Items.Add("1." + selItem);
                    
                    _propertyValue = item;

                    dict_stringValue["1." + selItem] = item;
                }
                else
                {
                    // The counter only grows, so labels stay unique after removals: removing "2.X"
                    // and adding X gives "3.X".
                    _addedValues++;
                    // Example: with _addedValues at 2 and type Foo selected, the counter becomes 3
                    // and the label is "3.Foo".
                    memberListBox.Items.Add(_addedValues + "." + selItem);
                   

                    // If Value was never set, the list starts as an ArrayList; otherwise it is the
                    // copy built by Value, of the caller's list type.
                    if (_propertyValue == null)
                        _propertyValue = new ArrayList();
                    ((IList)_propertyValue).Add(item);
                    // Add throws on a duplicate label, unlike the indexer used in single mode.
                    dict_stringValue.Add(_addedValues + "." + selItem, item);
                }
                    
                // In single mode Add stays off after one item; after a removal it is turned on
                // once and then off again.
                if(_addBtnDisable)
                    addBtn.Enabled = false;
                else if(_removed)
                {
                    addBtn.Enabled = false;
                    _removed = false;
                    _addBtnDisable = true;
                }
            }
        }

        /// <summary>
        /// Shows the instance stored for the chosen label; a cleared selection or an unknown label
        /// leaves the grid as it is.
        /// </summary>
        private void memberListBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (memberListBox.SelectedItem != null)
            {
                string selItem = (string)memberListBox.SelectedItem;

                if (dict_stringValue.ContainsKey(selItem))
                {
                    object value = dict_stringValue[selItem];
                    memberPropertyGrid.SelectedObject = value;
                }
            }
        }        
        #region Methods

        /// <summary>
        /// Reads _propertyValue, so Value assigns that field first. Labels use each object's
        /// runtime type Name, which need not be in the type list: loading [Foo, Bar, Foo] with the
        /// counter at 0 gives "1.Foo", "2.Bar", "3.Foo".
        /// </summary>
        private void ShowPropertyValue()
        {
            if (_isMultiValue)
            {   
                // Numbering continues from _addedValues, so later adds follow the loaded items.
                foreach (object item in (IList) _propertyValue)
                {
                    // A null element in the list throws NullReferenceException here.
                    Type itemType = item.GetType();
                    _addedValues++;
                    memberListBox.Items.Add(_addedValues + "." + itemType.Name);

                    dict_stringValue.Add(_addedValues + "." + itemType.Name, item);
                }
            }
            else
            {                
                // A single value is labelled "1." plus its runtime type Name, and the indexer
                // below overwrites any earlier entry under that label.
                memberListBox.Items.Add("1." + _propertyValue.GetType().Name);
                dict_stringValue["1." + _propertyValue.GetType().Name] = _propertyValue;
            }
        }

        public PropertyGrid GetDialogPropertyGrid()
        {
            return memberPropertyGrid;
        }

        /// <summary>
        /// Whatever is placed here is replaced by the next add of an IConfig type, by a member
        /// selection or by a removal.
        /// </summary>
        public void SetDialogSelectedObject(object value)
        {
            memberPropertyGrid.SelectedObject = value;
        }
        #endregion

        #region Fields        

        /// <summary>
        /// _addBtnDisable is set by IsMultiValue(false) and by an add after a removal; _removed is
        /// set only by a single-mode removal.
        /// </summary>
        private bool _addBtnDisable;
        private bool _removed;
        private bool _isMultiValue;
        private object _propertyValue;
        /// <summary>
        /// Counts every label handed out in multi mode and is never reset, not even by a later
        /// Value assignment.
        /// </summary>
        private int _addedValues;
        private ArrayList _selectedTypes = new ArrayList();
        private List<Type> _typeList = new List<Type>();
        #endregion

        #region Properties        


        /// <summary>
        /// Each type whose Name is not yet present is added to the type box and to the map, and
        /// neither is cleared, so assignments add up. Example: setting [A, B] and then [B, C] shows
        /// A, B and C, while the getter returns [B, C].
        /// </summary>
        public List<Type> TypeList
        {
            get { return _typeList; }
            set
            {
                _typeList = value;
                foreach (Type type in _typeList)
                {
                    if (!dict_stringType.ContainsKey(type.Name))
                    {
                        typeListBox.Items.Add(type.Name);
                        dict_stringType.Add(type.Name, type);
                    }
                }
            }
        }
        
        /// <summary>
        /// Set this before Value; Value branches on it and casts to IList in multi mode.
        /// </summary>
        public bool IsMultiValue
        {
            get { return _isMultiValue; }
            set
            {
                // Setting true afterwards does not clear _addBtnDisable, so Add would still switch
                // off after each add.
                _isMultiValue = value;
                if (!_isMultiValue)
                {
                    _addBtnDisable = true;         
                }
            }
        }        

        /// <summary>
        /// Null is ignored. Items are cloned when they are IConfig, so editing in the dialog leaves
        /// the caller's object alone until the new Value is read back.
        /// </summary>
        public object Value
        {
            // Returns the dialog's copy: an IList in multi mode, and in single mode the edited
            // object, or null after a removal.
            get { return _propertyValue; }
            set
            {
                if (value == null)
                    return;

                if (_isMultiValue)
                {                 
                    // Instanciate 
                    IList newList = (IList)Activator.CreateInstance(value.GetType()); 

                    // IConfig elements are cloned and other elements are added unchanged; a list
                    // type without a public parameterless constructor makes CreateInstance throw
                    // MissingMethodException.
                    foreach (object item in (IList)value)
                    {
                        DALDAREL.Core.Base.Configuration.IConfig config = item as DALDAREL.Core.Base.Configuration.IConfig;
                        newList.Add(config != null ? config.Clone() : item);
                    }

                    _propertyValue = newList;
                   
                    ShowPropertyValue();
                }
                else
                {                
                    // Loading a single value disables Add until it is removed.
                    addBtn.Enabled = false;

                    DALDAREL.Core.Base.Configuration.IConfig config = value as DALDAREL.Core.Base.Configuration.IConfig;
                    // A value that is not IConfig is held as the same object, so grid edits change
                    // the caller's instance directly.
                    _propertyValue = config != null ? config.Clone() : value; 
                    
                    ShowPropertyValue();
                }
            }
        }
        #endregion       

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private Button removeBtn;
        private Button addBtn;
        private Button cancelBtn;
        private Button okBtn;
        private PropertyGrid memberPropertyGrid;
        private ListBox memberListBox;
        /// <summary>
        /// Item texts in memberListBox are keys of dict_stringValue and those in typeListBox are
        /// keys of dict_stringType, so a list box may only change together with its map.
        /// </summary>
        private ListBox typeListBox;
        private Label label;
        private Label label2;
        private Label label3;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// OK and Cancel only set DialogResult and are bound to Enter and Escape through
        /// AcceptButton and CancelButton; the dialog never restores Value on Cancel, so the caller
        /// decides whether to read it.
        /// </summary>
        private void InitializeComponent()
        {
            removeBtn = new Button();
            addBtn = new Button();
            cancelBtn = new Button();
            okBtn = new Button();
            memberPropertyGrid = new PropertyGrid();
            memberListBox = new ListBox();
            typeListBox = new ListBox();
            label = new Label();
            label2 = new Label();
            label3 = new Label();
            SuspendLayout();          
            // 
            // removeBtn
            // 
            removeBtn.Location = new System.Drawing.Point(224, 343);
            removeBtn.Name = "removeBtn";
            removeBtn.Size = new System.Drawing.Size(100, 25);
            removeBtn.TabIndex = 0;
            removeBtn.Text = "Remove";
            removeBtn.Click += new EventHandler(removeBtn_Click);
            // 
            // addBtn
            // 
            addBtn.Location = new System.Drawing.Point(224, 165);
            addBtn.Name = "addBtn";
            addBtn.Size = new System.Drawing.Size(100, 25);
            addBtn.TabIndex = 1;
            addBtn.Text = "Add";
            addBtn.Click += new EventHandler(addBtn_Click);
            // 
            // cancelBtn
            // 
            cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelBtn.Location = new System.Drawing.Point(524, 343);
            cancelBtn.Name = "cancelBtn";
            cancelBtn.Size = new System.Drawing.Size(100, 25);
            cancelBtn.TabIndex = 2;
            cancelBtn.Text = "Cancel";
            // 
            // okBtn
            // 
            okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            okBtn.Location = new System.Drawing.Point(418, 343);
            okBtn.Name = "okBtn";
            okBtn.Size = new System.Drawing.Size(100, 25);
            okBtn.TabIndex = 3;
            okBtn.Text = "OK";
            // 
            // memberPropertyGrid
            // 
            memberPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            memberPropertyGrid.Location = new System.Drawing.Point(330, 25);
            memberPropertyGrid.Name = "memberPropertyGrid";
            memberPropertyGrid.Size = new System.Drawing.Size(294, 312);
            memberPropertyGrid.TabIndex = 4;
            // 
            // memberListBox
            // 
            memberListBox.FormattingEnabled = true;
            memberListBox.Location = new System.Drawing.Point(15, 203);
            memberListBox.Name = "memberListBox";
            memberListBox.Size = new System.Drawing.Size(309, 134);
            memberListBox.TabIndex = 5;
            memberListBox.SelectedValueChanged += new EventHandler(memberListBox_SelectedValueChanged);
            // 
            // typeListBox
            // 
            typeListBox.FormattingEnabled = true;
            typeListBox.Location = new System.Drawing.Point(15, 25);
            typeListBox.Name = "typeListBox";
            typeListBox.Size = new System.Drawing.Size(309, 134);
            typeListBox.TabIndex = 6;
            // 
            // label
            // 
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, 187);
            label.Name = "label";
            label.Size = new System.Drawing.Size(53, 13);
            label.TabIndex = 7;
            label.Text = "Members:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 9);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(39, 13);
            label2.TabIndex = 8;
            label2.Text = "Types:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(352, 9);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(57, 13);
            label3.TabIndex = 9;
            label3.Text = "Properties:";
            // 
            // Dialog
            // 
            AcceptButton = okBtn;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = cancelBtn;
            ClientSize = new System.Drawing.Size(636, 380);
            Controls.Add(label3);            
            Controls.Add(label2);
            Controls.Add(label);           
            Controls.Add(typeListBox);
            Controls.Add(memberListBox);
            Controls.Add(memberPropertyGrid);
            Controls.Add(okBtn);
            Controls.Add(cancelBtn);
            Controls.Add(addBtn);
            Controls.Add(removeBtn);            
            Name = "Dialog";
            Text = "Dialog";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion        
    }
}
