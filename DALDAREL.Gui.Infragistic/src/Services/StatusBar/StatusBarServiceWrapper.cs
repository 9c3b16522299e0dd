/*
 * Exposes the status bar service by forwarding both of its members, the StatusBar property and
 * CreateStatusBar, to the StatusBarServiceImp held in Imp by AbstractServiceWrapper, with no logic
 * of its own.
 */
using Infragistics.Win.UltraWinStatusBar;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Configuration;
namespace DALDAREL.Gui.Infragistic.Services.StatusBar
{
    public class StatusBarServiceWrapper : AbstractServiceWrapper<StatusBarServiceImp>, IStatusBarService
    {
        public StatusBarServiceWrapper()
        {
        }
        /// <summary>
        /// 状态条
        /// </summary>
        public UltraStatusBar StatusBar
        {
            get
            {
                return Imp.StatusBar;
            }
        }

        /// <summary>
        /// 创建状态条
        /// </summary>
        /// <param name="statusBar">状态条</param>
        /// <param name="statusBarNode">状态条配置节</param>
        public void CreateStatusBar(UltraStatusBar statusBar, ConfigTreeNode statusBarNode)
        {
            // Both arguments go to the implementation unchanged, with no checks here.
            Imp.CreateStatusBar(statusBar, statusBarNode);
        }
    }
}
