// Stand-in for Infragistics Windows Forms (not served by any registry): the toolbars manager,
// its toolbars, menus and tools, on plain Windows Forms strips. Only what
// DALDAREL.Gui.Infragistic calls; the ribbon only holds its values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum ToolbarStyle { Default, OfficeXP }
    public enum FormDisplayStyle { Default, RoundedFixedSingle }
    public enum DockedPosition { Top, Bottom, Left, Right }
    public enum MdiWindowListCommandDisplayStyle { Default, Show, Hide }
    public enum ToolDisplayStyle { Default, DefaultForToolType, ImageAndText, ImageOnlyOnToolbars, TextOnlyAlways, TextOnlyInMenus }
    public enum DropDownArrowStyle { Default, None, Standard, Segmented, SegmentedStateButton }

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; }
    }
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class Ribbon
    {
        public bool Visible { get; set; }
        public object Tag { get; set; }
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public RibbonTab SelectedTab { get; set; }
    }

    public class RibbonTab
    {
        public string Key { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; }
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
        public RibbonTab UnderlyingTab { get; set; }
        public Ribbon Ribbon { get; set; }
    }

    public class RibbonGroup
    {
        public string Key { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; }
        public RibbonTab Tab { get; set; }
    }

    /// <summary>Caption, visibility and enabled state shared by a tool and all its instances.</summary>
    public class SharedProps
    {
        internal readonly List<ToolStripItem> Items = new List<ToolStripItem>();
        private string caption = "";
        private bool visible = true, enabled = true;

        public string Caption { get { return caption; } set { caption = value; Items.ForEach(i => i.Text = value); } }
        public bool Visible { get { return visible; } set { visible = value; Items.ForEach(i => i.Visible = value); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Items.ForEach(i => i.Enabled = value); } }
    }

    public class InstanceProps
    {
        public ToolDisplayStyle DisplayStyle { get; set; }
    }

    /// <summary>A tool; a root tool lives in the manager, instances on toolbars and menus share its SharedProps.</summary>
    public abstract class ToolBase
    {
        internal UltraToolbarsManager Manager;

        protected ToolBase(string key) { Key = key; }

        public string Key { get; set; }
        public object Tag { get; set; }
        public SharedProps SharedProps { get; private set; } = new SharedProps();
        public InstanceProps InstanceProps { get; private set; } = new InstanceProps();
        public RibbonGroup OwningRibbonGroup { get; set; }

        internal ToolBase CreateInstance()
        {
            ToolBase instance = (ToolBase)MemberwiseClone();
            instance.InstanceProps = new InstanceProps();
            return instance;
        }

        internal virtual ToolStripMenuItem CreateItem()
        {
            // Items show the caption text only; InstanceProps.DisplayStyle and images are not
            // applied as they are by the real tools.
            ToolStripMenuItem item = new ToolStripMenuItem(SharedProps.Caption) { Name = Key, Visible = SharedProps.Visible, Enabled = SharedProps.Enabled };
            SharedProps.Items.Add(item);
            return item;
        }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }

        internal override ToolStripMenuItem CreateItem()
        {
            ToolStripMenuItem item = base.CreateItem();
            item.Click += delegate { Manager.OnToolClick(this); };
            return item;
        }
    }

    /// <summary>
    /// StateButtonTool keeps no checked state here, and each of these tools shows as a plain
    /// clickable menu item, whereas the real tools show a toggle, an edit box, a list, a label, a
    /// font list and a colour picker.
    /// </summary>
    public class StateButtonTool : ButtonTool { public StateButtonTool(string key) : base(key) { } }
    public class TextBoxTool : ButtonTool { public TextBoxTool(string key) : base(key) { } }
    public class ListTool : ButtonTool { public ListTool(string key) : base(key) { } }
    public class LabelTool : ButtonTool { public LabelTool(string key) : base(key) { } }
    public class FontListTool : ButtonTool { public FontListTool(string key) : base(key) { } }
    public class PopupColorPickerTool : ButtonTool { public PopupColorPickerTool(string key) : base(key) { } }

    /// <summary>
    /// The Display...Command settings are only held, and this tool's item is one plain entry, not
    /// the real list of open MDI child windows with its arrange commands.
    /// </summary>
    public class MdiWindowListTool : ButtonTool
    {
        public MdiWindowListTool(string key) : base(key) { }
        public MdiWindowListCommandDisplayStyle DisplayArrangeIconsCommand { get; set; }
        public MdiWindowListCommandDisplayStyle DisplayCascadeCommand { get; set; }
        public MdiWindowListCommandDisplayStyle DisplayCloseWindowsCommand { get; set; }
        public MdiWindowListCommandDisplayStyle DisplayMinimizeCommand { get; set; }
        public MdiWindowListCommandDisplayStyle DisplayTileHorizontalCommand { get; set; }
        public MdiWindowListCommandDisplayStyle DisplayTileVerticalCommand { get; set; }
    }

    /// <summary>A menu; its tools (shared by all instances) show in its drop down.</summary>
    public class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key) : base(key) { Tools = new ToolsCollection(() => Manager); }
        public ToolsCollection Tools { get; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        internal override ToolStripMenuItem CreateItem()
        {
            ToolStripMenuItem item = base.CreateItem();
            foreach (ToolBase tool in Tools)
                item.DropDownItems.Add(tool.CreateItem());
            return item;
        }
    }

    /// <summary>Tools keyed by Key: root tools of a manager, or instances on a toolbar or menu.</summary>
    public class ToolsCollection : IEnumerable
    {
        private readonly List<ToolBase> tools = new List<ToolBase>();
        private readonly Func<UltraToolbarsManager> manager;

        internal ToolsCollection(Func<UltraToolbarsManager> manager) { this.manager = manager; }

        public ToolBase this[string key] { get { return tools.Find(t => t.Key == key); } }

        public void Add(ToolBase tool)
        {
            tool.Manager = manager();
            tools.Add(tool);
        }

        public ToolBase AddTool(string key)
        {
            ToolBase instance = manager().Tools[key].CreateInstance();
            tools.Add(instance);
            return instance;
        }

        public void Clear() { tools.Clear(); }
        public IEnumerator GetEnumerator() { return tools.GetEnumerator(); }
    }

    public class UltraToolbar
    {
        internal UltraToolbarsManager Manager;

        public UltraToolbar(string key) { Key = key; Tools = new ToolsCollection(() => Manager); }
        public string Key { get; }
        public bool IsMainMenuBar { get; set; }
        public ToolsCollection Tools { get; }
    }

    public class ToolbarsCollection : Collection<UltraToolbar>
    {
        private readonly UltraToolbarsManager manager;
        internal ToolbarsCollection(UltraToolbarsManager manager) { this.manager = manager; }

        protected override void InsertItem(int index, UltraToolbar item)
        {
            item.Manager = manager;
            base.InsertItem(index, item);
            manager.OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            manager.OnChanged();
        }
    }

    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        internal event EventHandler Changed;

        public UltraToolbarsManager() { Toolbars = new ToolbarsCollection(this); Tools = new ToolsCollection(() => this); }
        public UltraToolbarsManager(IContainer container) : this() { container.Add(this); }

        public event ToolClickEventHandler ToolClick;

        public ToolbarsCollection Toolbars { get; }
        public ToolsCollection Tools { get; }
        /// <summary>
        /// Appearance, Style, FormDisplayStyle, Office2007UICompatibility and MdiParentManager are
        /// only held; the real manager uses them to style the toolbars and form and to merge MDI
        /// child toolbars.
        /// </summary>
        public Appearance Appearance { get; set; }
        public ToolbarStyle Style { get; set; }
        public Ribbon Ribbon { get; } = new Ribbon();
        public UltraToolbarsManager MdiParentManager { get; set; }
        public int DesignerFlags { get; set; }
        public Control DockWithinContainer { get; set; }
        public Type DockWithinContainerBaseType { get; set; }
        public bool Office2007UICompatibility { get; set; }
        public FormDisplayStyle FormDisplayStyle { get; set; }

        public void BeginInit() { }
        public void EndInit() { OnChanged(); }

        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        internal void OnToolClick(ToolBase tool) { ToolClick?.Invoke(this, new ToolClickEventArgs(tool)); }
    }

    /// <summary>A docking strip of a form; the top area shows the manager's toolbars (the main menu bar as a menu strip).</summary>
    public class UltraToolbarsDockArea : Control
    {
        private UltraToolbarsManager manager;
        private DockedPosition position;

        public int InitialResizeAreaExtent { get; set; }

        public DockedPosition DockedPosition
        {
            get { return position; }
            set
            {
                position = value;
                Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : DockStyle.Right;
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return manager; }
            set
            {
                if (manager != null) manager.Changed -= Rebuild;
                manager = value;
                if (manager != null) manager.Changed += Rebuild;
                Rebuild(this, EventArgs.Empty);
            }
        }

        private void Rebuild(object sender, EventArgs e)
        {
            Controls.Clear();
            // Only a top area builds strips, and it builds every toolbar there; the real dock
            // areas each show the toolbars docked on their own side.
            if (manager == null || position != DockedPosition.Top) return;
            int height = 0;
            foreach (UltraToolbar toolbar in manager.Toolbars)
            {
                ToolStrip strip = toolbar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
                strip.Name = toolbar.Key;
                foreach (ToolBase tool in toolbar.Tools)
                    strip.Items.Add(tool.CreateItem());
                strip.Dock = DockStyle.Top;
                Controls.Add(strip);
                height += strip.PreferredSize.Height;
            }
            Height = height;
        }
    }
}
