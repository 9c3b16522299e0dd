/*
 * Starts up, shows and closes the main workbench window. InitializeWorkbenchDefault checks the
 * call context, attaches a docking layout manager, creates and binds the main toolbar and status
 * bar, and applies the /Workbench/General settings. These settings include an optional style file.
 * Authenticate or AuthenticateAsAdmin sets the current user, and ShowWorkbench then runs the main
 * form with a handler that reports UI thread exceptions. Each step creates its own
 * WorkbenchService, MenuService or StatusBarService, so the steps only connect if those services
 * share state.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

using DALDAREL.Core.Base.Environment;
using DALDAREL.Core.Base.Services.Configuration;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.CommandExecution;
using DALDAREL.Core.Base.Utilities;
using DALDAREL.Core.Base.Command;

using DALDAREL.Gui.Base.Workbench;
using DALDAREL.Gui.Base.Workbench.Service;
using DALDAREL.Gui.Infragistic.Services.Menu;
using DALDAREL.Gui.Infragistic.Services.StatusBar;
using DALDAREL.Gui.Infragistic.Common;

namespace DALDAREL.Gui.Infragistic.Workbench.Commands
{
    public class WorkbenchCommands : ICommand
    {
        public WorkbenchCommands()
        {
        }
        public void InitializeWorkbenchDefault()
        {
            // Visual styles have to be enabled before any control is created for them to take
            // effect.
            Application.EnableVisualStyles();
            try
            {
                UserContext.CheckCallContext();
            }
            catch(Exception err)
            {
                // A failed context check is rethrown as a general command error, so no workbench
                // setup takes place.
                throw new CommandExecutionException(CommandExecutionException.ExceptionType.GeneralError, err);
            }
            DALDARELEnvironment.Environment.ShowEnvironmentInformation("Initialize workbench");

            WorkbenchService workbench = (WorkbenchService)new WorkbenchService();
            if (workbench != null)
            {
                // Attach docking layout manager to workbench object
                DockingLayoutManager layoutMgr = new DockingLayoutManager();
                // The layout manager is attached before the toolbar and status bar steps, which
                // read it back through WorkbenchService.LayoutManager.
                workbench.AttachLayout(layoutMgr);

                // Create main toolbar
                CreateMainToolBar();

                // bind the tool menus
                SetToolBar();

                // bind the status menus
                SetStatusBar();

                // Retrieve general workbench config data
                ConfigTreeService configTree = new ConfigTreeService();
                // A Config that is not a WorkbenchConfig gives null, and the style file and layout
                // settings are then skipped.
                WorkbenchConfig wbConfig =
                    configTree.Tree.GetNode("/Workbench/General").Config as WorkbenchConfig;
                if (wbConfig != null)
                {
                    if (!string.IsNullOrEmpty(wbConfig.ISLPathName) && System.IO.File.Exists(wbConfig.ISLPathName))
                    {
                        // Load ISL
                        try
                        {
                            System.IO.Stream fileStream = new System.IO.FileStream(wbConfig.ISLPathName, System.IO.FileMode.Open);
                            if (fileStream != null)
                            {
                                // Errors while opening or loading the style file are swallowed, so
                                // the application keeps its default look.
                                StyleManager.Load(fileStream);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // These layout settings are applied whether or not the style file loaded.
                    layoutMgr.TabGroupStyle = wbConfig.TabGroupStyle;
                    layoutMgr.RibbonVisible = wbConfig.RibbonVisible;
                }

            }
        }
        public void Authenticate()
        {
            LoginDlg login = new LoginDlg();
            login.ShowDialog();
            // If the dialog is cancelled, the current user stays unchanged.
            if (login.DialogResult != DialogResult.OK)
                return;
            string user = login.User;
            string pwd = login.Pwd;
            // The user is stored in both the environment and the current call context.
            DALDARELEnvironment.Environment.CurrentUser = user;
            UserContext.SetUserOfCurrentContext(user);
        }
        public void AuthenticateAsAdmin()
        {
            string user = "Admin";
            DALDARELEnvironment.Environment.CurrentUser = user;
            UserContext.SetUserOfCurrentContext(user);
            // Unlike Authenticate, this sets a fixed user name and also registers the service
            // manager's entry points.
            ServiceManager.Instance.RegisterEntryPoints();
        }
        public void ShowWorkbench()
        {
            // The handler is added before Application.Run, so exceptions thrown on the UI thread
            // during the message loop go to ReportUtility.
            Application.ThreadException +=
                       new ThreadExceptionEventHandler(Application_ThreadException);
            WorkbenchService workbench = (WorkbenchService)new WorkbenchService();
            workbench.Title = this.BuildApplicationTitle();
            Form mainForm = workbench.Control as Form;
            // If the workbench control is not a Form, no message loop starts and the method
            // returns at once.
            if (mainForm != null)
                Application.Run(mainForm);
        }
        private string BuildApplicationTitle()
        {
            string title = ServiceManager.Instance.ApplicationName;
            Version version = ServiceManager.Instance.ApplicationVersion;
            if (version != null)
                title += " - Version " + version.ToString();
            return title;
        }
        public void CloseWorkbench()
        {
            WorkbenchService workbench = (WorkbenchService)new WorkbenchService();
            if (workbench != null)
                ((Form)workbench.LayoutManager).Close();
        }
        //--------------------------------------------------------------
        // Private methodes
        //--------------------------------------------------------------
        private void CreateMainToolBar()
        {
            MenuService menu = (MenuService)new MenuService();
            if (menu != null)
                menu.AddToolBar("/MainToolBar");
        }
        private void SetToolBar()
        {
            MenuService menu = (MenuService)new MenuService();
            WorkbenchService workbench = (WorkbenchService)new WorkbenchService();
            if ((menu != null) && (workbench != null))
            {
                // attach the tool menu to the layout manager
                DockingLayoutManager layoutMgr = workbench.LayoutManager as DockingLayoutManager;
                // Nothing is bound when the layout manager is not a DockingLayoutManager.
                if (layoutMgr != null)
                    layoutMgr.ToolBarManager = menu.ToolbarManager;
            }
        }
        private void SetStatusBar()
        {
            StatusBarService status = (StatusBarService)new StatusBarService();
            WorkbenchService workbench = (WorkbenchService)new WorkbenchService();
            if ((status != null) && (workbench != null))
            {
                // attach the status bar to the layout manager
                DockingLayoutManager layoutMgr = workbench.LayoutManager as DockingLayoutManager;
                if (layoutMgr != null)
                    layoutMgr.StatusBar = status.StatusBar;
            }
        }
        //---------------------------------------------------------
        // Event handler
        //---------------------------------------------------------
        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Every unhandled UI thread exception is wrapped as a general environment error and
            // passed to ReportUtility.
            ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.GeneralError, e.Exception));
        }
    }
}
