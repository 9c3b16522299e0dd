using System;
using DALDAREL.Core.Base.Environment;

namespace DALDAREL.Workbench.Start
{
    /// <summary>
    /// Starts the Windows Forms workbench: the environment reads the config tree, registers the
    /// services and runs the start commands (login, workbench, Application.Run); Stop follows
    /// when the workbench is closed.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            DALDARELEnvironment.Environment.Start();
            DALDARELEnvironment.Environment.Stop();
        }
    }
}
