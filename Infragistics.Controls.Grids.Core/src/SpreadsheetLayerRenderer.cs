/*
 * Adapts the WPF DrawingContext that the base renderer supplies into a WpfSpreadsheetGraphics, so
 * layer drawing code works against ISpreadsheetGraphics and every graphics object shares the
 * owning layer's render cache.
 */
using System.Windows.Media;
using Infragistics.Controls.Primitives;

namespace Infragistics.Controls.Grids.Core
{
	internal class SpreadsheetLayerRenderer<TViewModel> : DrawingContextLayerRenderer<TViewModel, ISpreadsheetGraphics> where TViewModel : class
	{
		#region Constructor

        internal SpreadsheetLayerRenderer(SpreadsheetRendererElementLayer<TViewModel> owner)
			: base(owner)
        {
        }
		#endregion // Constructor

		#region GraphicsFactory override

		/// <summary>
		/// The owner must be a SpreadsheetRendererElementLayer whose RenderCache is a
		/// WpfSpreadsheetRenderCache; either cast fails otherwise.
		/// </summary>
		protected override ISpreadsheetGraphics CreateGraphics( DrawingContext dc )
		{
            return new WpfSpreadsheetGraphics(dc, (WpfSpreadsheetRenderCache)((SpreadsheetRendererElementLayer<TViewModel>)this.Owner).RenderCache);
		}
		#endregion //GraphicsFactory override
    }		
}
