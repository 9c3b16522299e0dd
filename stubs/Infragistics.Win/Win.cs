// Stand-in for Infragistics Windows Forms (not served by any registry): the shared types, editors,
// buttons, labels, tree, app styling and the grid helpers, on plain Windows Forms. Only what
// DALDAREL.Gui.Infragistic calls; styling and the grid do nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum HAlign { Default, Left, Center, Right }
    public enum UIElementBorderStyle { Default, None, Dashed, Etched, Inset, InsetSoft, Raised, RaisedSoft, Solid }
    public enum UIElementButtonStyle { Default, Borderless, Button, Button3D, Button3DOldStyle, ButtonSoft, ButtonSoftExtended, Flat, FlatBorderless, Office2003ToolbarButton, OfficeXPToolbarButton, Popup, PopupBorderless, PopupSoft, PopupSoftBorderless, VisualStudio2005Button, WindowsXPCommandButton }
    public enum GradientStyle { Default, None, BackwardDiagonal, Circular, Elliptical, ForwardDiagonal, Horizontal, HorizontalBump, Rectangular, Vertical, VerticalBump }
    public enum ScaleImage { OnlyWhenNeeded, Always, Never }

    [Serializable]
    public class FontData
    {
        public string BoldAsString { get; set; }
        public string StrikeoutAsString { get; set; }
        public float SizeInPoints { get; set; }
    }

    [Serializable]
    public class Appearance
    {
        public FontData FontData { get; } = new FontData();
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public HAlign TextHAlign { get; set; }
    }

    public class UIElementMargins
    {
        /// <summary>
        /// The four margins are dropped; the real class keeps them.
        /// </summary>
        public UIElementMargins(int left, int top, int right, int bottom) { }
    }
}

namespace Infragistics.Win.AppStyling
{
    public static class StyleManager
    {
        public static void Load(Stream stream) { }
    }
}

namespace Infragistics.Win.AppStyling.Runtime
{
    public class InboxControlStyleSettings
    {
        public InboxControlStyleSettings(string styleSetName, DefaultableBoolean useOsThemes) { }
    }

    public class InboxControlStyler : Component, ISupportInitialize
    {
        public InboxControlStyler(IContainer container) { container.Add(this); }
        public void SetStyleSettings(Control control, InboxControlStyleSettings settings) { }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.Misc
{
    public class UltraButton : Button { }

    public class UltraLabel : Label
    {
        public Appearance Appearance { get; set; }
    }
}

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UltraCheckEditor : CheckBox { }
}

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTreeNode : TreeNode
    {
        public UltraTreeNode(string text) : base(text) { }
    }

    public class SelectEventArgs : EventArgs { }
    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

    /// <summary>A tree view whose nodes are UltraTreeNodes; the selected node is the one selection.</summary>
    public class UltraTree : TreeView, ISupportInitialize
    {
        public new event AfterNodeSelectEventHandler AfterSelect;

        public new NodesCollection Nodes { get { return new NodesCollection(base.Nodes); } }

        /// <summary>
        /// Returns a new list of at most one node on each read, so changing it selects nothing; the
        /// real tree allows several selected nodes in a live collection.
        /// </summary>
        public List<UltraTreeNode> SelectedNodes
        {
            get { return SelectedNode == null ? new List<UltraTreeNode>() : new List<UltraTreeNode> { (UltraTreeNode)SelectedNode }; }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            AfterSelect?.Invoke(this, new SelectEventArgs());
        }

        public void BeginInit() { }
        public void EndInit() { }

        public class NodesCollection
        {
            private readonly TreeNodeCollection nodes;
            internal NodesCollection(TreeNodeCollection nodes) { this.nodes = nodes; }
            public UltraTreeNode Add(string text)
            {
                UltraTreeNode node = new UltraTreeNode(text);
                nodes.Add(node);
                return node;
            }
        }
    }
}

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabStyle { Default, VisualStudio2005 }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle { Continuous, Segmented, SegmentedPartial }
}

namespace Infragistics.Win.UltraWinDataSource
{
    public class UltraDataRow
    {
        public int Index { get; set; }
        public UltraDataRow ParentRow { get; set; }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public enum AllowAddNew { Default, No, FixedAddRowOnTop }

    public class UltraGridOverride
    {
        public AllowAddNew AllowAddNew { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
    }

    public class UltraGridBand
    {
        public UltraGridOverride Override { get; } = new UltraGridOverride();
    }

    public class UltraGridLayout
    {
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public List<UltraGridBand> Bands { get; } = new List<UltraGridBand>();
    }

    public class RowsCollection : List<UltraGridRow>
    {
        /// <summary>
        /// Takes the row at that position in this list; the real method looks for the row whose
        /// list index matches, which can differ once rows are sorted or filtered.
        /// </summary>
        public UltraGridRow GetRowWithListIndex(int index) { return this[index]; }
    }

    public class UltraChildBand
    {
        public RowsCollection Rows { get; } = new RowsCollection();
    }

    public class UltraGridRow
    {
        public object ListObject { get; set; }
        public List<UltraChildBand> ChildBands { get; } = new List<UltraChildBand>();
    }

    public class UltraGrid : Control
    {
        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();
        public RowsCollection Rows { get; } = new RowsCollection();
    }
}

namespace Infragistics.Win.UltraWinGrid.Resources
{
    public static class Customizer
    {
        /// <summary>
        /// The value is dropped, so texts keep their defaults; the real Customizer replaces the
        /// named resource string with it.
        /// </summary>
        public static void SetCustomizedString(string resourceName, string value) { }
    }
}
