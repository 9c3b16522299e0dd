/*
 * Holds the image source and tooltip text for one function image in a block diagram item.
 */
namespace Report_Viewer.Calculation.BlockDiagram
{
    public class BlockDiagramImageViewModel
    {
        public BlockDiagramImageViewModel(string imageSource, string tooltip)
        {
            ImageSource = imageSource;
            ToolTip = tooltip;
        }

        public string ImageSource { get; }
        public string ToolTip { get; }
    }
}
