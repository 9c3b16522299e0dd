/*
 * Client-side facade for the menu service: each member packs its parameters into Argument objects,
 * each holding a declared type and a value, and passes them with the target member's name as a
 * string to ExecuteMethod or ExecuteGetProperty from AbstractServiceFacade. The parameterless
 * constructor names the service by the full type name of MenuServiceWrapper and passes null as the
 * second identification value. No state is kept here, so every call's effect depends on the
 * service side. The name strings and the order of Arguments must be kept in step with IMenuService
 * by hand, since the compiler checks neither.
 */
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;
using Infragistics.Win.UltraWinToolbars;
using DALDAREL.Core.Base.Configuration;
namespace DALDAREL.Gui.Infragistic.Services.Menu
{
    /// <summary>
    /// 菜单服务
    /// </summary>
    public class MenuService : AbstractServiceFacade, IMenuService
    {
        /// <summary>
        /// 菜单服务
        /// </summary>
        public MenuService()
            : base(new ServiceIdentification(typeof(MenuServiceWrapper).FullName, null))
        {
        }

        /// <summary>
        /// 菜单服务
        /// </summary>
        public MenuService(ServiceIdentification serviceID)
            : base(serviceID)
        {
        }

        /// <summary>
        /// 菜单管理
        /// </summary>
        public UltraToolbarsManager ToolbarManager
        {
            get
            {
                // The returned object is cast, so a value of any other type raises
                // InvalidCastException here, while null passes through unchanged.
                return (UltraToolbarsManager)ExecuteGetProperty("ToolbarManager");
            }
        }

        /// <summary>
        /// 增加菜单和工具栏
        /// </summary>
        /// <param name="toolBarPath">菜单和工具栏配置文件</param>
        public void AddToolBars(string toolBarPath)
        {
            // Argument records typeof(string) beside the value, so the declared type is still
            // passed even when toolBarPath is null.
            ExecuteMethod("AddToolBars", new Argument(typeof(string), toolBarPath));
        }

        /// <summary>
        /// 增加工具栏
        /// </summary>
        /// <param name="toolBarPath">工具栏配置文件</param>
        public void AddToolBar(string toolBarPath)
        {
            ExecuteMethod("AddToolBar", new Argument(typeof(string), toolBarPath));
        }

        
        /// <summary>
        /// 增加菜单和工具栏
        /// </summary>
        /// <param name="toolbarManager">菜单管理器</param>
        /// <param name="toolBarPath">菜单和工具栏配置文件路径</param>
        public void AddToolBars(UltraToolbarsManager toolbarManager, string toolBarPath)
        {
            // The manager comes first and the path second, matching the parameter order of the
            // two-parameter AddToolBars.
            ExecuteMethod("AddToolBars",
                new Argument(typeof(UltraToolbarsManager), toolbarManager),
                new Argument(typeof(string), toolBarPath));
        }

        /// <summary>
        /// 增加工具栏
        /// </summary>
        /// <param name="toolbarManager">菜单管理器</param>
        /// <param name="toolBarPath">菜单和工具栏配置文件路径</param>
        public void AddToolBar(UltraToolbarsManager toolbarManager, string toolBarPath)
        {
            ExecuteMethod("AddToolBar",
                new Argument(typeof(UltraToolbarsManager), toolbarManager),
                new Argument(typeof(string), toolBarPath));
        }

        /// <summary>
        /// 添加菜单项
        /// </summary>
        /// <param name="toolPath">菜单项在树中的路径</param>
        public void AddTool(string toolPath, string parentKey)
        {
            ExecuteMethod("AddTool",
                new Argument(typeof(string), toolPath),
                new Argument(typeof(string), parentKey));
        }

        /// <summary>
        /// 增加菜单和工具栏
        /// </summary>
        /// <param name="toolbarManager">菜单管理器</param>
        /// <param name="toolbarsNode">菜单和工具栏配置文件</param>
        public void AddToolBars(UltraToolbarsManager toolbarManager, ConfigTreeNode toolbarsNode)
        {
            // This call has the same name and argument count as the path overload, and only the
            // declared ConfigTreeNode type sets it apart.
            ExecuteMethod("AddToolBars",
                new Argument(typeof(UltraToolbarsManager), toolbarManager),
                new Argument(typeof(ConfigTreeNode), toolbarsNode));
        }

        /// <summary>
        /// 增加工具栏
        /// </summary>
        /// <param name="toolbarManager">菜单管理器</param>
        /// <param name="toolbarNode">菜单和工具栏配置文件</param>
        public void AddToolBar(UltraToolbarsManager toolbarManager, ConfigTreeNode toolbarNode)
        {
            ExecuteMethod("AddToolBar",
                new Argument(typeof(UltraToolbarsManager), toolbarManager),
                new Argument(typeof(ConfigTreeNode), toolbarNode));
        }

        /// <summary>
        /// 清除工具栏和菜单
        /// </summary>
        public void Clear()
        {
            // Clear takes no parameters, so no Argument objects are passed.
            ExecuteMethod("Clear");
        }
    }
}
