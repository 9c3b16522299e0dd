/*
 * Hosts the workbench window. Views are shown as tabbed MDI children through ShowView, and pads
 * are shown as pinned docked panes through ShowPad. The toolbar manager and the status bar are
 * supplied later through property setters, which add their controls to the form. Closing a tab
 * runs a veto chain in the TabClosing handler, and after the tab is gone the TabClosed handler
 * notifies the controllers and raises ViewClosed. Both handlers read the ViewElement from the
 * tab's Tag, which ShowView(viewElement, key) sets. The tab's Key is what ShowView(key) and
 * HasFormKey look up.
 */
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using DALDAREL.Gui.Base.Controllers;
using DALDAREL.Gui.Base.DisplayElements;
using DALDAREL.Gui.Base.Workbench;
using DALDAREL.Core.Base.ContextProvider;

namespace DALDAREL.Gui.Infragistic.Workbench
{
    /// <summary>
	///  WorkBench的布局管理器.
	/// </summary>
	public class DockingLayoutManager : Form, ILayoutManager
	{
		/// <summary>
		/// Raised from the TabClosed handler after every controller of the view has had Closed
		/// called. Handlers receive the ViewElement that was stored in the tab's Tag.
		/// </summary>
		public event ViewClosedHandler ViewClosed;
        // 关闭时先通知该事件
        public event BeforeViewClosedHandler BeforeViewClosed;

        #region 成员变量
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Null until the StatusBar setter assigns it. InitializeStatusBar then adds it to
        /// Controls.
        /// </summary>
        private UltraStatusBar statusBar;
        /// <summary>
        /// Hosted on this form. ShowPad adds one DockAreaPane to it per call, and it owns the
        /// unpinned tab areas and the auto-hide control.
        /// </summary>
        private UltraDockManager ultraDockManager;
        /// <summary>
        /// Turns MDI children of this form into tabs. The tab keys it holds are the lookup keys for
        /// ShowView(key) and HasFormKey.
        /// </summary>
        private UltraTabbedMdiManager ultraTabbedMdiManager;
        /// <summary>
        /// Supplied from outside through ToolBarManager and null until then, so RibbonVisible
        /// cannot be used before that setter runs.
        /// </summary>
        private UltraToolbarsManager ultraToolbarsManager;
        private UltraToolbarsDockArea toolbarDockingAreaTop;
        /// <summary>
        /// The four unpinned tab areas sit on the form's four edges with zero thickness, for
        /// example 0 by 325 on the left for the 816 by 325 client area. All four are owned by
        /// ultraDockManager.
        /// </summary>
        private UnpinnedTabArea _DockingLayoutManagerUnpinnedTabAreaLeft;
        private UnpinnedTabArea _DockingLayoutManagerUnpinnedTabAreaRight;
        private UnpinnedTabArea _DockingLayoutManagerUnpinnedTabAreaTop;
        private UnpinnedTabArea _DockingLayoutManagerUnpinnedTabAreaBottom;
        private AutoHideControl _DockingLayoutManagerAutoHideControl;
        /// <summary>
        /// These four toolbar dock areas are created anew each time InitializeToolBarManager runs
        /// past its null check.
        /// </summary>
        private UltraToolbarsDockArea DockingLayoutManager_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea DockingLayoutManager_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea DockingLayoutManager_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea DockingLayoutManager_Toolbars_Dock_Area_Bottom;
        private System.Collections.Generic.List<UltraToolbarsManager> mergedToolbars = new System.Collections.Generic.List<UltraToolbarsManager>();
        private System.Collections.Generic.List<UltraToolbarsManager> currentMergedToolbars = new System.Collections.Generic.List<UltraToolbarsManager>();
        #endregion

        #region 构造、初始化
        /// <summary>
		/// 默认构造函数.
		/// </summary>
		public DockingLayoutManager()
        {
            // All event wiring happens here, so each new instance subscribes to the tab events
            // exactly once.
            this.Initialize();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose( disposing );
        }

