/*
 * Supplies its layer with renderers: each renderer it creates is bound to the view's own layer,
 * and releasing a renderer does nothing at this level.
 */
using Infragistics.Controls.Primitives;

namespace Infragistics.Controls.Grids.Core
{
	/// <summary>
	/// A common element layer view.
	/// </summary>
	/// <typeparam name="TViewModel">The type of the view model.</typeparam>
	internal class SpreadsheetElementLayerView<TViewModel> : Infragistics.Controls.Primitives.XamlElementLayerView<TViewModel>, IRendererElementLayerView<TViewModel, ISpreadsheetGraphics> where TViewModel : class
	{
		#region Methods
		#region Public Methods
        #region CreateRenderer
        /// <summary>
        /// Virtual, so a derived view can hand out a different renderer type for the same layer.
        /// </summary>
        public virtual ILayerRenderer CreateRenderer()
        {
            // The layer must be a SpreadsheetRendererElementLayer of the same view model type,
            // otherwise this cast throws InvalidCastException.
            return new SpreadsheetLayerRenderer<TViewModel>((SpreadsheetRendererElementLayer<TViewModel>)this.Layer);
        }
        #endregion // CreateRenderer
        
        #region ReleaseRenderer
        /// <summary>
        /// Intentionally empty here; a derived view that holds resources per renderer can override
        /// it to free them.
        /// </summary>
        public virtual void ReleaseRenderer(ILayerRenderer renderer)
        {
        }
        #endregion // ReleaseRenderer
		#endregion // Public Methods
		#endregion // Methods
	}
}
