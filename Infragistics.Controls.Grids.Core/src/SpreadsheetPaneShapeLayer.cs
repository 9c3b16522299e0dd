/*
 * Draws the pane's shapes as ShapeDrawingVisuals inside a clipped VisualContainer. Measure creates
 * the container on first use and keeps the visuals in the same order as ShapesInternal, reusing
 * each shape's visual from the previous pass through _shapeVisualTable and LastIndex. It then
 * redraws every shape through SpreadsheetShapeDrawingContext and trims any extra visuals. Arrange
 * sizes the container and the clip to finalSize divided by the zoom level, while the container
 * renders through the column region's ZoomTransform. The ShapeLayerObserver is created with the
 * layer and disposed with it.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using System.Windows;
using System.Windows.Media;

using Infragistics;
using Infragistics.Collections;
using Infragistics.Controls.Primitives;
using Infragistics.Controls.Grids.Primitives;

using Infragistics.Controls.Grids.Core;
using Infragistics.Documents.Excel;
using Infragistics.Documents.Excel.Serialization;

namespace Infragistics.Controls.Grids.Core
{
	internal class SpreadsheetPaneShapeLayer : ElementLayer<SpreadsheetPane>, IShapeLayer
	{
		private ShapeLayerObserver _shapeLayerObserver ;
		private VisualContainer _visualContainer;

		/// <summary>
		/// Maps each shape to the visual it received in the last measure pass. It is rebuilt on
		/// every pass and backs HasVisibleShapes.
		/// </summary>
		private Dictionary<SpreadsheetShape, ShapeDrawingVisual> _shapeVisualTable;
		/// <summary>
		/// Created in the first MeasureOverride, so ArrangeOverride depends on measure having run
		/// first.
		/// </summary>
		private RectangleGeometry _clipGeometry;
		

		public SpreadsheetPaneShapeLayer(SpreadsheetPane pane, IElementLayerView view)
			: base(pane, view, PredefinedSpreadsheetLayers.Shapes)
		{
			_shapeVisualTable = new Dictionary<SpreadsheetShape, ShapeDrawingVisual>();
			this._shapeLayerObserver = new ShapeLayerObserver(pane, this);
		}


		#region Override Methods
		protected internal override Rect ArrangeOverride(Size finalSize)
		{
            Rect retValue = new Rect(0, 0, finalSize.Width, finalSize.Height);

            double zoom = this.ViewModel.ColumnScrollRegion.ZoomLevel;
			// For example, an 800×600 final size at zoom 2 arranges the container and the clip at
			// 400×300.
			var zoomedSize = new Rect(0,0, finalSize.Width /zoom, finalSize.Height / zoom);
			this._visualContainer.Arrange(zoomedSize);
			_clipGeometry.Rect = zoomedSize;
			
			return retValue;
		}

		protected internal override Size MeasureOverride(Size availableSize)
		{
            // The first measure creates the container, applies the zoom transform, adds it to the
            // view and installs the clip.
            if (_visualContainer == null)
            {
                _visualContainer = new VisualContainer();
                this._visualContainer.RenderTransform = this.ViewModel.ColumnScrollRegion.ZoomTransform;
                this.ToView().Children.Add(_visualContainer);

				// We need to add a clip to prevent the shapes from rendering outside the visible area.
				this._visualContainer.Clip = this._clipGeometry = new RectangleGeometry();   
            }

            Infragistics.Controls.Primitives.VisualContainer.VisualCollection visuals = _visualContainer.Visuals;
            var pane = this.ViewModel;
            ObservableCollectionExtended<SpreadsheetShape> shapes = pane.ShapesInternal;

            if (shapes == null || shapes.Count == 0)
            {
                visuals.Clear();
                _shapeVisualTable.Clear();
            }
            else
            {
                int shapesCount = shapes.Count;
                int visualsCount = visuals.Count;
                // Pads the list with nulls so that index i exists for every shape; for example, 3
                // visuals and 5 shapes append two nulls.
                for (int i = visualsCount; i < shapesCount; i++)
                    visuals.Add(null);

                // Moves each reused visual to its shape's new index. The visual it displaces takes
                // the old index as its LastIndex, so later lookups still find it. For example, if
                // shape 0's visual sat at 2, the visual at 0 gets LastIndex 2 and the two are
                // swapped.
                if (_shapeVisualTable.Count > 0)
                {
                    for (int i = 0; i < shapesCount; i++)
                    {
                        var shape = shapes[i];
                        ShapeDrawingVisual visual;
                        if (_shapeVisualTable.TryGetValue(shape, out visual) && visual.LastIndex != i)
                        {
                            ShapeDrawingVisual currentVisual = visuals[i] as ShapeDrawingVisual;
                            if (currentVisual != null)
                                currentVisual.LastIndex = visual.LastIndex;

                            visuals.Swap(visual.LastIndex, i);
                            visual.LastIndex = i;
                        }
                    }                    
                    // Cleared before the draw loop refills it, so shapes removed since the last
                    // pass drop out.
                    _shapeVisualTable.Clear();
                }

                SpreadsheetShapeDrawingContext shapeDrawingContext = new SpreadsheetShapeDrawingContext(pane);
                for (int i = 0; i < shapesCount; i++)
                {
                    var shape = shapes[i]; 
                    ShapeDrawingVisual visual = visuals[i] as ShapeDrawingVisual;
                    // Draw may reuse the visual passed in, return a different one, or return null.
                    // A different result replaces slot i.
                    ShapeDrawingVisual returned = shapeDrawingContext.Draw(visual, shape, false);
                    if (returned != visual)
                        visuals[i] = returned;

                    // A null result gets no table entry, so that slot is not tracked on the next
                    // pass.
                    if (returned != null)
                    {
                        returned.LastIndex = i;
                        _shapeVisualTable[shape] = returned;
                    }
                }
                
                // Uses the visual count from before padding. For example, 5 visuals and 3 shapes
                // remove indexes 3 and 4; when the shape count grew, diff is zero or negative and
                // nothing is removed.
                int diff = visualsCount - shapesCount;
                if (diff > 0)
                {
                    visuals.RemoveRange(shapesCount, diff);
                }
            }

            _visualContainer.Measure(availableSize);
			// The container is measured, but the layer itself reports a zero desired size.
			return new Size();
		}
		#endregion // Override Methods
		
		#region Base Class Overrides 
		public override void Dispose()
		{
			base.Dispose();
			// The container exists only if a measure pass has run.
			if (this._visualContainer != null)
				this.ToView().Children.Remove(_visualContainer);
			
			this._shapeLayerObserver.Dispose();
		}
		#endregion // Base Class Overrides
        
        #region IShapeLayer Members
        bool IShapeLayer.HasVisibleShapes
        {
            get
            {
                // True only when the last measure pass tracked at least one non-null visual.
                return _shapeVisualTable.Count > 0;
            }
        }

        /// <summary>
        /// Requests a new measure, arrange and render, so the shape visuals are rebuilt and
        /// redrawn.
        /// </summary>
        void IShapeLayer.Invalidate()
        {
            this.InvalidateMeasure();
            this.InvalidateArrange();
            System.Windows.Controls.Panel panel = this.ToView();
            if (panel != null)
                panel.InvalidateVisual();
        }
        #endregion //IShapeLayer Members
    }
}
