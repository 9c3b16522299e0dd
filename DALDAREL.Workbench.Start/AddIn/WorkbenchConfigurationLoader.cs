/*
 * Fills the given config tree by path: every entry goes through Add, which names the node after
 * the last path segment, while Service and Command wrap Add for the service and command nodes. The
 * services, start commands, status bar and main toolbar nodes are built in one pass. The Exit menu
 * item reaches the close command only through that command's path string.
 */
using System;
using DALDAREL.Core.Base.Configuration;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.CommandExecution;
using DALDAREL.Core.Base.Services.Configuration;
using DALDAREL.Core.Base.Services.Resources;
using DALDAREL.Gui.Base.Services.Component;
using DALDAREL.Gui.Base.Services.Language;
using DALDAREL.Gui.Base.Workbench.Service;
using DALDAREL.Gui.Infragistic.Menu.Configs;
using DALDAREL.Gui.Infragistic.Services.Menu;
using DALDAREL.Gui.Infragistic.Services.StatusBar;
using DALDAREL.Gui.Infragistic.StatusBar.Configs;
using DALDAREL.Gui.Infragistic.Workbench;

namespace DALDAREL.Workbench.Start
{
    /// <summary>
    /// The workbench's config tree: its services, the start commands (login, workbench, show), a
    /// main menu whose File/Exit closes the workbench and a status bar with a text and a date panel.
    /// </summary>
    public class WorkbenchConfigurationLoader : IConfigurationLoader
    {
        /// <summary>
        /// Full type name of the class holding the command methods; every node made by Command
        /// points at it and differs only in the method name.
        /// </summary>
        public const string CommandClass = "DALDAREL.Gui.Infragistic.Workbench.Commands.WorkbenchCommands";

        public void LoadConfigurationTree(ref ConfigTree tree)
        {
            Add(tree, "/ApplicationConfiguration", new ApplicationConfig { ApplicationName = "DALDAREL Workbench" });
            Add(tree, "/StandardServices/StringResourceService", new StringResourceServiceConfig { Directory = "Resources" });

            Service(tree, "Workbench", typeof(WorkbenchServiceWrapper), typeof(WorkbenchServiceImp));
            Service(tree, "Component", typeof(ComponentServiceWrapper), typeof(ComponentServiceImp));
            Service(tree, "Language", typeof(LanguageServiceWrapper), typeof(LanguageServiceImp));
            Service(tree, "StatusBar", typeof(StatusBarServiceWrapper), typeof(StatusBarServiceImp));
            Service(tree, "Menu", typeof(MenuServiceWrapper), typeof(MenuServiceImp));

            // The numeric prefixes stay in the node IDs, so this node's ID is 1_Authenticate while
            // its method is Authenticate.
            Command(tree, "/StartUpCommands/1_Authenticate", "Authenticate");
            Command(tree, "/StartUpCommands/2_InitializeWorkbench", "InitializeWorkbenchDefault");
            Command(tree, "/StartUpCommands/3_ShowWorkbench", "ShowWorkbench");
            Command(tree, "/Commands/CloseWorkbench", "CloseWorkbench");

            Add(tree, "/ToolbarManager", new ToolbarManagerConfig());
            Add(tree, "/Workbench/General", new WorkbenchConfig());
            Add(tree, "/StatusBar", new StatusBarConfig());
            Add(tree, "/StatusBar/Text", new StatusBarPanelConfig_Text { Text = "Ready" });
            Add(tree, "/StatusBar/Date", new StatusBarPanelConfig_Date());

            Add(tree, "/MainToolBar", new ToolbarConfig { IsMainToolbar = true });
            Add(tree, "/MainToolBar/File", new MenuItemConfig { MenuItemKey = "File", DisplayName = "File", MenuType = MenuItemConfig.MenuItemType.PopupMenuTool });
            // MenuCommand is the path of the node added by the CloseWorkbench command above;
            // renaming either path breaks the link.
            Add(tree, "/MainToolBar/File/Exit", new MenuItemConfig { MenuItemKey = "Exit", DisplayName = "Exit", MenuCommand = "/Commands/CloseWorkbench" });
        }

        /// <summary>
        /// Puts the config at the path, its ID being the last part of the path.
        /// </summary>
        public static void Add(ConfigTree tree, string path, IConfig config)
        {
            // For /StatusBar/Text the ID is Text; a path without a slash gives LastIndexOf -1, so
            // the whole path becomes the ID. The passed config object itself is changed.
            config.ID = path.Substring(path.LastIndexOf('/') + 1);
            tree.CreateAllNodes(path).Config = config;
        }

        private static void Service(ConfigTree tree, string name, Type wrapper, Type imp)
        {
            // The path carries the short name, so the node ID is, for example, Workbench, while
            // the first argument is the implementation's full type name.
            Add(tree, "/InitialServices/" + name, new ServiceConfig(imp.FullName, wrapper, imp, false, ServiceConfig.Visiblity.Local));
        }

        private static void Command(ConfigTree tree, string path, string method)
        {
            Add(tree, path, new CommandConfig { CommandClass = CommandClass, CommandMethod = method });
        }
    }
}
