/*
 * Starts the application. It sets up logging and forces en-US culture on the startup thread,
 * registers services, creates the IoC environment and adds the report plugin. It then opens the
 * main window, passing an optional file path taken from the command line. The window is shown
 * modally, so OnStartup waits until it closes and then shuts the application down; OnExit then
 * uninitializes the service manager.
 */
using log4net;
using System;
using System.Reflection;
using System.Threading;
using System.Windows;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Gui.WPF.Dialogs;
using Report_Viewer.AuthorizationService;
using Report_Viewer.IocContainer;
using Microsoft.Practices.Prism.Events;
using Report_Viewer.Calculation.Services;
using DALRITRO.BRIRARA.EasyAPE.Common.Ioc;
using DALRITRO.BRIRARA.EasyAPE.Plugins;
using ReportViewerRTOs.Services;

namespace Report_Viewer
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            log4net.Config.XmlConfigurator.Configure();

            var cultureInfo = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            Log.Info("Application starting ...");

            // Only the current thread gets en-US; threads created later start with the system
            // culture unless set.
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;

            var importFileName = string.Empty;

            var objectCreationServiceConfig = new ObjectCreationServiceConfig();
            ServiceManager.Instance.RegisterService(objectCreationServiceConfig);
            var adminAuthorizationServiceConfig = new AdminAuthorizationServiceConfig();
            ServiceManager.Instance.RegisterService(adminAuthorizationServiceConfig);

            // This aggregator reaches only the main view model; the container maps
            // IEventAggregator as a type, so it would hand out separate instances.
            var eventAggregator = new EventAggregator();

            IocEnvironment.Create(new IocContainer.IocContainer());

            PluginManager.Instance.AddPlugin(new ReportViewerPlugin(DialogUtility.Instance, new WorkspaceSerializationService(), new FileService()));

            string[] arguments = Environment.GetCommandLineArgs();

            // Index 0 is the executable path, so the file to open is at index 1 and further
            // arguments are ignored; for "Report_Viewer.exe a.BRIRARARep", importFileName becomes
            // "a.BRIRARARep".
            if (arguments.Length > 1)
            {
                importFileName = arguments[1];
            }

            var mainWindow = new MainWindow
            {
                DataContext = new MainWindowViewModel(DialogUtility.Instance, eventAggregator, importFileName),
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                WindowState = WindowState.Normal,
                Height = SystemParameters.WorkArea.Height,
                Width = SystemParameters.WorkArea.Width,
                MaxHeight = SystemParameters.WorkArea.Height,
                MaxWidth = SystemParameters.WorkArea.Width
            };

            mainWindow.ShowDialog();
            mainWindow.Activate();
            // Reached only after the modal window has closed; shutting down raises OnExit.
            Current.Shutdown();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            ServiceManager.Instance.UnInitialize();
        }
    }
}
