/*
 * Lets several toolbar managers share one ribbon, such as an MDI parent's, while each still
 * controls only its own tabs, groups and tools. MakeRibbonItemsDistinct has to run first. It
 * stamps a new GUID string on the ribbon's Tag, prefixes every tab and group Key and every
 * non-null Tag with it, and returns that string for the caller to keep. The other ribbon methods
 * take the same ribbonKey and prefix their keys with it. They search the MDI parent's manager when
 * there is one, skip tabs from other ribbons, and match Tags by upper-cased substring.
 */
using System;

using Infragistics.Win.UltraWinToolbars;

namespace DALDAREL.Gui.Infragistic.Utils
{
    public class ToolbarManagement
    {
        public static string MakeRibbonItemsDistinct(
            UltraToolbarsManager toolbarManager)
        {
            string ribbonKey = Guid.NewGuid().ToString();
            toolbarManager.Ribbon.Tag = ribbonKey;
            foreach (RibbonTab tab in toolbarManager.Ribbon.Tabs)
            {
                // The prefix goes at the front only; with key K, a tab Tag of "Edit" becomes
                // "KEdit". Calling this method twice prefixes everything again, so a key returned
                // earlier no longer matches.
                tab.Key = ribbonKey + tab.Key;
                if (tab.Tag != null)
                    tab.Tag = ribbonKey + tab.Tag;
                foreach (RibbonGroup group in tab.Groups)
                {
                    group.Key = ribbonKey + group.Key;
                    if (group.Tag != null)
                        group.Tag = ribbonKey + group.Tag;
                }
            }
            return ribbonKey;
        }
        public static void ShowRibbonTabsForSelectedTabItem(
            UltraToolbarsManager toolBarManager,
            string tabKey,
            string ribbonKey)
        {
            // Callers pass the unprefixed tab key, and the prefix is added here to match what
            // MakeRibbonItemsDistinct wrote.
            tabKey = ribbonKey + tabKey;
            UltraToolbarsManager manager = null;
            // When this manager has an MDI parent manager, all tabs are searched on the parent.
            if (toolBarManager.MdiParentManager != null)
                manager = toolBarManager.MdiParentManager;
            else
                manager = toolBarManager;

            tabKey = tabKey.ToUpper();
            foreach (RibbonTab ribbonTab in manager.Ribbon.Tabs)
            {
                string rKey = null;
                // A tab with an UnderlyingTab takes its ribbon key from the underlying tab's
                // ribbon. Tabs whose ribbon Tag differs from ribbonKey are left untouched.
                if (ribbonTab.UnderlyingTab != null)
                    rKey = (string)ribbonTab.UnderlyingTab.Ribbon.Tag;
                else
                    rKey = (string)ribbonTab.Ribbon.Tag;
                if (rKey != ribbonKey)
                    continue;

                // First pass: untagged tabs are always shown. Tabs whose Tag is empty or contains
                // the key are shown and selected, so with several matches the last one ends up
                // selected.
                if (ribbonTab.Tag == null)
                    ribbonTab.Visible = true;
                else
                {
                    string tag = ((string)ribbonTab.Tag).ToUpper();
                    if (string.IsNullOrEmpty(tag) || tag.Contains(tabKey))
                    {
                        ribbonTab.Visible = true;
                        if (ribbonTab.UnderlyingTab != null)
                            manager.Ribbon.SelectedTab = ribbonTab.UnderlyingTab;
                        else
                            manager.Ribbon.SelectedTab = ribbonTab;
                    }
                }
            }

            // Second pass: every tagged tab of this ribbon whose non-empty Tag lacks the key is
            // hidden. For example, with key K and tab key "Sales", "KSALES" is searched for, so a
            // tab tagged "KPurchase" is hidden and one tagged "KSales" stays visible.
            foreach (RibbonTab ribbonTab in manager.Ribbon.Tabs)
            {
                string rKey = null;
                if (ribbonTab.UnderlyingTab != null)
                    rKey = (string)ribbonTab.UnderlyingTab.Ribbon.Tag;
                else
                    rKey = (string)ribbonTab.Ribbon.Tag;
                if (rKey != ribbonKey)
                    continue;

                if (ribbonTab.Tag != null)
                {
                    string tag = ((string)ribbonTab.Tag).ToUpper();
                    if (!string.IsNullOrEmpty(tag))
                        if (!tag.Contains(tabKey))
                            ribbonTab.Visible = false;
                }
            }
        }
        public static void ShowTool(
            UltraToolbarsManager toolBarManager,
            string keyTool,
            string ribbonKey,
            bool visible)
        {
            foreach (ToolBase tool in toolBarManager.Tools)
            {
                // Matching is by exact, case-sensitive Key on this manager's own Tools, and every
                // tool with that key is changed.
                if (tool.Key == keyTool)
                    tool.SharedProps.Visible = visible;
            }
        }
        public static bool IsToolInMyToolbarManagersRibbon(
            ToolBase tool,
            string ribbonKey)
        {
            // Tools not placed in any ribbon group are reported as outside every ribbon.
            if (tool.OwningRibbonGroup == null)
                return false;

            // The group's tab is replaced by its UnderlyingTab when it has one, matching how the
            // other methods read the ribbon Tag.
            RibbonTab tab = tool.OwningRibbonGroup.Tab.UnderlyingTab;
            if (tab == null)
                tab = tool.OwningRibbonGroup.Tab;
            return (((string)tab.Ribbon.Tag) == ribbonKey);
        }

