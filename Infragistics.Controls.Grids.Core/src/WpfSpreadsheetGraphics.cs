/*
 * Implements ISpreadsheetGraphics directly on a WPF DrawingContext, so every call draws
 * immediately into _dc. Resource ids resolve through the control's ResourceProviderResolved, which
 * is captured once at construction. Pens for lines and rectangles come from the shared render
 * cache's ToPen overloads, or from the grid line pen itself. Ellipses build their own pen, and
 * GetFarPixelAdjustment always returns 0.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

using Infragistics.Documents.Excel;
using Infragistics.Documents.Excel.Serialization;
using Infragistics.Documents.Excel.Serialization.Excel;

using Infragistics.Controls.Primitives;

namespace Infragistics.Controls.Grids.Core
{
	internal class WpfSpreadsheetGraphics : ISpreadsheetGraphics
	{
		private readonly DrawingContext _dc;
        private readonly WpfSpreadsheetRenderCache _renderCache;
        private readonly ISpreadsheetResourceProvider _resourceProvider;


		internal WpfSpreadsheetGraphics(DrawingContext dc, WpfSpreadsheetRenderCache renderCache)
		{
			_dc = dc;
			_renderCache = renderCache;
			_resourceProvider = renderCache.Control.ResourceProviderResolved;
		}

		public double GetFarPixelAdjustment(PixelConverter dpi)
		{
			// Returns 0 for any dpi.
			return 0;
		}

        public void FillRectangle(CellFill fill, double x, double y, double width, double height)
        {
            Brush brush = SpreadsheetUtilities.CreateCellFillBrush(fill);
            // A null brush from CreateCellFillBrush means nothing is drawn for this fill.
            if (brush != null)
                _dc.DrawRectangle(brush, null, new Rect(x, y, width, height));
        }

        public void FillRectangle(SpreadsheetResourceId id, double x, double y, double width, double height)
        {
            // The cast throws if the resource for the id is not a Brush.
            Brush brush = (Brush)_resourceProvider[id];
            _dc.DrawRectangle(brush, null, new Rect(x, y, width, height));
        }

        public void DrawLine(CellBorderPen pen, SpreadsheetResourceId id, double dpi, double x1, double y1, double x2, double y2)
		{
            Brush brush = (Brush)_resourceProvider[id];
            Pen actualPen = _renderCache.ToPen(pen, brush, dpi);
            _dc.DrawLine(actualPen, new Point(x1, y1), new Point(x2, y2));
		}

        public void DrawLine(CellBorderPen pen, Color color, double dpi, double x1, double y1, double x2, double y2)
        {
            Pen actualPen = _renderCache.ToPen(pen, color, dpi);
            _dc.DrawLine(actualPen, new Point(x1, y1), new Point(x2, y2));
        }

        public void DrawLine(double penWidth, Color color, double dpi, double x1, double y1, double x2, double y2)
        {
            Pen actualPen = _renderCache.ToPen(penWidth, color, dpi);
            _dc.DrawLine(actualPen, new Point(x1, y1), new Point(x2, y2));
        }

        public void DrawLine(SpreadsheetGridLinePen gridLinePen, double dpi, double x1, double y1, double x2, double y2)
        {
            // The grid line pen converts itself, using both the resource provider and the render
            // cache.
            Pen pen = gridLinePen.ToPen(_resourceProvider, dpi, _renderCache);
            _dc.DrawLine(pen, new Point(x1, y1), new Point(x2, y2));
        }

        public void DrawRectangle(CellBorderPen pen, SpreadsheetResourceId id, double dpi, double x, double y, double width, double height)
        {
            Brush brush = (Brush)_resourceProvider[id];
            Pen actualPen = _renderCache.ToPen(pen, brush, dpi);
            _dc.DrawRectangle(null, actualPen, new Rect(x, y, width, height));
        }

        public void DrawEllipse(double penWidth, SpreadsheetResourceId id, double dpi, double x, double y, double width, double height)
        {
            // A new Pen is built on every call, unlike the cached pens that ToPen returns.
            Pen pen = new Pen((Brush)_resourceProvider[id], penWidth);
            // DrawEllipse takes a centre and radii, so the box (10, 20, 40, 30) becomes centre
            // (30, 35) with radii 20 and 15.
            _dc.DrawEllipse(null, pen, new Point(x + width / 2, y + height / 2), width / 2, height / 2);
        }

        public void FillRectangle(SpreadsheetResourceId id, double x, double y, double width, double height, double innerClipX, double innerClipY, double innerClipWidth, double innerClipHeight)
        {
            Brush brush = (Brush)_resourceProvider[id];
            Rect r1 = new Rect(x, y, width, height);
            Rect r2 = new Rect(innerClipX, innerClipY, innerClipWidth, innerClipHeight);
            // Reduces the inner rectangle to its overlap with the outer one; if they do not
            // overlap, r2 becomes Empty and a plain fill is drawn.
            r2.Intersect(r1);
            
            if (r2.IsEmpty)
            {
                _dc.DrawRectangle(brush, null, r1);
                return;
            }
            else
            {                
                // A GeometryGroup uses the EvenOdd fill rule by default, so the overlap is left
                // unpainted. For example, outer (0,0,100,50) with inner (10,10,20,20) paints a
                // frame around an unpainted 20×20 hole.
                GeometryGroup group = new GeometryGroup();
                group.Children.Add(new RectangleGeometry(r1));
                group.Children.Add(new RectangleGeometry(r2));
                // Freezing makes the group unmodifiable, which lets WPF skip change tracking for
                // it.
                group.Freeze();
                _dc.DrawGeometry(brush, null, group);
            }
        }
	}
}
