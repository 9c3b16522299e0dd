/*
 * Holds serializable workbench settings on top of a shared configuration base: a path name, the
 * tab group style and whether the ribbon is shown.
 */
using System;

namespace DALDAREL.Gui.Infragistic.Workbench
{
	/// <summary>
	/// Summary description for WorkbenchConfig.
	/// </summary>
	[Serializable]
	public class WorkbenchConfig:DALDAREL.Core.Base.Configuration.AbstractConfig
	{
        private string islPathName;
        /// <summary>
        /// New instances start with the Visual Studio 2005 tab style and the ribbon shown.
        /// </summary>
        public WorkbenchConfig() : base()
		{
            this.TabGroupStyle = Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio2005;
            this.RibbonVisible = true;
        }

        public string ISLPathName
        {
            get { return islPathName; }
            set { islPathName = value; }
        }

        public Infragistics.Win.UltraWinTabs.TabStyle TabGroupStyle { set; get; }

        public bool RibbonVisible { set; get; }
    }
}