        public static void ShowRibbonTab(
            UltraToolbarsManager toolBarManager,
            string tabKey,
            string ribbonKey,
            bool show)
        {
            tabKey = ribbonKey + tabKey;

            UltraToolbarsManager manager = null;
            if (toolBarManager.MdiParentManager != null)
                manager = toolBarManager.MdiParentManager;
            else
                manager = toolBarManager;

            // look for ribbon tab with the key
            tabKey = tabKey.ToUpper();
            foreach (RibbonTab ribbonTab in manager.Ribbon.Tabs)
            {
                string rKey = null;
                if (ribbonTab.UnderlyingTab != null)
                    rKey = (string)ribbonTab.UnderlyingTab.Ribbon.Tag;
                else
                    rKey = (string)ribbonTab.Ribbon.Tag;
                if (rKey != ribbonKey)
                    continue;

                // Unlike ShowRibbonTabsForSelectedTabItem, untagged tabs are not touched here. A
                // matching tab is selected even when show is false.
                if (ribbonTab.Tag != null)
                {
                    string tag = ((string)ribbonTab.Tag).ToUpper();
                    if (string.IsNullOrEmpty(tag) || tag.Contains(tabKey))
                    {
                        ribbonTab.Visible = show;
                        if (ribbonTab.UnderlyingTab != null)
                            manager.Ribbon.SelectedTab = ribbonTab.UnderlyingTab;
                        else
                            manager.Ribbon.SelectedTab = ribbonTab;
                    }
                }
            }
        }
        public static void ShowRibbonGroup(
            UltraToolbarsManager toolBarManager,
            string groupKey,
            string tabKey,
            string ribbonKey,
            bool show)
        {
            // Both keys get the ribbon prefix. Tabs are matched by the same substring rule as in
            // ShowRibbonTab.
            groupKey = ribbonKey + groupKey;
            tabKey = ribbonKey + tabKey;

            UltraToolbarsManager manager = null;
            if (toolBarManager.MdiParentManager != null)
                manager = toolBarManager.MdiParentManager;
            else
                manager = toolBarManager;

            // look for ribbon tab with the key
            tabKey = tabKey.ToUpper();
            groupKey = groupKey.ToUpper();

            foreach (RibbonTab ribbonTab in manager.Ribbon.Tabs)
            {
                string rKey = null;
                if (ribbonTab.UnderlyingTab != null)
                    rKey = (string)ribbonTab.UnderlyingTab.Ribbon.Tag;
                else
                    rKey = (string)ribbonTab.Ribbon.Tag;
                if (rKey != ribbonKey)
                    continue;

                if (ribbonTab.Tag != null)
                {
                    string tag = ((string)ribbonTab.Tag).ToUpper();
                    if (string.IsNullOrEmpty(tag) || tag.Contains(tabKey))
                    {
                        foreach (RibbonGroup ribbonGroup in ribbonTab.Groups)
                        {
                            // Untagged groups inside a matching tab are made visible whatever the
                            // value of show.
                            if (ribbonGroup.Tag == null)
                            {
                                ribbonGroup.Visible = true;
                                continue;
                            }

                            // Because this is a substring test, K+"EDIT" also matches a group
                            // tagged K+"EDITOR", so both groups change.
                            if (((string)ribbonGroup.Tag).ToUpper().Contains(groupKey))
                            {
                                ribbonGroup.Visible = show;
                            }
                        }
                    }
                }
            }
        }
    }
}
