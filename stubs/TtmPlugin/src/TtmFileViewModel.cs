// Stand-in for the TTM plug-in of another program: the .ttm/.ttmp file it was given.
using System.IO;
using DALDAREL.Gui.WPF.ViewModels;

namespace TtmPlugin
{
    public class TtmFileViewModel : WorkspaceViewModel
    {
        public TtmFileViewModel(string path)
        {
            DisplayName = "TTM simulation (stand-in) - " + Path.GetFileName(path);
            FileName = path;
            Content = File.ReadAllText(path);
        }

        public string FileName { get; }

        public string Content { get; }
    }
}
