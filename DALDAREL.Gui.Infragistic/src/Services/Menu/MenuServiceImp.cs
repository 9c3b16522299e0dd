/*
 * Builds Infragistics toolbars, menus and their tools from configuration tree nodes, and runs a
 * tool's configured command when that tool is clicked. Each AddToolBar or AddToolBars call picks a
 * target manager and holds it in usedToolBarManager for the length of the call: the built-in
 * applicationToolbarManager when null is passed, otherwise the caller's. CreateToolBar then makes
 * each toolbar, and CreateTool registers each tool in the manager's root Tools collection,
 * recursing into popup menu children. SetToolProperties sets caption, style and visibility on each
 * placed instance and records its config in dict_toolConfig by key. toolbarManager_ToolClick and
 * the language-change handler both read that dictionary, and OnInitialize wires both handlers for
 * the built-in manager.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using DALDAREL.Core.Base;
using DALDAREL.Core.Base.Configuration;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.CommandExecution;
using DALDAREL.Core.Base.Services.Configuration;
using DALDAREL.Core.Base.Services.ObjectCreation;
using DALDAREL.Core.Base.Services.StringParser;
using DALDAREL.Core.Base.Utilities;
using DALDAREL.Gui.Base.Services.Language;
using DALDAREL.Gui.Infragistic.Menu.Configs;
using System;
using System.Collections.Generic;
namespace DALDAREL.Gui.Infragistic.Services.Menu
{
    /// <summary>
    /// The facade type name is given as a string rather than with typeof, so the compiler does not
    /// check it against MenuService.
    /// </summary>
    [ServiceType("DALDAREL.Gui.Infragistic.Services.Menu.MenuService")]
    [ServiceImpConfig("DALDAREL.Core.Base.ServiceApi.ServiceConfig")]
    public class MenuServiceImp : AbstractServiceImp, IMenuService
    {
        #region 内部管理对象
        /// <summary>
        /// 对象创建对象
        /// </summary>
        private ObjectCreationService objCreator = new ObjectCreationService();

        /// <summary>
        /// 配置树对象
        /// </summary>
        private ConfigTreeService configTreeService = new ConfigTreeService();

        /// <summary>
        /// 命令执行对象
        /// </summary>
        private CommandExecutionService commandExecutionService = new CommandExecutionService();

        /// <summary>
        /// 字符串解析
        /// </summary>
        private StringParserService stringParserService = new StringParserService();

        /// <summary>
        /// 语言服务
        /// </summary>
        private LanguageService languageService = null;
        #endregion

        #region 变量
        /// <summary>
        /// 当前工具栏管理器
        /// </summary>
        private UltraToolbarsManager applicationToolbarManager = new UltraToolbarsManager();

        /// <summary>
        /// 工具条管理器
        /// </summary>
        private UltraToolbarsManager usedToolBarManager;
      
        /// <summary>
        /// 工具键值和工具菜单配置的对应关系
        /// </summary>
        private Dictionary<string, MenuItemConfig> dict_toolConfig = new Dictionary<string, MenuItemConfig>();
        #endregion

        /// <summary>
        /// 菜单和工具条
        /// </summary>
        public MenuServiceImp()
        {
        }

        /// <summary>
        /// 菜单管理
        /// </summary>
        public UltraToolbarsManager ToolbarManager
        {
            get
            {
                // applicationToolbarManager is created with the instance and never reassigned in
                // this class, so this never returns null, and it never returns a caller-supplied
                // manager.
                return applicationToolbarManager;
            }
        }

        /// <summary>
        /// 初始化方法
        /// </summary>
        /// <param name="config">初始化相关的配置对象</param>
        public override void OnInitialize(ServiceConfig config)
        {
            // Any failure in this block, including a failure while reading the tree, is rethrown
            // at the catch as InitializingException with the original exception inside.
            try
            {
                //创建语言服务对象
                languageService = new LanguageService();
                //定义语言更新时的相关处理
                languageService.LanguageChanged += new LanguageChangedHandler(languageService_LanguageChanged);


                // The built-in manager raises ToolClick into this service. A caller-supplied
                // manager is hooked to toolbarManager_ToolClick when toolbars are added to it.
                applicationToolbarManager.ToolClick += new ToolClickEventHandler(toolbarManager_ToolClick);

                //应用配置文件初始化菜单管理器的相关属性
                if (configTreeService != null)
                {
                    // The node path is fixed; if its Config is not a ToolbarManagerConfig, the
                    // cast gives null and the manager keeps its default appearance and style.
                    ToolbarManagerConfig toolbarManagerConfig = configTreeService.Tree.GetNode("/ToolbarManager").Config as ToolbarManagerConfig;
                    if (toolbarManagerConfig != null)
                    {
                        applicationToolbarManager.Appearance = toolbarManagerConfig.AppearanceInfo;
                        applicationToolbarManager.Style = toolbarManagerConfig.Style;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new InitializingException(InitializingException.ExceptionType.InitializingError, ex);
            }
        }

        /// <summary>
        /// 增加工具栏
        /// </summary>
        /// <param name="toolBarPath">菜单和工具栏配置文件路径</param>
        public void AddToolBar(string toolBarPath)
        {
            //增加工具栏
            AddToolBar(null, toolBarPath);
        }

        

        /// <summary>
        /// 增加菜单和工具栏
        /// </summary>
        /// <param name="toolBarPath">菜单和工具栏配置文件</param>
        public void AddToolBars(string toolBarPath)
        {
            //增加菜单和工具栏
            AddToolBars(null, toolBarPath);
        }

        /// <summary>
        /// 增加菜单和工具栏
        /// </summary>
        /// <param name="toolbarManager">菜单管理器</param>
        /// <param name="toolBarPath">菜单和工具栏配置文件路径</param>
        public void AddToolBars(UltraToolbarsManager toolbarManager, string toolBarPath)
        {
            //获取工具栏配置节
            ConfigTreeNode toolBarNode = configTreeService.Tree.GetNode(toolBarPath);
            // Unlike the path overload of AddToolBar, there is no HasNode check and no catch here,
            // so any exception GetNode raises reaches the caller.
            AddToolBars(toolbarManager, toolBarNode);
        }

        /// <summary>
        /// 增加工具栏
        /// </summary>
        /// <param name="toolbarManager">菜单管理器</param>
        /// <param name="toolBarPath">菜单和工具栏配置文件路径</param>
        public void AddToolBar(UltraToolbarsManager toolbarManager, string toolBarPath)
        {
            try
            {
                //如果配置节不存在则不进行操作
                if (!configTreeService.Tree.HasNode(toolBarPath))
                {
                    // A missing node is skipped silently: nothing is added and nothing is
                    // reported.
                    return;
                }
                //获取工具栏配置节
                ConfigTreeNode toolBarNode = configTreeService.Tree.GetNode(toolBarPath);
                AddToolBar(toolbarManager, toolBarNode);
            }
            catch (TreePathNotFoundException ex)
            {
                // A TreePathNotFoundException is handed to ReportUtility and not rethrown, so the
                // call still returns normally.
                ReportUtility.Report(ex);
            }
        }
        #region AddToolBars

        /// <summary>
        /// 增加菜单和工具栏
        /// </summary>
        /// <param name="toolbarManager">菜单管理器</param>
        /// <param name="toolbarsNode">菜单和工具栏配置文件</param>
        public void AddToolBars(UltraToolbarsManager toolbarManager, ConfigTreeNode toolbarsNode)
        {
            //如果默认的工具栏管理器没有设置，则使用该类内置的工具栏管理器
            if (toolbarManager == null)
            {
                // usedToolBarManager is the state shared with CreateToolBar and CreateTool, which
                // read it instead of taking a parameter, and it is set back to null after the
                // loop. Those two methods are therefore meant to run only inside an AddToolBar or
                // AddToolBars call.
                usedToolBarManager = applicationToolbarManager;
            }
            else
            {
                usedToolBarManager = toolbarManager;
                // Delegates compare equal by target and method, so removing before adding leaves
                // exactly one subscription. This holds even when the same manager is passed on
                // many calls, so one click never runs its command twice.
                toolbarManager.ToolClick -= new ToolClickEventHandler(toolbarManager_ToolClick);
                toolbarManager.ToolClick += new ToolClickEventHandler(toolbarManager_ToolClick);
            }

            //对每个菜单选项增加工具栏
            foreach (ConfigTreeNode toolbarNode in toolbarsNode.SortedChildNodes)
            {
                // Toolbars are created in SortedChildNodes order, and a child whose Config is not
                // a ToolbarConfig is skipped inside CreateToolBar.
                CreateToolBar(toolbarNode);
            }

            //清除当前用使用的工具栏管理器
            usedToolBarManager = null;
        }
        #endregion

        #region AddToolBar
        /// <summary>
        /// 增加工具栏
        /// </summary>
        /// <param name="toolbarManager">菜单管理器</param>
        /// <param name="toolbarNode">工具栏配置节</param>
        public void AddToolBar(UltraToolbarsManager toolbarManager, ConfigTreeNode toolbarNode)
        {
            //如果默认的工具栏管理器没有设置，则使用该类内置的工具栏管理器
            if (toolbarManager == null)
            {
                usedToolBarManager = applicationToolbarManager;
            }
            else
            {
                usedToolBarManager = toolbarManager;
                toolbarManager.ToolClick -= new ToolClickEventHandler(toolbarManager_ToolClick);
                // Same single-subscription step as in AddToolBars.
                toolbarManager.ToolClick += new ToolClickEventHandler(toolbarManager_ToolClick);
            }

            //增加工具栏
            CreateToolBar(toolbarNode);

            //清除当前用使用的工具栏管理器
            usedToolBarManager = null;
        }
        #endregion

        #region AddTool
        /// <summary>
        /// 添加菜单项
        /// </summary>
        /// <param name="toolPath">菜单项在树中的路径</param>
        public void AddTool(string toolPath, string parentKey)
        {
        }
        #endregion

        #region SetToolProperties
        /// <summary>
        /// 创建工具栏及其工具
        /// </summary>
        /// <param name="toolBarNode">工具栏配置节</param>
        private void CreateToolBar(ConfigTreeNode toolBarNode)
        {
            // A node without a ToolbarConfig adds nothing, and none of its children are visited.
            ToolbarConfig toolbarConfig = toolBarNode.Config as ToolbarConfig;
            if (toolbarConfig == null)
            {
                return;
            }

            //静态工具栏对象
            UltraToolbar ultraToolbar = new UltraToolbar(toolbarConfig.ID);
            //增加工具栏的显示配置
            SetToolBarProperties(ultraToolbar, toolbarConfig);

            //增加工具栏到工具栏管理
            usedToolBarManager.Toolbars.Add(ultraToolbar);

            //从工具栏配置树中获取工具的配置信息
            foreach (ConfigTreeNode toolNode in toolBarNode.SortedChildNodes)
            {
                // CreateTool runs first because the toolbar's AddTool(key) places an instance of a
                // tool that must already exist in the manager's root Tools under that key.
                CreateTool(toolNode);

                MenuItemConfig toolConfig = toolNode.Config as MenuItemConfig;
                if (toolConfig == null)
                {
                    continue;
                }

                ultraToolbar.Tools.AddTool(toolConfig.MenuItemKey);
                // Caption and visibility go to SharedProps, which every instance with the same key
                // shares, and dict_toolConfig keeps only the last config per key. For example, if
                // key "Save" appears in two toolbars with display names A and then B, every "Save"
                // instance shows B, and clicks use B's command.
                SetToolProperties(ultraToolbar.Tools[toolConfig.MenuItemKey], toolConfig);
            }
        }

        /// <summary>
        /// Registers one tool in usedToolBarManager's root Tools and recurses through popup menus.
        /// Each child is created in the root first, and an instance is then placed in the popup, so
        /// nesting depth follows the tree depth.
        /// </summary>
        private void CreateTool(ConfigTreeNode toolNode)
        {
            MenuItemConfig toolConfig = toolNode.Config as MenuItemConfig;
            if (toolConfig == null)
            {
                return;
            }
            ToolBase tool = null;
            // A MenuType with no case leaves tool null, and the check below returns without adding
            // anything.
            switch (toolConfig.MenuType)
            {
                //创建弹出式菜单
                case MenuItemConfig.MenuItemType.PopupMenuTool:
                    {
                        tool = new PopupMenuTool(toolConfig.MenuItemKey);
                        break;
                    }
                //创建按钮式菜单
                case MenuItemConfig.MenuItemType.ButtonTool:
                    {
                        tool = new ButtonTool(toolConfig.MenuItemKey);
                        break;
                    }
                //创建按钮样式的菜单
                case MenuItemConfig.MenuItemType.StateButtonTool:
                    {
                        tool = new StateButtonTool(toolConfig.MenuItemKey);
                        break;
                    }
                //创建文本样式的菜单
                case MenuItemConfig.MenuItemType.TextBoxTool:
                    {
                        tool = new TextBoxTool(toolConfig.MenuItemKey);
                        break;
                    }
                //创建列表样式的菜单
                case MenuItemConfig.MenuItemType.ListTool:
                    {
                        tool = new ListTool(toolConfig.MenuItemKey);
                        break;
                    }
                //创建标签式菜单
                case MenuItemConfig.MenuItemType.LabelTool:
                    {
                        tool = new LabelTool(toolConfig.MenuItemKey);
                        break;
                    }
                    //创建字体列表样式的菜单
                case MenuItemConfig.MenuItemType.FontListTool:
                    {
                        tool = new FontListTool(toolConfig.MenuItemKey);
                        break;
                    }
                //创建弹出式调色板菜单
                case MenuItemConfig.MenuItemType.PopupColorPickerTool:
                    {
                        tool = new PopupColorPickerTool(toolConfig.MenuItemKey);
                        break;
                    }
                //创建MdiWindowsList菜单样式的菜单
                case MenuItemConfig.MenuItemType.MdiWindowListTool:
                    {
                        // The window list shows the cascade command and hides close windows,
                        // minimize and tile horizontal, while arrange icons and tile vertical keep
                        // the library default.
                        tool = new MdiWindowListTool(toolConfig.MenuItemKey);
                        ((MdiWindowListTool)tool).DisplayArrangeIconsCommand =
                            MdiWindowListCommandDisplayStyle.Default;
                        ((MdiWindowListTool)tool).DisplayCascadeCommand =
                            MdiWindowListCommandDisplayStyle.Show;
                        ((MdiWindowListTool)tool).DisplayCloseWindowsCommand =
                            MdiWindowListCommandDisplayStyle.Hide;
                        ((MdiWindowListTool)tool).DisplayMinimizeCommand =
                            MdiWindowListCommandDisplayStyle.Hide;
                        ((MdiWindowListTool)tool).DisplayTileHorizontalCommand =
                            MdiWindowListCommandDisplayStyle.Hide;
                        ((MdiWindowListTool)tool).DisplayTileVerticalCommand =
                            MdiWindowListCommandDisplayStyle.Default;
                        break;
                    }
            }
            if (tool == null)
            {
                return;
            }
            // The config rides on the tool's Tag in addition to the dictionary entry made by
            // SetToolProperties.
            tool.Tag = toolConfig;
            // The tool is added to the manager's root Tools, not to a toolbar; placement on a
            // toolbar or popup happens through AddTool(key) afterwards.
            usedToolBarManager.Tools.Add(tool);
            
            // This is an exact type comparison, so only tools created as PopupMenuTool have their
            // child nodes visited.
            if (tool.GetType() == typeof(PopupMenuTool))
            {
                foreach (ConfigTreeNode subToolNode in toolNode.SortedChildNodes)
                {
                    // The child is created and registered in the root before its key is added to
                    // this popup, following the same order as in CreateToolBar.
                    CreateTool(subToolNode);
                    MenuItemConfig subToolConfig = subToolNode.Config as MenuItemConfig;

                    if (subToolConfig == null)
                    {
                        continue;
                    }

                    ((PopupMenuTool)tool).Tools.AddTool(subToolConfig.MenuItemKey);
                    // The indexer returns the instance just added under that key, so the settings
                    // apply to the instance inside this popup.
                    SetToolProperties(((PopupMenuTool)tool).Tools[subToolConfig.MenuItemKey], subToolConfig);
                }
            }


        }

        /// <summary>
        /// 配置工具栏工具的显示摆放等信息
        /// </summary>
        /// <param name="tool">工具</param>
        /// <param name="toolConfig">工具配置</param>
        private void SetToolProperties(ToolBase tool,MenuItemConfig toolConfig)
        {
            //设置工具栏工具的标题
            tool.SharedProps.Caption = stringParserService.Parse(toolConfig.DisplayName);

            //根据配置信息调整工具的显示方式
            switch (toolConfig.ToolDisplayStyle)
            {
                //采用默认的显示方式
                case MenuItemConfig.DisplayStyle.Default:
                    {
                        // Each case maps the config value to the library value of the same name
                        // one to one; a value with no case leaves InstanceProps.DisplayStyle
                        // unchanged.
                        tool.InstanceProps.DisplayStyle = ToolDisplayStyle.Default;
                        break;
                    }
                //采用默认的工具类型的显示方式
                case MenuItemConfig.DisplayStyle.DefaultForToolType:
                    {
                        tool.InstanceProps.DisplayStyle = ToolDisplayStyle.DefaultForToolType;
                        break;
                    }
                //显示图像和文本
                case MenuItemConfig.DisplayStyle.ImageAndText:
                    {
                        tool.InstanceProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
                        break;
                    }
                //只显示图像
                case MenuItemConfig.DisplayStyle.ImageOnlyOnToolbars:
                    {
                        tool.InstanceProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnToolbars;
                        break;
                    }
                //只显示文本
                case MenuItemConfig.DisplayStyle.TextOnlyAlways:
                    {
                        tool.InstanceProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
                        break;
                    }
                //在菜单中只显示文本
                case MenuItemConfig.DisplayStyle.TextOnlyInMenus:
                    {
                        tool.InstanceProps.DisplayStyle = ToolDisplayStyle.TextOnlyInMenus;
                        break;
                    }
            }
            //设置弹出式菜单的下拉箭头样式
            if (tool.GetType() == typeof(PopupMenuTool))
            {
                // Only a tool whose exact type is PopupMenuTool gets an arrow style; a value with
                // no case leaves the current style in place.
                switch (toolConfig.ToolDropDownArrowStyle)
                {
                    //采用默认的设置
                    case MenuItemConfig.DropDownArrowStyle.Default:
                        {
                            ((PopupMenuTool)tool).DropDownArrowStyle = DropDownArrowStyle.Default;
                            break;
                        }
                    //不调用下拉箭头
                    case MenuItemConfig.DropDownArrowStyle.None:
                        {
                            ((PopupMenuTool)tool).DropDownArrowStyle = DropDownArrowStyle.None;
                            break;
                        }
                    //按照标准样式
                    case MenuItemConfig.DropDownArrowStyle.Standard:
                        {
                            ((PopupMenuTool)tool).DropDownArrowStyle = DropDownArrowStyle.Standard;
                            break;
                        }
                    //对分隔按钮添加下拉样式
                    case MenuItemConfig.DropDownArrowStyle.Segmented:
                        {
                            ((PopupMenuTool)tool).DropDownArrowStyle = DropDownArrowStyle.Segmented;
                            break;
                        }
                    //对分隔按钮样式的按钮添加下拉样式
                    case MenuItemConfig.DropDownArrowStyle.SegmentedStateButton:
                        {
                            ((PopupMenuTool)tool).DropDownArrowStyle = DropDownArrowStyle.SegmentedStateButton;
                            break;
                        }
                }
            }

            //储存工具和工具配置的对应关系
            dict_toolConfig[tool.Key] = toolConfig;

            //调整工具栏工具是否显示
            tool.SharedProps.Visible = toolConfig.IsVisible;
        }

        /// <summary>
        /// Of the toolbar config, only IsMainToolbar is applied; it marks the toolbar as the main
        /// menu bar.
        /// </summary>
        private void SetToolBarProperties(UltraToolbar ultraToolbar, ToolbarConfig toolBarConfig)
        {
            ultraToolbar.IsMainMenuBar = toolBarConfig.IsMainToolbar;
        }
        #endregion

        /// <summary>
        /// 菜单点击事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolbarManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // A tool that never went through SetToolProperties, such as a caller's own tool in a
            // caller-supplied manager, has no config here and is left to its owner.
            MenuItemConfig toolConfig;
            // The lookup uses the clicked tool's key, so every instance sharing that key runs the
            // same command.
            if (!dict_toolConfig.TryGetValue(e.Tool.Key, out toolConfig))
            {
                return;
            }
            // A null or empty MenuCommand makes the click do nothing.
            if (toolConfig.MenuCommand == null || toolConfig.MenuCommand.Length == 0)
            {
                return;
            }

            // The command string is passed to the command service exactly as configured, with no
            // parsing.
            commandExecutionService.ExecuteCommand(toolConfig.MenuCommand);
        }

        /// <summary>
        /// 清除工具栏和菜单管理对象
        /// </summary>
        public void Clear()
        {
            // Only the built-in manager is cleared; caller-supplied managers and their tools stay
            // as they are.
            if (applicationToolbarManager == null)
            {
                return;
            }
            // dict_toolConfig is left untouched, so keys configured earlier stay mapped to their
            // configs and commands.
            applicationToolbarManager.Toolbars.Clear();
            applicationToolbarManager.Tools.Clear();
            
        }

        /// <summary>
        /// 当语言发生变化时的处理方法
        /// </summary>
        private void languageService_LanguageChanged()
        {
            // Only the built-in manager's toolbars are refreshed, so captions on caller-supplied
            // managers are not re-parsed on a language change.
            foreach (UltraToolbar toolBar in ToolbarManager.Toolbars)
            {
                // A tool that sits on several toolbars is visited once per toolbar; re-parsing its
                // shared caption gives the same result each time.
                foreach (ToolBase tool in toolBar.Tools)
                {
                    RecursiveLanguageUpdate(tool);
                }
            }
        }

        /// <summary>
        /// 递归更新语言信息
        /// </summary>
        /// <param name="tool">菜单</param>
        private void RecursiveLanguageUpdate(ToolBase tool)
        {
            // The dictionary indexer throws KeyNotFoundException for an unknown key, so every tool
            // reachable here is expected to have passed through SetToolProperties.
            tool.SharedProps.Caption = stringParserService.Parse(dict_toolConfig[tool.Key].DisplayName);
            // Unlike the exact type checks used while building, this "is" test also matches
            // subclasses of PopupMenuTool.
            if (tool is PopupMenuTool)
            {
                foreach (ToolBase subTool in ((PopupMenuTool)tool).Tools)
                {
                    RecursiveLanguageUpdate(subTool);
                }
            }
        }

     
    }

}
