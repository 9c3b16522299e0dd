// Stand-in for Infragistics Windows Forms (not served by any registry): docking panes and the
// tabbed MDI manager, on plain Windows Forms panels and MDI children. Only what
// DALDAREL.Gui.Infragistic calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
    public enum DockedLocation { Floating, DockedLeft, DockedRight, DockedBottom, DockedTop }

    public class PaneSettings
    {
        public DefaultableBoolean AllowClose { get; set; }
    }

    /// <summary>A control in a captioned box; Close hides it, Show shows it.</summary>
    public class DockableControlPane
    {
        internal readonly GroupBox Box = new GroupBox { Dock = DockStyle.Fill };

        public DockableControlPane(Control control)
        {
            control.Dock = DockStyle.Fill;
            Box.Controls.Add(control);
        }

        /// <summary>
        /// Only stored: unpinning does not auto-hide the pane here, unlike Infragistics.
        /// </summary>
        public bool Pinned { get; set; }
        public Size Size { get { return Box.Size; } set { Box.Size = value; } }
        public string Text { get { return Box.Text; } set { Box.Text = value; } }
        public void Close() { Box.Visible = false; }
        public void Show() { Box.Visible = true; }
    }

    /// <summary>A panel docked at one side of the host control, holding its panes.</summary>
    public class DockAreaPane
    {
        internal readonly Panel Panel = new Panel();

        public DockAreaPane(DockedLocation location)
        {
            Panel.Dock = location == DockedLocation.DockedLeft ? DockStyle.Left : location == DockedLocation.DockedRight ? DockStyle.Right
                : location == DockedLocation.DockedTop ? DockStyle.Top : location == DockedLocation.DockedBottom ? DockStyle.Bottom : DockStyle.None;
        }

        /// <summary>
        /// AllowClose is only stored; Close hides the pane whatever it says, while Infragistics
        /// uses it to allow or hide closing.
        /// </summary>
        public PaneSettings DefaultPaneSettings { get; } = new PaneSettings();
        /// <summary>
        /// Each read wraps the panel anew and offers only Add, unlike the Infragistics collection,
        /// which holds and indexes the panes.
        /// </summary>
        public PanesCollection Panes { get { return new PanesCollection(Panel); } }
        public Size Size { get { return Panel.Size; } set { Panel.Size = value; } }

        public class PanesCollection
        {
            private readonly Panel panel;
            internal PanesCollection(Panel panel) { this.panel = panel; }
            public void Add(DockableControlPane pane) { panel.Controls.Add(pane.Box); }
        }
    }

    public class UltraDockManager : Component, ISupportInitialize
    {
        public UltraDockManager(IContainer container) { container.Add(this); DockAreas = new DockAreasCollection(this); }

        public Control HostControl { get; set; }
        public DockAreasCollection DockAreas { get; }
        public void BeginInit() { }
        public void EndInit() { }

        public class DockAreasCollection : List<DockAreaPane>
        {
            private readonly UltraDockManager manager;
            internal DockAreasCollection(UltraDockManager manager) { this.manager = manager; }
            public new void Add(DockAreaPane pane)
            {
                base.Add(pane);
                manager.HostControl.Controls.Add(pane.Panel);
            }
        }
    }

    public class UnpinnedTabArea : Control
    {
        public UltraDockManager Owner { get; set; }
    }

    public class AutoHideControl : Control
    {
        public UltraDockManager Owner { get; set; }
    }
}

namespace Infragistics.Win.UltraWinTabbedMdi
{
    public class MdiTab
    {
        internal MdiTab(Form form) { Form = form; }
        internal Form Form { get; }
        public object Tag { get; set; }
        public string Key { get; set; }
        public void Activate() { Form.Activate(); }
    }

    public class MdiTabEventArgs : EventArgs
    {
        public MdiTabEventArgs(MdiTab tab) { Tab = tab; }
        public MdiTab Tab { get; }
    }

    public class CancelableMdiTabEventArgs : CancelEventArgs
    {
        public CancelableMdiTabEventArgs(MdiTab tab) { Tab = tab; }
        public MdiTab Tab { get; }
    }

    public delegate void MdiTabEventHandler(object sender, MdiTabEventArgs e);
    public delegate void CancelableMdiTabEventHandler(object sender, CancelableMdiTabEventArgs e);

    public class TabGroupSettings
    {
        public TabStyle TabStyle { get; set; }
    }

    /// <summary>Keeps one tab per MDI child form and raises the tab events from the form's closing, closed and activated events.</summary>
    public class UltraTabbedMdiManager : Component, ISupportInitialize
    {
        private readonly List<MdiTab> tabs = new List<MdiTab>();

        public UltraTabbedMdiManager(IContainer container) { container.Add(this); }

        public event CancelableMdiTabEventHandler TabClosing;
        public event MdiTabEventHandler TabClosed;
        public event MdiTabEventHandler TabActivated;

        public bool AllowMaximize { get; set; }
        public Form MdiParent { get; set; }
        public TabGroupSettings TabGroupSettings { get; } = new TabGroupSettings();

        public MdiTab TabFromKey(string key) { return tabs.Find(t => t.Key == key); }

        /// <summary>
        /// Infragistics makes a tab for each MDI child of MdiParent as it opens; this stub only
        /// makes one on the first lookup of a form, hooking its events then, and MdiParent is only
        /// stored.
        /// </summary>
        public MdiTab TabFromForm(Form form)
        {
            MdiTab tab = tabs.Find(t => t.Form == form);
            if (tab != null) return tab;
            tab = new MdiTab(form);
            tabs.Add(tab);
            form.FormClosing += (s, e) =>
            {
                CancelableMdiTabEventArgs args = new CancelableMdiTabEventArgs(tab);
                TabClosing?.Invoke(this, args);
                e.Cancel = args.Cancel;
            };
            form.FormClosed += (s, e) => { tabs.Remove(tab); TabClosed?.Invoke(this, new MdiTabEventArgs(tab)); };
            form.Activated += (s, e) => TabActivated?.Invoke(this, new MdiTabEventArgs(tab));
            return tab;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
