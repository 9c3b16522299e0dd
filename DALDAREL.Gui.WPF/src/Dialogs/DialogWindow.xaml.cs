/*
 * Hosts a view model in a modal window. The constructor makes the view model the DataContext,
 * shows the description and the standard buttons matching the DialogButtonsEnum, and sizes the
 * window against the work area. For a WorkspaceViewModel it also lists its button groups and
 * closes when the view model asks. The OK, Save and Cancel handlers set the fallback result and
 * close; Result prefers a result the view model supplies.
 */
using System.Windows;
using DALDAREL.Gui.WPF.ViewModels;

namespace DALDAREL.Gui.WPF.Dialogs
{
    /// <summary>
    /// Modal window hosting a view model (its DataContext) with the view model's buttons and the
    /// standard buttons asked for. A WorkspaceViewModel closes it by Close().
    /// </summary>
    public partial class DialogWindow : Window
    {
        /// <summary>
        /// Stays Cancel unless OK or a successful Save runs, so closing by the title bar or by the
        /// view model counts as Cancel.
        /// </summary>
        private DialogResultEnum _result = DialogResultEnum.Cancel;

        public DialogWindow(object viewModel, string header, string description, DialogSizeEnum dialogSize, DialogButtonsEnum? dialogButtons)
        {
            InitializeComponent();
            DataContext = viewModel;
            Title = header;
            DescriptionText.Text = description;
            DescriptionText.Visibility = VisibleIf(!string.IsNullOrEmpty(description));
            // With dialogButtons null none of the comparisons match, so no standard button is
            // visible.
            OkButton.Visibility = VisibleIf(dialogButtons == DialogButtonsEnum.Ok || dialogButtons == DialogButtonsEnum.OkCancel);
            SaveButton.Visibility = VisibleIf(dialogButtons == DialogButtonsEnum.SaveCancel);
            CancelButton.Visibility = VisibleIf(dialogButtons == DialogButtonsEnum.OkCancel || dialogButtons == DialogButtonsEnum.SaveCancel);
            CloseButton.Visibility = VisibleIf(dialogButtons == DialogButtonsEnum.Close);
            SetSize(dialogSize);

            var workspace = viewModel as WorkspaceViewModel;
            if (workspace != null)
            {
                ButtonGroups.ItemsSource = workspace.GetButtonGroups();
                workspace.RequestClose += OnRequestClose;
                // Unsubscribing on Closed stops the view model's RequestClose event from holding
                // on to the closed window.
                Closed += (sender, e) => workspace.RequestClose -= OnRequestClose;
            }
        }

        /// <summary>
        /// The view model's own result if it provides one; else Ok after OK or Save, Cancel otherwise.
        /// </summary>
        public DialogResultEnum Result
        {
            // Example: a view model implementing IDialogResultProvider that returns Ok gives Ok
            // even after the Cancel button.
            get { return (DataContext as IDialogResultProvider)?.DialogResult ?? _result; }
        }

        private static Visibility VisibleIf(bool visible)
        {
            return visible ? Visibility.Visible : Visibility.Collapsed;
        }

        private void SetSize(DialogSizeEnum dialogSize)
        {
            var area = SystemParameters.WorkArea;
            // The cap keeps a content-sized window from growing beyond the work area.
            MaxWidth = area.Width;
            MaxHeight = area.Height;
            switch (dialogSize)
            {
                case DialogSizeEnum.Normal:
                    SizeToContent = SizeToContent.WidthAndHeight;
                    break;
                case DialogSizeEnum.Medium:
                    // Example: a 1920 by 1040 work area gives a Medium window of 960 by 520 and a
                    // Large one of 1536 by 832.
                    Width = area.Width / 2;
                    Height = area.Height / 2;
                    break;
                case DialogSizeEnum.Large:
                    Width = area.Width * 0.8;
                    Height = area.Height * 0.8;
                    break;
                case DialogSizeEnum.Maximized:
                    WindowState = WindowState.Maximized;
                    break;
                case DialogSizeEnum.LeftRight:
                    Width = area.Width;
                    SizeToContent = SizeToContent.Height;
                    break;
            }
        }

        private void OnRequestClose(object sender, System.EventArgs e)
        {
            Close();
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            _result = DialogResultEnum.Ok;
            Close();
        }

        /// <summary>
        /// A PersistenceViewModel that fails to save keeps the dialog open.
        /// </summary>
        private void OnSave(object sender, RoutedEventArgs e)
        {
            var persistence = DataContext as PersistenceViewModel;
            if (persistence != null && !persistence.Save()) return;
            _result = DialogResultEnum.Ok;
            Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
