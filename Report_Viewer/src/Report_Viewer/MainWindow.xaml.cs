/*
 * Code-behind for the main window. Both dock panels accept dropped files and pass the first one to
 * the view model's OpenFile. On load, the data context is refreshed if it is a workspace view
 * model.
 */
using System.Windows;

namespace Report_Viewer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            SourceInitialized += (s, a) => WindowState = WindowState.Normal;

            DockPanel.Drop += DragInputFile_Drop;
            DockPanel.PreviewDragOver += DragInputFile_PreviewDragOver;

            DockPanel1.Drop += DragInputFile_Drop;
            DockPanel1.PreviewDragOver += DragInputFile_PreviewDragOver;

            Loaded += MainWindow_Loaded;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as DALDAREL.Gui.WPF.ViewModels.WorkspaceViewModel)?.Refresh();
        }

        private void DragInputFile_PreviewDragOver(object sender, DragEventArgs e)
        {
            e.Handled = true;
        }

        private void DragInputFile_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Only the first of several dropped files is opened: dropping a.BRIRARARep and
                // b.BRIRARARep opens just a.BRIRARARep.
                string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (fileNames != null && fileNames.Length > 0)
                {
                    string file = fileNames[0];
                    ViewModel.OpenFile(file);
                }
                // DockPanel lies inside DockPanel1, which handles Drop too
                e.Handled = true;
            }
        }

        /// <summary>
        /// Null when the DataContext is not a MainWindowViewModel; App sets one before showing the
        /// window.
        /// </summary>
        private MainWindowViewModel ViewModel => DataContext as MainWindowViewModel;
    }
}
