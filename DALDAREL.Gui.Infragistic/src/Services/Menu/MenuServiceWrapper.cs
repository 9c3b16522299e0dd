using Infragistics.Win.UltraWinToolbars;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Gui.Infragistic.Services.Menu
{
    /// <summary>
    /// 菜单服务包装器
    /// </summary>
    public class MenuServiceWrapper : AbstractServiceWrapper<MenuServiceImp>, IMenuService
    {
        /// <summary>
        /// 菜单服务包装器
        /// </summary>
        public MenuServiceWrapper()
        {
        }

        /// <summary>
        /// 菜单管理
        /// </summary>
        public UltraToolbarsManager ToolbarManager
        {
            // Returns the implementation's built-in manager, not any manager passed to the
            // AddToolBar(s) overloads.
            get
            {
                return Imp.ToolbarManager;
            }
        }

        /// <summary>
        /// 增加菜单和工具栏
        /// </summary>
        /// <param name="toolBarPath">菜单和工具栏配置文件</param>
        public void AddToolBars(string toolBarPath)
        {
            // This is a pure pass-through; the null-manager and missing-path handling lives in
            // MenuServiceImp.
            Imp.AddToolBars(toolBarPath);
        }

        /// <summary>
        /// 增加工具栏
        /// </summary>
        /// <param name="toolBarPath">工具栏配置文件</param>
        public void AddToolBar(string toolBarPath)
        {
            Imp.AddToolBar(toolBarPath);
        }

       
        /// <summary>
        /// 增加菜单和工具栏
        /// </summary>
        /// <param name="toolbarManager">菜单管理器</param>
        /// <param name="toolBarPath">菜单和工具栏配置文件路径</param>
        public void AddToolBars(UltraToolbarsManager toolbarManager, string toolBarPath)
        {
            Imp.AddToolBars(toolbarManager, toolBarPath);
        }

        /// <summary>
        /// 增加工具栏
        /// </summary>
        /// <param name="toolbarManager">菜单管理器</param>
        /// <param name="toolBarPath">菜单和工具栏配置文件路径</param>
        public void AddToolBar(UltraToolbarsManager toolbarManager, string toolBarPath)
        {
            Imp.AddToolBar(toolbarManager, toolBarPath);
        }

        /// <summary>
        /// 添加菜单项
        /// </summary>
        /// <param name="toolPath">菜单项在树中的路径</param>
        public void AddTool(string toolPath, string parentKey)
        {
            // The implementation of AddTool is empty, so this forward has no effect.
            Imp.AddTool(toolPath, parentKey);
        }

        /// <summary>
        /// 增加菜单和工具栏
        /// </summary>
        /// <param name="toolbarManager">菜单管理器</param>
        /// <param name="toolBarsNode">菜单和工具栏配置文件</param>
        public void AddToolBars(UltraToolbarsManager toolbarManager, ConfigTreeNode toolBarsNode)
        {
            Imp.AddToolBars(toolbarManager, toolBarsNode);
        }

        /// <summary>
        /// 增加工具栏
        /// </summary>
        /// <param name="toolbarManager">菜单管理器</param>
        /// <param name="toolBarNode">工具栏配置节</param>
        public void AddToolBar(UltraToolbarsManager toolbarManager, ConfigTreeNode toolBarNode)
        {
            Imp.AddToolBar(toolbarManager, toolBarNode);
        }

        /// <summary>
        /// 清除工具栏和菜单
        /// </summary>
        public void Clear()
        {
            // Only the built-in manager is cleared. Caller-supplied managers keep their toolbars
            // and tools.
            Imp.Clear();
        }
    }
}
