/*
 * End-to-end tests of the workbench. They cover starting from config through the environment and
 * login, config-driven views and pads, menu commands, localized captions, status bar panels, the
 * typed list editor dialog, and which config nodes are required. Most tests take the default tree
 * from GuiTest.Tree, add nodes with WorkbenchConfigurationLoader.Add or remove them, then call
 * Start or StartWorkbench. Any blocking call is preceded by a timer from GuiTest that acts on the
 * dialog it opens.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DALDAREL.Core.Base;
using DALDAREL.Core.Base.Configuration;
using DALDAREL.Core.Base.Environment;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.CommandExecution;
using DALDAREL.Core.Base.Services.Resources;
using DALDAREL.Core.Base.Services.Transaction;
using DALDAREL.Gui.Base.DisplayElements.Configs;
using DALDAREL.Gui.Base.Services.Language;
using DALDAREL.Gui.Base.Workbench.Service;
using DALDAREL.Gui.Infragistic.Menu.Configs;
using DALDAREL.Gui.Infragistic.Services.StatusBar;
using DALDAREL.Gui.Infragistic.StatusBar.Configs;
using DALDAREL.Gui.Infragistic.UITypeEditors;
using DALDAREL.Gui.Infragistic.Workbench;
using DALDAREL.Gui.Infragistic.Workbench.Commands;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using DALDAREL.Workbench.Start;
using Xunit;

namespace Gui.Tests
{
    public class WorkbenchTests : GuiTest
    {
        [Fact]
        public void EnvironmentStartsTheWorkbenchFromTheConfigAndItsMenuClosesIt()
        {
            // The tree is only saved; DALDARELEnvironment.Environment.Start below performs
            // initialization, login and the workbench start itself.
            Save(Tree());
            string title = null, menu = null, panels = null;
            // Both timers are queued before Start because Start blocks until the main window
            // closes. The second step returns false until the main window is visible, then reads
            // it and clicks Exit, which ends Start.
            Login("dave");
            Drive(() =>
            {
                var main = Open<DockingLayoutManager>();
                if (main == null) return false;
                title = main.Text;
                menu = MenuItem(main, "File").Text + "/" + MenuItem(main, "Exit").Text;
                // The default config gives a Text panel and a Date panel, so the expected string
                // is "Text:Text,Date:Date".
                panels = string.Join(",", main.Controls.OfType<UltraStatusBar>().Single().Panels.Select(p => p.Key + ":" + p.Style));
                MenuItem(main, "Exit").PerformClick();
                return true;
            });
            DALDARELEnvironment.Environment.Start();
            Assert.Equal("dave", UserContext.GetCurrentUserContext().User);
            Assert.Equal("DALDAREL Workbench", title);
            Assert.Equal("File/Exit", menu);
            Assert.Equal("Text:Text,Date:Date", panels);
            Assert.Null(Open<DockingLayoutManager>());
        }

        [Fact]
        public void LoginSetsTheUserAndCancelLeavesNoneSoTheNextStartCommandRefuses()
        {
            Start(Tree());
            Login("frank");
            // Authenticate shows the login dialog answered by the queued timer; the user ends up
            // in both the context and the environment.
            new WorkbenchCommands().Authenticate();
            Assert.Equal("frank", UserContext.GetCurrentUserContext().User);
            Assert.Equal("frank", DALDARELEnvironment.Environment.CurrentUser);

            UserContext.Clear();
            Login(null);
            // After the context is cleared and the login is cancelled, no user context is left.
            new WorkbenchCommands().Authenticate();
            Assert.Null(UserContext.GetCurrentUserContext());
            // The workbench start command at that config path refuses to run without a user and
            // throws CommandExecutionException.
            Assert.Throws<CommandExecutionException>(() => new CommandExecutionService().ExecuteCommand("/StartUpCommands/2_InitializeWorkbench"));
        }

        [Fact]
        public void ViewsAreTabbedPadsDockedAndClosingAsksControllersAndTransaction()
        {
            var tree = Tree();
            // View and pad configs name their component by full type name, and the workbench
            // creates an instance of that type.
            WorkbenchConfigurationLoader.Add(tree, "/Views/Test", new ViewConfig { Title = "Test view", ComponentClass = typeof(TestView).FullName });
            WorkbenchConfigurationLoader.Add(tree, "/Pads/Test", new PadConfig { Title = "Test pad", ComponentClass = typeof(TestPad).FullName });
            WorkbenchConfigurationLoader.Add(tree, "/InitialServices/Transaction", new ServiceConfig("Transaction", typeof(TransactionServiceWrapper), typeof(TransactionServiceImp), false, ServiceConfig.Visiblity.Local));
            StartWorkbench(tree, "bob");
            var workbench = new WorkbenchService();
            var main = (Form)workbench.Control;
            main.Show();
            var plain = new Form { Text = "Plain" };
            // A ready-made form is shown under key "plain"; Show by config path creates a
            // TestView, wraps it in a child form captioned with the view's Title, and keys it
            // "test".
            workbench.ShowView(plain, "plain");
            workbench.Show("/Views/Test", "test");
            workbench.Show("/Pads/Test", "pad");
            // DoEvents processes pending layout and activation before the checks.
            Application.DoEvents();

            // Index 1 is the view shown second, the TestView.
            var view = (TestView)workbench.GetViews()[1].Component.Control;
            Assert.Equal(new[] { main, main }, new[] { plain.MdiParent, view.ParentForm.MdiParent });
            Assert.Equal("Test view", view.ParentForm.Text);
            // The pad sits in a GroupBox captioned with its Title, inside a Panel docked to the
            // left.
            var pad = main.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<GroupBox>()).Single();
            Assert.Equal("Test pad", pad.Text);
            Assert.IsType<TestPad>(pad.Controls[0]);
            Assert.Equal(DockStyle.Left, pad.Parent.Dock);

            // Showing with an existing key activates that form instead of creating a new one, so
            // the view count stays at 2.
            workbench.Show("/Views/Test", "plain");
            Assert.Same(plain, main.ActiveMdiChild);
            Assert.Equal(2, workbench.GetViews().Count);

            // Adding an object under the view's attached transaction gives the view pending
            // changes, so closing it asks through a "Save" box.
            view.Tx.AttachForModify();
            new TransactionService().AddTransactionObject("changed object");
            // Answer is queued before Close because the box is modal.
            var asked = Answer("Save", DialogResult.Cancel);
            view.ParentForm.Close();
            Assert.True(asked());
            // Cancel stops the close: BeforeClosed has run once, Closed has not run, and both
            // views remain.
            Assert.Equal(new[] { 1, 0, 2 }, new[] { view.Controller.BeforeClosedCalls, view.Controller.ClosedCalls, workbench.GetViews().Count });

            asked = Answer("Save", DialogResult.No);
            view.ParentForm.Close();
            Assert.True(asked());
            // Answering No lets the close go through: BeforeClosed has now run twice, Closed once,
            // one view remains, and key "test" is removed.
            Assert.Equal(new[] { 2, 1, 1 }, new[] { view.Controller.BeforeClosedCalls, view.Controller.ClosedCalls, workbench.GetViews().Count });
            Assert.False(workbench.HasFormKey("test"));
        }

        [Fact]
        public void MenuItemRunsItsCommandAndCaptionsFollowTheLanguage()
        {
            // The temp directory holds an invariant file and a "de" file that map the same key to
            // different captions.
            var resources = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            File.WriteAllText(Path.Combine(resources, "StringResources.csv"), "Menu:File;File\n");
            File.WriteAllText(Path.Combine(resources, "StringResources.de.csv"), "Menu:File;Datei\n");
            var tree = Tree();
            ((StringResourceServiceConfig)tree.GetNode("/StandardServices/StringResourceService").Config).Directory = resources;
            ((MenuItemConfig)tree.GetNode("/MainToolBar/File").Config).DisplayName = "$[res:Menu:File]";
            // The Probe item under File runs ProbeCommand.Run through the command config at
            // /Commands/Probe.
            WorkbenchConfigurationLoader.Add(tree, "/MainToolBar/File/Probe", new MenuItemConfig { MenuItemKey = "Probe", DisplayName = "Probe", MenuCommand = "/Commands/Probe" });
            WorkbenchConfigurationLoader.Add(tree, "/Commands/Probe", new CommandConfig { CommandClass = typeof(ProbeCommand).FullName, CommandMethod = "Run" });
            StartWorkbench(tree, "carol");
            var main = (Form)new WorkbenchService().Control;
            main.Show();
            var file = MenuItem(main, "File");
            // Under the starting culture, "$[res:Menu:File]" resolves from the invariant file to
            // "File".
            Assert.Equal("File", file.Text);

            // Runs is static, so it is reset before the click.
            ProbeCommand.Runs = 0;
            MenuItem(main, "Probe").PerformClick();
            Assert.Equal(1, ProbeCommand.Runs);

            // SetLanguage updates captions already created; de-DE picks up "Datei" from
            // StringResources.de.csv.
            new LanguageService().SetLanguage(new CultureInfo("de-DE"));
            Assert.Equal("Datei", file.Text);
            Directory.Delete(resources, true);
        }

        [Fact]
        public void StatusBarCreatesEachConfiguredPanelKindWithItsSettings()
        {
            var tree = Tree();
            // The default panels are removed first; ToList takes a snapshot so removal does not
            // change the collection being enumerated.
            tree.GetNode("/StatusBar").SortedChildNodes.Cast<ConfigTreeNode>().ToList().ForEach(n => tree.GetNode("/StatusBar").RemoveChildNode(n));
            var configs = new StatusBarPanelConfig[]
            {
                new StatusBarPanelConfig_AutoStatusText(), new StatusBarPanelConfig_Button { Text = "Go", TextHAlign = StatusBarPanelConfig.HAlign.Right },
                new StatusBarPanelConfig_CharacterPosition { CharacterPositionFormat = "Ch [Char]" }, new StatusBarPanelConfig_ControlContainer(),
                new StatusBarPanelConfig_CursorPosition { CursorPositionFormat = "Ln [Line]" }, new StatusBarPanelConfig_Date { DateTimeFormat = "yyyy" },
                new StatusBarPanelConfig_KeyState { OnText = "CAPS" }, new StatusBarPanelConfig_Marquee { MarqueeInfoDelay = 7 }, new StatusBarPanelConfig_MDIList(),
                new StatusBarPanelConfig_Progress { ProgressBarMaximum = 50 }, new StatusBarPanelConfig_StateButton { Text = "On", Checked = true },
                new StatusBarPanelConfig_Text { Text = "Ready", Width = 123 }, new StatusBarPanelConfig_Time { DateTimeFormat = "HH" },
            };
            // Keys P0 to P12 keep the order of the array.
            for (var i = 0; i < configs.Length; i++) WorkbenchConfigurationLoader.Add(tree, "/StatusBar/P" + i, configs[i]);
            Start(tree);

            var panels = new StatusBarService().StatusBar.Panels;
            // The panels are expected in config order, with styles equal to PanelStyle values 0 to
            // 12.
            Assert.Equal(Enumerable.Range(0, 13).Cast<PanelStyle>(), panels.Select(p => p.Style));
            // The Date panel's Text is the current year, because the format is "yyyy".
            Assert.Equal(new object[] { "Go", HAlign.Right, "Ch [Char]", "Ln [Line]", DateTime.Now.ToString("yyyy"), "CAPS", 7, 50, true, "Ready", 123, "HH" },
                new object[] { panels[1].Text, panels[1].Appearance.TextHAlign, panels[2].CharacterPositionFormat, panels[4].CursorPositionFormat, panels[5].Text,
                    panels[6].KeyStateInfo.OnText, panels[7].MarqueeInfo.Delay, panels[9].ProgressBarInfo.Maximum, panels[10].Checked, panels[11].Text, panels[11].Width, panels[12].DateTimeFormat });
        }

        [Fact]
        public void TypedListDialogAddsAPickedConcreteTypeAndReturnsTheEditedCopy()
        {
            var original = new List<IConfig> { new CommandConfig { ID = "old" } };
            // TypeList holds the concrete types that the dialog offers to add.
            using (var dialog = new TypedListValuesDialog { IsMultiValue = true, TypeList = new List<Type> { typeof(CommandConfig), typeof(ServiceConfig) } })
            {
                dialog.Value = original;
                dialog.Show();
                var types = (TreeView)dialog.Controls["typeListBox"];
                // Node 1 of the type tree corresponds to ServiceConfig, the second entry of
                // TypeList.
                types.SelectedNode = types.Nodes[1];
                ((Button)dialog.Controls["addBtn"]).PerformClick();
                ((ServiceConfig)dialog.GetDialogPropertyGrid().SelectedObject).ServiceName = "edited";

                // A new item's ID is its type name, here "ServiceConfig". Value returns a list of
                // copies: the edit shows up, the first element is a different instance, and the
                // original list still has one element.
                var value = (List<IConfig>)dialog.Value;
                Assert.Equal(new[] { "old", "ServiceConfig" }, value.Select(c => c.ID));
                Assert.Equal("edited", ((ServiceConfig)value[1]).ServiceName);
                Assert.NotSame(original[0], value[0]);
                Assert.Single(original);
            }
        }

        [Theory]
        [InlineData("/ToolbarManager", true)]
        [InlineData("/StatusBar", true)]
        [InlineData("/Workbench/General", true)]
        [InlineData("/MainToolBar", false)]
        public void WorkbenchRefusesToStartWithoutARequiredConfigNode(string path, bool required)
        {
            var tree = Tree();
            var node = tree.GetNode(path);
            node.Parent.RemoveChildNode(node);
            // Record.Exception returns null when nothing is thrown, so the check is false for
            // /MainToolBar.
            var error = Record.Exception(() => StartWorkbench(tree, "erin"));
            Assert.Equal(required, error is FrameworkException);
        }
    }
}