        /// <summary>
        /// 初始化成员
        /// </summary>
        private void Initialize()
        {
            // InitializeComponent must run first because it creates ultraTabbedMdiManager.
            // Subscribing before it would dereference a null field.
            this.InitializeComponent();            
            // TabClosing can cancel the close. TabClosed runs only for tabs that were not
            // cancelled.
            this.ultraTabbedMdiManager.TabClosing += new Infragistics.Win.UltraWinTabbedMdi.CancelableMdiTabEventHandler(ultraTabbedMdiManager_TabClosing);
            this.ultraTabbedMdiManager.TabClosed += new Infragistics.Win.UltraWinTabbedMdi.MdiTabEventHandler(ultraTabbedMdiManager_TabClosed);
            this.ultraTabbedMdiManager.TabActivated += new Infragistics.Win.UltraWinTabbedMdi.MdiTabEventHandler(ultraTabbedMdiManager_TabActivated);
        }
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DockingLayoutManager));
            this.ultraDockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this.ultraTabbedMdiManager = new Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager(this.components);
            this.toolbarDockingAreaTop = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DockingLayoutManagerUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._DockingLayoutManagerUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._DockingLayoutManagerUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._DockingLayoutManagerUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._DockingLayoutManagerAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabbedMdiManager)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraDockManager
            // 
            this.ultraDockManager.HostControl = this;
            // 
            // ultraTabbedMdiManager
            // 
            this.ultraTabbedMdiManager.AllowMaximize = true;
            this.ultraTabbedMdiManager.MdiParent = this;
            this.ultraTabbedMdiManager.TabGroupSettings.TabStyle = Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio2005;
            // 
            // toolbarDockingArea_Top
            // 
            this.toolbarDockingAreaTop.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.toolbarDockingAreaTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.toolbarDockingAreaTop.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this.toolbarDockingAreaTop.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolbarDockingAreaTop.Location = new System.Drawing.Point(0, 0);
            this.toolbarDockingAreaTop.Name = "toolbarDockingAreaTop";
            this.toolbarDockingAreaTop.Size = new System.Drawing.Size(816, 0);
            // 
            // _DockingLayoutManagerUnpinnedTabAreaLeft
            // 
            this._DockingLayoutManagerUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._DockingLayoutManagerUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._DockingLayoutManagerUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._DockingLayoutManagerUnpinnedTabAreaLeft.Name = "_DockingLayoutManagerUnpinnedTabAreaLeft";
            this._DockingLayoutManagerUnpinnedTabAreaLeft.Owner = this.ultraDockManager;
            this._DockingLayoutManagerUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 325);
            this._DockingLayoutManagerUnpinnedTabAreaLeft.TabIndex = 2;
            // 
            // _DockingLayoutManagerUnpinnedTabAreaRight
            // 
            this._DockingLayoutManagerUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._DockingLayoutManagerUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._DockingLayoutManagerUnpinnedTabAreaRight.Location = new System.Drawing.Point(816, 0);
            this._DockingLayoutManagerUnpinnedTabAreaRight.Name = "_DockingLayoutManagerUnpinnedTabAreaRight";
            this._DockingLayoutManagerUnpinnedTabAreaRight.Owner = this.ultraDockManager;
            this._DockingLayoutManagerUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 325);
            this._DockingLayoutManagerUnpinnedTabAreaRight.TabIndex = 3;
            // 
            // _DockingLayoutManagerUnpinnedTabAreaTop
            // 
            this._DockingLayoutManagerUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._DockingLayoutManagerUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._DockingLayoutManagerUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._DockingLayoutManagerUnpinnedTabAreaTop.Name = "_DockingLayoutManagerUnpinnedTabAreaTop";
            this._DockingLayoutManagerUnpinnedTabAreaTop.Owner = this.ultraDockManager;
            this._DockingLayoutManagerUnpinnedTabAreaTop.Size = new System.Drawing.Size(816, 0);
            this._DockingLayoutManagerUnpinnedTabAreaTop.TabIndex = 4;
            // 
            // _DockingLayoutManagerUnpinnedTabAreaBottom
            // 
            this._DockingLayoutManagerUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._DockingLayoutManagerUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._DockingLayoutManagerUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 325);
            this._DockingLayoutManagerUnpinnedTabAreaBottom.Name = "_DockingLayoutManagerUnpinnedTabAreaBottom";
            this._DockingLayoutManagerUnpinnedTabAreaBottom.Owner = this.ultraDockManager;
            this._DockingLayoutManagerUnpinnedTabAreaBottom.Size = new System.Drawing.Size(816, 0);
            this._DockingLayoutManagerUnpinnedTabAreaBottom.TabIndex = 5;
            // 
            // _DockingLayoutManagerAutoHideControl
            // 
            this._DockingLayoutManagerAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._DockingLayoutManagerAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._DockingLayoutManagerAutoHideControl.Name = "_DockingLayoutManagerAutoHideControl";
            this._DockingLayoutManagerAutoHideControl.Owner = this.ultraDockManager;
            this._DockingLayoutManagerAutoHideControl.Size = new System.Drawing.Size(0, 325);
            this._DockingLayoutManagerAutoHideControl.TabIndex = 6;
            // 
            // DockingLayoutManager
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(816, 325);
            this.Controls.Add(this._DockingLayoutManagerAutoHideControl);
            this.Controls.Add(this._DockingLayoutManagerUnpinnedTabAreaTop);
            this.Controls.Add(this._DockingLayoutManagerUnpinnedTabAreaBottom);
            this.Controls.Add(this._DockingLayoutManagerUnpinnedTabAreaLeft);
            this.Controls.Add(this._DockingLayoutManagerUnpinnedTabAreaRight);
            this.Controls.Add(this.toolbarDockingAreaTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "DockingLayoutManager";
            this.TransparencyKey = System.Drawing.Color.Transparent;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabbedMdiManager)).EndInit();
            this.ResumeLayout(false);
        }

		/// <summary>
		/// 初始化ToolBarManager
		/// </summary>
		private void InitializeToolBarManager()
        {
            // Setting ToolBarManager to null clears the field and skips setup, leaving any dock
            // areas from an earlier manager in place.
            if (this.ultraToolbarsManager == null)
            {
                return;
            }
            // BeginInit and EndInit wrap the setup so the manager applies its settings once, after
            // the dock areas are attached.
            this.ultraToolbarsManager.BeginInit();

            // 
            // DockingLayoutManagerUltraToolbarsManager
            // 
            this.DockingLayoutManager_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            this.DockingLayoutManager_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            this.DockingLayoutManager_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            this.DockingLayoutManager_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();

            // BeginInit has already been called, so the property changes below are applied
            // together when EndInit runs.
            this.ultraToolbarsManager.DesignerFlags = 1;
            // The toolbars dock inside this form, into the four areas that are linked to the
            // manager further down.
            this.ultraToolbarsManager.DockWithinContainer = this;
            this.ultraToolbarsManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager.Office2007UICompatibility = false;
            // The ribbon starts hidden here even though WorkbenchConfig defaults RibbonVisible to
            // true.
            this.ultraToolbarsManager.Ribbon.Visible = false;
            // 
            // DockingLayoutManager_Toolbars_Dock_Area_Left
            // 
            this.DockingLayoutManager_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            // This is the same back color as toolbarDockingAreaTop in InitializeComponent, so the
            // new areas match the existing top strip.
            this.DockingLayoutManager_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.DockingLayoutManager_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this.DockingLayoutManager_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this.DockingLayoutManager_Toolbars_Dock_Area_Left.InitialResizeAreaExtent = 4;
            // The left area starts at y 51, just below the 51-pixel-high top area. Its height of
            // 270 reaches y 321, where the 4-pixel bottom area begins: 51 + 270 + 4 = 325, the
            // client height.
            this.DockingLayoutManager_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 51);
            this.DockingLayoutManager_Toolbars_Dock_Area_Left.Name = "DockingLayoutManager_Toolbars_Dock_Area_Left";
            this.DockingLayoutManager_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(4, 270);
            // 
            // DockingLayoutManager_Toolbars_Dock_Area_Right
            // 
            this.DockingLayoutManager_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.DockingLayoutManager_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.DockingLayoutManager_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this.DockingLayoutManager_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this.DockingLayoutManager_Toolbars_Dock_Area_Right.InitialResizeAreaExtent = 4;
            // x is 812 because the 816-pixel client width minus the 4-pixel area width gives 812.
            this.DockingLayoutManager_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(812, 51);
            this.DockingLayoutManager_Toolbars_Dock_Area_Right.Name = "DockingLayoutManager_Toolbars_Dock_Area_Right";
            this.DockingLayoutManager_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(4, 270);
            // 
            // DockingLayoutManager_Toolbars_Dock_Area_Top
            // 
            this.DockingLayoutManager_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.DockingLayoutManager_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.DockingLayoutManager_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this.DockingLayoutManager_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this.DockingLayoutManager_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this.DockingLayoutManager_Toolbars_Dock_Area_Top.Name = "DockingLayoutManager_Toolbars_Dock_Area_Top";
            // The height of 51 is the offset that the left and right areas use for their y
            // position.
            this.DockingLayoutManager_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(816, 51);
            // 
            // DockingLayoutManager_Toolbars_Dock_Area_Bottom
            // 
            this.DockingLayoutManager_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.DockingLayoutManager_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.DockingLayoutManager_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this.DockingLayoutManager_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.DockingLayoutManager_Toolbars_Dock_Area_Bottom.InitialResizeAreaExtent = 4;
            // y is 321 because the 325-pixel client height minus the 4-pixel area height gives
            // 321.
            this.DockingLayoutManager_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 321);
            this.DockingLayoutManager_Toolbars_Dock_Area_Bottom.Name = "DockingLayoutManager_Toolbars_Dock_Area_Bottom";
            this.DockingLayoutManager_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(816, 4);

            // The areas are linked to the manager only after their own properties are set, and
            // before EndInit, so the manager sees all four when it finishes initializing.
            this.DockingLayoutManager_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager;
            this.DockingLayoutManager_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager;
            this.DockingLayoutManager_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager;
            this.DockingLayoutManager_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager;

            this.Controls.Add(this.DockingLayoutManager_Toolbars_Dock_Area_Left);
            this.Controls.Add(this.DockingLayoutManager_Toolbars_Dock_Area_Right);
            // toolbarDockingAreaTop is added again here. It has no ToolbarsManager set, so it
            // takes up no height.
            this.Controls.Add(this.toolbarDockingAreaTop);
            this.Controls.Add(this.DockingLayoutManager_Toolbars_Dock_Area_Top);
            this.Controls.Add(this.DockingLayoutManager_Toolbars_Dock_Area_Bottom);

            // Ends the initialization begun above. The manager applies its settings here, with all
            // four dock areas already attached.
            this.ultraToolbarsManager.EndInit();
		}

        /// <summary>
        /// 初始化状态栏
        /// </summary>
        private void InitializeStatusBar()
        {
            // A null status bar is ignored, and a status bar set earlier stays in Controls.
            if (this.statusBar == null)
            {
                return;
            }
            // Where the status bar appears depends on its own Dock setting. This method does not
            // change it.
            this.Controls.Add(this.statusBar);
        }
		#endregion

        #region ILayoutManager 接口定义
        /// <summary>
        /// 显示ViewElement
        /// </summary>
        /// <param name="viewElement">视图元素</param>
		public void ShowView(ViewElement viewElement,string key)
		{
            // Null input is rejected with a WorkbenchException, and the exception type tells the
            // two cases apart.
            if (viewElement == null)
            {
                throw new WorkbenchException(WorkbenchException.ExceptionType.ViewElementNull);
            }
            if (viewElement.Component == null)
            {
                throw new WorkbenchException(WorkbenchException.ExceptionType.ComponentNull);
            }

            // A component whose control is already a Form is shown as-is. Any other control is
            // wrapped in a new Form.
            Form form = null;
            //视图元素的IBaseComponent是否为Form.
            if (viewElement.Component.Control is Form)
            {
                form = viewElement.Component.Control as Form;
            }
            else
            {//不是基础容器控件,新建一个Form,把该应用程序控件添加到新Form中.
                // The wrapper gets the view's title, and the control's MinimumSize is copied to
                // it, so the tabbed form cannot shrink below what the control allows.
                form = new Form();
                form.Text = viewElement.Title;
                form.Controls.Add(viewElement.Component.Control);
                // Fill makes the wrapped control cover the whole client area of the wrapper and
                // resize with the tab.
                viewElement.Component.Control.Dock = DockStyle.Fill;
                form.MinimumSize = viewElement.Component.Control.MinimumSize;
            }

            // MdiParent must be set before TabFromForm, because the tabbed MDI manager only
            // creates tabs for MDI children of this form.
            form.MdiParent = this;
            // Name is taken from the title, so two views with the same title share a form name.
            form.Name = viewElement.Title;
            //新建MdiTab.
            MdiTab newMdiTab = this.ultraTabbedMdiManager.TabFromForm(form);
            // The TabClosing and TabClosed handlers read this Tag back to find the view's
            // controllers and transaction provider.
            newMdiTab.Tag = viewElement;
            // The key is what ShowView(key) and HasFormKey use later. A duplicate key is not
            // checked here.
            newMdiTab.Key = key;
            
            //显示ViewElement.
            form.Show();
		}

        /// <summary>
        /// 显示ViewElement
        /// </summary>
        /// <param name="key">视图的Key</param>
        public void ShowView(string key)
        {
            // A key with no tab does nothing. No new view is created.
            MdiTab mdiTab = this.ultraTabbedMdiManager.TabFromKey(key);
            // TabFromKey returns null when no tab carries the key.
            if (mdiTab != null)
            {
                // Activate brings the existing tab to the front.
                mdiTab.Activate();
            }
        }

        /// <summary>
        /// 显示PadElement
        /// </summary>
        /// <param name="padElement">PadElement</param>
        public void ShowPad(PadElement padElement)
        {
            // Pads that are not UserControls are skipped without an error, unlike ShowView, which
            // throws on bad input.
            if (padElement == null
                || padElement.Component == null
                || !(padElement.Component.Control is UserControl))
            {
                return;
            }

            // Each call adds a new dock area, so showing the same pad twice docks it twice.
            DockAreaPane dockAreaPane = new DockAreaPane((DockedLocation)padElement.Dock);
            DockableControlPane dockableControlPane = new DockableControlPane(padElement.Component.Control);
            
            // The pane is pinned, so it is docked open rather than collapsed into an unpinned tab
            // area.
            dockableControlPane.Pinned = true;
            // The pane and its dock area both take the control's current size, so the pad opens at
            // the size the control was designed with.
            dockableControlPane.Size = padElement.Component.Control.Size;
            dockableControlPane.Text = padElement.Title;
            // Pads cannot be closed by the user, so they stay docked for the life of the window.
            dockAreaPane.DefaultPaneSettings.AllowClose = DefaultableBoolean.False;
            dockAreaPane.Panes.Add(dockableControlPane);
            dockAreaPane.Size = padElement.Component.Control.Size;
            // The area is added to the dock manager before Close and Show are called on the pane.
            this.ultraDockManager.DockAreas.Add(dockAreaPane);

            //先关闭,再显示. 确保布局正确.
            dockableControlPane.Close();
            dockableControlPane.Show();
        }

        /// <summary>
        ///  是否存在指定Key的Form.
        /// </summary>
        public bool HasFormKey(string key)
        {
            // True exactly when TabFromKey finds a tab, so a true result means ShowView(key) will
            // activate that tab.
            return this.ultraTabbedMdiManager.TabFromKey(key) != null;
        }

        /// <summary>
        /// 工具栏管理器.
        /// </summary>
        public UltraToolbarsManager ToolBarManager
        {
            set
            {
                // Each set builds new dock areas and adds them to Controls. The areas from an
                // earlier manager are not removed.
                this.ultraToolbarsManager = value;
                // InitializeToolBarManager returns early when the value is null, so setting null
                // only clears the field.
                this.InitializeToolBarManager();
            }
            get { return this.ultraToolbarsManager; }
        }

        /// <summary>
        /// 顶部状态栏.
        /// </summary>
        public UltraStatusBar StatusBar
        {
            set
            {
                this.statusBar = value;
                // InitializeStatusBar returns early when the value is null, so setting null only
                // clears the field.
                this.InitializeStatusBar();
            }
            get { return this.statusBar; }
        }

        /// <summary>
        /// Tab控件集样式. 默认为VisualStudio2005样式.
        /// </summary>
        public TabStyle TabGroupStyle
        {
            get { return this.ultraTabbedMdiManager.TabGroupSettings.TabStyle; }
            set { this.ultraTabbedMdiManager.TabGroupSettings.TabStyle = value; }
        }

        /// <summary>
        /// 是否显示Ribbon样式.由于使用了Office2003界面,因此该属性不起作用(Office2007防止发生异常),可以直接操作Toolbar的Visible属性.
        /// </summary>
        public bool RibbonVisible
        {
            get
            {
                // This throws NullReferenceException until ToolBarManager has been set.
                return this.ultraToolbarsManager.Ribbon.Visible;
            }
            set
            {
                // Like the getter, this setter requires ToolBarManager to be set first.
                this.ultraToolbarsManager.Ribbon.Visible = value;
            }
        }
        #endregion

        #region UltraTabbedMdiManager事件处理
        private void ultraTabbedMdiManager_TabClosed(object sender, Infragistics.Win.UltraWinTabbedMdi.MdiTabEventArgs e)
        {
            // Controllers are told Closed only after the tab is gone; ViewClosed subscribers then
            // get the same element.
            ViewElement viewElement = e.Tab.Tag as ViewElement;

            // A null Tag throws here, so every tab must be created through ShowView(viewElement,
            // key), which stores the ViewElement in Tag.
            foreach (BaseController controller in viewElement.Component.Controllers)
            {
                // Controllers are notified in the order of the Controllers collection. The close
                // can no longer be cancelled at this point.
                controller.Closed();
            }

            // Raised only after all controllers have run, so ViewClosed handlers see the view
            // after its controllers have been closed.
            this.OnViewClosed(viewElement);
        }

        private void ultraTabbedMdiManager_TabActivated(object sender, Infragistics.Win.UltraWinTabbedMdi.MdiTabEventArgs e)
        {
            object obj = e.Tab.Tag;
        }
       
        private void ultraTabbedMdiManager_TabClosing(object sender, Infragistics.Win.UltraWinTabbedMdi.CancelableMdiTabEventArgs e)
        {
            // Closing is checked in a fixed order: controllers, then the open transaction, then
            // BeforeViewClosed subscribers; any one of them can cancel.
            ViewElement viewElement = e.Tab.Tag as ViewElement;
            
            // The first controller whose BeforeClosed returns true vetoes the close, and later
            // controllers and the transaction are not asked.
            foreach (BaseController controller in viewElement.Component.Controllers)
            {
                // A controller returns true from BeforeClosed to keep the view open.
                if (controller.BeforeClosed())
                {
                    e.Cancel = true;
                    return;
                }
            }

            //--USE ContextProvider--BEGIN
            TransactionProvider transactionProvider = viewElement.Component.TransactionContextProvider;
            if (transactionProvider != null)
            {
                // Finish is called even when a later BeforeViewClosed handler cancels the close,
                // so the transaction may already be finished while the tab stays open.
                if (transactionProvider.Finish() == TransactionProvider.FinishState.Cancel)
                {//如果关闭时未完成（用户取消）则取消关闭视图
                    // When the user cancels finishing the transaction, the tab stays open and
                    // BeforeViewClosed is not raised.
                    e.Cancel = true;
                    return ;
                };
            }
            //--USE ContextProvider--END
            e.Cancel = this.OnBeforeViewClosed(viewElement);
        }

        /// <summary>
        /// ViewClosed is raised only when it has subscribers, so closing a tab with no handlers
        /// attached does nothing extra.
        /// </summary>
        protected void OnViewClosed(ViewElement closedViewElement)
        {
            if (ViewClosed != null)
            {
                ViewClosed(closedViewElement);
            }
        }

        /// <summary>
        /// Returns true to cancel the close. The TabClosing handler assigns this result directly to
        /// e.Cancel.
        /// </summary>
        protected bool OnBeforeViewClosed(ViewElement toCloseViewElement)
        {
            if (BeforeViewClosed != null)
            {
                // With several subscribers, only the return value of the last one invoked counts;
                // true means keep the view open.
                return BeforeViewClosed(toCloseViewElement);
            }
            else
            {
                // No subscriber means no veto, so the tab closes.
                return false;
            }
        }
        #endregion

        public void CloseAllViews()
        {
            UltraTabbedMdiManager manager = this.ultraTabbedMdiManager;
        }
    }
}
