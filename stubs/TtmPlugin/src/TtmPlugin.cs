// Stand-in for the TTM plug-in of another program: handles .ttm/.ttmp files for the Report Viewer
// (loaded by PluginManager.LoadTTMPlugin) and shows the file it is given.
using System.Collections.Generic;
using System.Windows;
using DALRITRO.BRIRARA.EasyAPE.Plugins;

namespace TtmPlugin
{
    public class TtmPlugin : IFileHandlerPlugin
    {
        public bool CanHandleFileType(string filename)
        {
            return filename.EndsWith(".ttm") || filename.EndsWith(".ttmp");
        }

        public PluginBundle HandleFile(string path)
        {
            return new PluginBundle { ViewModel = new TtmFileViewModel(path), ButtonCommands = new List<CommandModel>() };
        }

        /// <summary>
        /// Shows a TtmFileViewModel through a TtmFileView.
        /// </summary>
        public ResourceDictionary GetResourceDictionary()
        {
            var template = new DataTemplate(typeof(TtmFileViewModel)) { VisualTree = new FrameworkElementFactory(typeof(TtmFileView)) };
            return new ResourceDictionary { { template.DataTemplateKey, template } };
        }
    }
}
