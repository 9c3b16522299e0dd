using Infragistics.Win.UltraWinToolbars;
using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Gui.Infragistic.Services.Menu
{
    /// <summary>
    /// Builds Infragistics toolbars and menus from configuration XML or config tree nodes.
    /// </summary>
    public interface IMenuService
    {
        /// <summary>
        /// Gets the toolbar manager
        /// </summary>
        UltraToolbarsManager ToolbarManager { get; }

        /// <summary>
        /// Add tool bar from XML configurations
        /// </summary>
        /// <example>
        ///         <ToolBars>
        ///             <Tool_Infragistics_Standard>
        ///                 <UltraToolbarsManager>
        ///                     <!--Display Properties-->
        ///                     <Apperance></Apperance>
        ///                     <ToolBarStyle></ToolBarStyle>
        ///                 </UltraToolbarsManager>
        ///                 <ToolBar>
        ///                     <ToolBar_File>
        ///                         <DisplayName></DisplayName>
        ///                         <Items>
        ///                             <MenuItem_Open>
        ///                                 <DisplayName>Open</DisplayName>
        ///                                 <MenuItemType></MenuItemType>
        ///                                 <DropDownArrowStyle></DropDownArrowStyle>
        ///                                 <DisplayStyle></DisplayStyle>
        ///                                 <Image></Image>
        ///                                 <MenuCommand></MenuCommand>
        ///                                 <IsVisible></IsVisible>
        ///                                 <HotKey></HotKey>
        ///                                 <Size></Size>
        ///                                 <BeginGroup></BeginGroup>
        ///                                 <cfgType>DALDAREL.Gui.Configuration.Menu.Configs.MenuItemConfig,DALDAREL.Gui.Configuration.dll</cfgType>
        ///                             </MenuItem_Open>
        ///                         </Items>
        ///                         <cfgType>DALDAREL.Gui.Configuration.Menu.Configs.ToolbarConfig,DALDAREL.Gui.Configuration.dll</cfgType>
        ///                     </ToolBar>
        ///                 </ToolBar>
        ///             </Tool_Infragistics_Standard>
        ///             <cfgType>DALDAREL.Gui.Configuration.Menu.Configs.ToolbarManagerConfig,DALDAREL.Gui.Configuration.dll</cfgType>
        ///         </ToolBars>
        /// </example>
        void AddToolBars(string toolBarPath);

        /// <summary>
        /// Add tool bar from XML configurations
        /// </summary>
        /// <example>
        ///         <ToolBars>
        ///             <Tool_Infragistics_Standard>
        ///                 <UltraToolbarsManager>
        ///                     <!--Display Properties-->
        ///                     <Apperance></Apperance>
        ///                     <ToolBarStyle></ToolBarStyle>
        ///                 </UltraToolbarsManager>
        ///                 <ToolBar>
        ///                     <ToolBar_File>
        ///                         <DisplayName></DisplayName>
        ///                         <Items>
        ///                             <MenuItem_Open>
        ///                                 <DisplayName>Open</DisplayName>
        ///                                 <MenuItemType></MenuItemType>
        ///                                 <DropDownArrowStyle></DropDownArrowStyle>
        ///                                 <DisplayStyle></DisplayStyle>
        ///                                 <Image></Image>
        ///                                 <MenuCommand></MenuCommand>
        ///                                 <IsVisible></IsVisible>
        ///                                 <HotKey></HotKey>
        ///                                 <Size></Size>
        ///                                 <BeginGroup></BeginGroup>
        ///                                 <cfgType>DALDAREL.Gui.Configuration.Menu.Configs.MenuItemConfig,DALDAREL.Gui.Configuration.dll</cfgType>
        ///                             </MenuItem_Open>
        ///         </Items>
        ///     <cfgType>DALDAREL.Gui.Configuration.Menu.Configs.ToolbarConfig,DALDAREL.Gui.Configuration.dll</cfgType>
        ///                     </ToolBar>
        ///                 </ToolBar>
        ///             </Tool_Infragistics_Standard>
        ///         </ToolBars>
        /// </example>
        void AddToolBar(string toolBarPath);

        /// <summary>
        /// Add tool bar from XML configurations
        /// </summary>
        /// <example>
        ///         <ToolBars>
        ///             <Tool_Infragistics_Standard>
        ///                 <UltraToolbarsManager>
        ///                     <!--Display Properties-->
        ///                     <Apperance></Apperance>
        ///                     <ToolBarStyle></ToolBarStyle>
        ///                 </UltraToolbarsManager>
        ///                 <ToolBar>
        ///                     <ToolBar_File>
        ///                         <DisplayName></DisplayName>
        ///                         <Items>
        ///                             <MenuItem_Open>
        ///                                 <DisplayName>Open</DisplayName>
        ///                                 <MenuItemType></MenuItemType>
        ///                                 <DropDownArrowStyle></DropDownArrowStyle>
        ///                                 <DisplayStyle></DisplayStyle>
        ///                                 <Image></Image>
        ///                                 <MenuCommand></MenuCommand>
        ///                                 <IsVisible></IsVisible>
        ///                                 <HotKey></HotKey>
        ///                                 <Size></Size>
        ///                                 <BeginGroup></BeginGroup>
        ///                                 <cfgType>DALDAREL.Gui.Configuration.Menu.Configs.MenuItemConfig,DALDAREL.Gui.Configuration.dll</cfgType>
        ///                             </MenuItem_Open>
        ///         </Items>
        ///     <cfgType>DALDAREL.Gui.Configuration.Menu.Configs.ToolbarConfig,DALDAREL.Gui.Configuration.dll</cfgType>
        ///                     </ToolBar>
        ///                 </ToolBar>
        ///             </Tool_Infragistics_Standard>
        ///         </ToolBars>
        /// </example>
        void AddToolBars(UltraToolbarsManager toolbarManager, string toolBarPath);

        /// <summary>
        /// Add tool bar from XML configurations
        /// </summary>
        /// <example>
        ///         <ToolBars>
        ///             <Tool_Infragistics_Standard>
        ///                 <UltraToolbarsManager>
        ///                     <!--Display Properties-->
        ///                     <Apperance></Apperance>
        ///                     <ToolBarStyle></ToolBarStyle>
        ///                 </UltraToolbarsManager>
        ///                 <ToolBar>
        ///                     <ToolBar_File>
        ///                         <DisplayName></DisplayName>
        ///                         <Items>
        ///                             <MenuItem_Open>
        ///                                 <DisplayName>Open</DisplayName>
        ///                                 <MenuItemType></MenuItemType>
        ///                                 <DropDownArrowStyle></DropDownArrowStyle>
        ///                                 <DisplayStyle></DisplayStyle>
        ///                                 <Image></Image>
        ///                                 <MenuCommand></MenuCommand>
        ///                                 <IsVisible></IsVisible>
        ///                                 <HotKey></HotKey>
        ///                                 <Size></Size>
        ///                                 <BeginGroup></BeginGroup>
        ///                                 <cfgType>DALDAREL.Gui.Configuration.Menu.Configs.MenuItemConfig,DALDAREL.Gui.Configuration.dll</cfgType>
        ///                             </MenuItem_Open>
        ///         </Items>
        ///     <cfgType>DALDAREL.Gui.Configuration.Menu.Configs.ToolbarConfig,DALDAREL.Gui.Configuration.dll</cfgType>
        ///                     </ToolBar>
        ///                 </ToolBar>
        ///             </Tool_Infragistics_Standard>
        ///         </ToolBars>
        /// </example>
        void AddToolBar(UltraToolbarsManager toolbarManager, string toolBarPath);

        /// <summary>
        /// Add tool bars from a node with configurations (ToolManagerConfig)
        /// </summary>
        void AddToolBars(UltraToolbarsManager toolbarManager, ConfigTreeNode toolBarsNode);

        /// <summary>
        /// Add tool bar from a node with configurations (ToolbarConfig)
        /// </summary>
        void AddToolBar(UltraToolbarsManager toolbarManager, ConfigTreeNode toolBarNode);

        /// <summary>
        /// Add a tool from a node with configurations
        /// </summary>
        /// <example>
        ///         <ToolBars>
        ///             <ToolBar_File>
        ///                 <DisplayName></DisplayName>
        ///                 <Items>
        ///                     <MenuItem_Open>
        ///                         <DisplayName>Open</DisplayName>
        ///                         <MenuItemType></MenuItemType>
        ///                         <DropDownArrowStyle></DropDownArrowStyle>
        ///                         <DisplayStyle></DisplayStyle>
        ///                         <Image></Image>
        ///                         <MenuCommand></MenuCommand>
        ///                         <IsVisible></IsVisible>
        ///                         <HotKey></HotKey>
        ///                         <Size></Size>
        ///                         <BeginGroup></BeginGroup>
        ///                         <cfgType>DALDAREL.Gui.Configuration.Menu.Configs.MenuItemConfig,DALDAREL.Gui.Configuration.dll</cfgType>
        ///                     </MenuItem_Open>
        ///                 </Items>
        ///                 <cfgType>DALDAREL.Gui.Configuration.Menu.Configs.ToolbarConfig,DALDAREL.Gui.Configuration.dll</cfgType>
        ///             </ToolBar_File>
        ///         </ToolBars>
        /// </example>
        void AddTool(string toolPath, string parentKey);

        /// <summary>
        /// Clears the tool manager information
        /// </summary>
        void Clear();
    }
}
