// Stand-in for the TTM plug-in of another program: run on its own, it shows the file named on the
// command line as the Report Viewer does.
using System;
using System.Windows;

namespace TtmPlugin
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length == 0) return;
            var viewModel = new TtmFileViewModel(args[0]);
            new Application().Run(new Window { Title = viewModel.DisplayName, Content = new TtmFileView { DataContext = viewModel } });
        }
    }
}
