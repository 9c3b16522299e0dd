/*
 * Base class for workbench UI tests. It loads the workbench config tree with
 * WorkbenchConfigurationLoader, serializes it as workbench.addin next to the core assembly, and
 * then initializes ServiceManager. Modal dialogs block the test thread, so tests first queue a
 * Drive, Login or Answer timer; the timer ticks inside the modal message loop and fills in or
 * closes the dialog. Dispose disposes every open form, uninitializes the services and clears the
 * user, so the next test starts without them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DALDAREL.Core.Base.Configuration;
using DALDAREL.Core.Base.Environment;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Gui.Base.Controllers;
using DALDAREL.Gui.Base.ContextProvider;
using DALDAREL.Gui.Infragistic.Workbench.Commands;
using DALDAREL.Workbench.Start;
using Xunit;

namespace Gui.Tests
{
    /// <summary>
    /// Tests in this collection share Application.OpenForms and the ServiceManager singleton, so
    /// they run one after another.
    /// </summary>
    [CollectionDefinition("Workbench", DisableParallelization = true)]
    public class WorkbenchCollection { }

    /// <summary>
    /// The workbench config of the start exe, saved as an .addin file into the tests' AddInDir;
    /// dialogs are driven by a timer of the UI thread, and every open form is closed after 20 s.
    /// </summary>
    [Collection("Workbench")]
    public abstract class GuiTest : IDisposable
    {
        protected static ConfigTree Tree()
        {
            var tree = new ConfigTree();
            new WorkbenchConfigurationLoader().LoadConfigurationTree(ref tree);
            return tree;
        }

        protected static void Save(ConfigTree tree)
        {
            // The target directory is GuiTestAddIns beside the assembly of ServiceManager;
            // CodeBase is a URI, so it is converted to a local path first.
            var dir = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ServiceManager).Assembly.CodeBase).LocalPath), "GuiTestAddIns");
            Directory.CreateDirectory(dir);
            using (var stream = File.Create(Path.Combine(dir, "workbench.addin")))
                new BinaryFormatter().Serialize(stream, tree);
        }

        protected static void Start(ConfigTree tree)
        {
            // Save has to come before Initialize so the service manager reads this tree.
            Save(tree);
            ServiceManager.Instance.Initialize();
        }

        protected static void StartWorkbench(ConfigTree tree, string user)
        {
            Start(tree);
            UserContext.SetUserOfCurrentContext(user);
            // The user is set first; without one, the workbench start command refuses (see
            // LoginSetsTheUserAndCancelLeavesNoneSoTheNextStartCommandRefuses).
            new WorkbenchCommands().InitializeWorkbenchDefault();
        }

        protected static T Open<T>(Func<T, bool> match = null) where T : Form
        {
            // Only visible forms count. It returns null when nothing matches, so a Drive step can
            // return false and retry on the next tick.
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
        }

        protected static ToolStripMenuItem MenuItem(Control main, string key)
        {
            // Searches the ToolStrips held by main's direct child controls, including all nested
            // drop-down items; First throws if no item has the key.
            return main.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<ToolStrip>()).SelectMany(s => Items(s.Items)).First(i => i.Name == key);
        }

        private static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            return items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(Items(i.DropDownItems)));
        }

        protected static void Drive(Func<bool> step)
        {
            // A WinForms timer ticks on the UI thread, so the step can touch controls. It polls
            // every 50 ms.
            var timer = new Timer { Interval = 50 };
            var until = DateTime.Now.AddSeconds(20);
            var busy = false;
            timer.Tick += delegate
            {
                // A step that starts a modal loop, such as PerformClick on a menu item, lets Tick
                // fire again inside it; the busy flag skips those nested ticks.
                if (busy) return;
                busy = true;
                if (DateTime.Now > until || step()) timer.Stop();
                // On timeout every open form is closed, so the blocking modal call returns and the
                // test fails instead of hanging.
                if (DateTime.Now > until) foreach (var f in Application.OpenForms.Cast<Form>().ToArray()) f.Close();
                busy = false;
            };
            timer.Start();
        }

        protected static void Login(string user)
        {
            Drive(() =>
            {
                var login = Open<Form>(f => f.Name == "LoginDlg");
                if (login == null) return false;
                login.Controls["userText"].Text = user;
                login.Controls["pwdText"].Text = "secret";
                // A null user cancels the dialog. The fields are filled either way.
                login.DialogResult = user == null ? DialogResult.Cancel : DialogResult.OK;
                return true;
            });
        }

        /// <summary>Answers the next message box of the caption; returns a check that it was shown.</summary>
        protected static Func<bool> Answer(string caption, DialogResult result)
        {
            var shown = false;
            Drive(() =>
            {
                var box = Open<Form>(f => f.Text == caption);
                if (box == null) return false;
                box.DialogResult = result;
                // The assignment yields true, which stops the timer and records that the box
                // appeared.
                return shown = true;
            });
            // The caller invokes this after the blocking close to check that the box was really
            // shown.
            return () => shown;
        }

        public void Dispose()
        {
            // ToArray takes a snapshot, because disposing forms changes Application.OpenForms.
            foreach (var f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
            ServiceManager.Instance.UnInitialize();
            UserContext.Clear();
            DALDARELEnvironment.Environment.CurrentUser = null;
        }
    }

    public class ProbeCommand
    {
        public static int Runs;
        public void Run() { Runs++; }
    }

    public class RecordingController : BaseController
    {
        public int BeforeClosedCalls, ClosedCalls;
        /// <summary>
        /// Counts each call, so tests can check how often closing consulted the controller.
        /// </summary>
        public override bool BeforeClosed() { BeforeClosedCalls++; return false; }
        public override void Closed() { ClosedCalls++; }
    }

    public class TestView : UserControl
    {
        public RecordingController Controller = new RecordingController();
        /// <summary>
        /// Each TestView has its own provider; a test attaches it to give the view pending changes.
        /// </summary>
        public GuiTransactionProvider Tx = new GuiTransactionProvider();
    }

    public class TestPad : UserControl { }
}
