using Infragistics.Controls.Grids.Primitives;
using Infragistics.Documents.Excel;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Controls.Grids.Core
{
	/// <summary>
	/// Contains logic for drawing <see cref="SpreadsheetShape"/> instances.
	/// </summary>
	internal class SpreadsheetShapeDrawingContext
	{
		#region Fields

		/// <summary>
		/// The <see cref="SpreadsheetPane"/> associated with this context.
		/// </summary>
		protected readonly SpreadsheetPane Pane;

		private DrawingContext _currentContext;
		private Rect _currentRect;
		private ShapeDrawingVisual _currentVisual;
		private bool _currentFlippedHorizontally;
		private bool _currentFlippedVertically;

		#endregion // Fields

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="SpreadsheetShapeDrawingContext"/> instance.
		/// </summary>
		internal SpreadsheetShapeDrawingContext(SpreadsheetPane pane)
		{
			this.Pane = pane;
		}

		#endregion // Constructor

		#region Properties

		internal DrawingContext CurrentDrawingContext
		{
			get
			{
				return _currentContext;
			}
		}

		internal bool CurrentFlippedHorizontally
		{
			get
			{
				return _currentFlippedHorizontally;
			}
		}

		internal bool CurrentFlippedVertically
		{
			get
			{
				return _currentFlippedVertically;
			}
		}

		internal Rect CurrentRect
		{
			get
			{
				return _currentRect;
			}
		}

		internal ShapeDrawingVisual CurrentVisual
		{
			get
			{
				return _currentVisual;
			}
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Renders the shape into a visual, reusing the previous visual when one is given, and
		/// positions it relative to its parent group. The visual is re-rendered only when it is
		/// new, forced or stale; the transform and offset are always recomputed, so scrolling alone
		/// never repaints the contents.
		/// </summary>
		internal ShapeDrawingVisual Draw(ShapeDrawingVisual previousVisual, SpreadsheetShape shape, bool forceRedraw = false)
		{
			Debug.Assert(shape.IsVisible, "Expected only visible spreadsheet shapes to be drawn.");
			if (!shape.IsVisible)
			{
				return null;
			}

			// Math.Max on right and bottom keeps width and height non-negative even when the end
			// anchor resolves before the start anchor.
			var left = this.Pane.ColumnScrollRegion.GetRelativeOffset((int)shape.LeftColumnIndex, shape.LeftColumnOffset);
			var right = Math.Max(this.Pane.ColumnScrollRegion.GetRelativeOffset((int)shape.RightColumnIndex, shape.RightColumnOffset), left);
			var top = this.Pane.RowScrollRegion.GetRelativeOffset(shape.TopRowIndex, shape.TopColumnOffset);
			var bottom = Math.Max(this.Pane.RowScrollRegion.GetRelativeOffset(shape.BottomRowIndex, shape.BottomColumnOffset), top);

			// For shapes turned by a quarter, the unrotated visual is drawn with width and height
			// swapped so that rotating it about its centre fills the anchored rect.
			var adjustRectForRotation = SpreadsheetUtilities.ShouldAdjustShapeRectForRotation(shape.Shape);

			double width = right - left;
			double height = bottom - top;
			MatrixTransform transform;
			if (previousVisual == null || forceRedraw || this.ShouldRedraw(shape, previousVisual))
			{
				double visualWidth = adjustRectForRotation ? height : width;
				double visualHeight = !adjustRectForRotation ? height : width;

				// The visitor may draw grouped child shapes by calling back into Draw, which
				// overwrites the current state; saving and restoring here keeps each level's
				// context, rect, visual and flip flags intact.
				var savedCurrentContext = _currentContext;
				var savedCurrentRect = _currentRect;
				var savedCurrentVisual = _currentVisual;
				var currentFlippedHorizontally = _currentFlippedHorizontally;
				var currentFlippedVertically = this._currentFlippedVertically;
				// Flips are toggled rather than assigned so that a flipped child inside a flipped
				// group cancels out, leaving the accumulated state for the visitor.
				if (shape.FlipHorizontally)
				{
					_currentFlippedHorizontally = !_currentFlippedHorizontally;
				}
				if (shape.FlipVertically)
				{
					_currentFlippedVertically = !_currentFlippedVertically;
				}

				_currentRect = new Rect(0, 0, visualWidth, visualHeight);
				if (previousVisual == null)
				{
					previousVisual = this.CreateVisual(shape);
				}
				else
				{
					// Reusing the visual clears its old children, because nested group visuals are
					// rebuilt during the render below.
					previousVisual.Children.Clear();
					previousVisual.Shape = shape;
				}

				_currentVisual = previousVisual;

				previousVisual.Center = new Point(visualWidth / 2, visualHeight / 2);
				// Recording the version lets ShouldRedraw skip the next render until the shape's
				// DrawVersion changes.
				previousVisual.DrawVersion = shape.DrawVersion;

				DrawingContext newDrawingContext;
				// The context must be disposed before restoring the saved state, so the using
				// block closes rendering before the fields are reset.
				using (newDrawingContext = _currentContext = previousVisual.RenderOpen())
				{
					shape.Shape.Accept(ExcelSpreadsheetShapeDrawingVisitor.Instance, this);
				}

				_currentContext = savedCurrentContext;
				_currentRect = savedCurrentRect;
				_currentVisual = savedCurrentVisual;
				_currentFlippedHorizontally = currentFlippedHorizontally;
				_currentFlippedVertically = currentFlippedVertically;
			}

			// Scale is applied before rotation, both about the visual's centre; e.g. a 90 degree
			// horizontally flipped shape is mirrored first, then turned. A rotation of 360 or 720
			// needs no transform.
			var requiresTransform = shape.Rotation % 360 != 0 || shape.FlipHorizontally || shape.FlipVertically;
			transform = previousVisual.Transform as MatrixTransform;
			if (requiresTransform)
			{
				if (transform == null)
				{
					previousVisual.Transform = transform = new MatrixTransform();
				}

				Matrix m = Matrix.Identity;
				m.ScaleAt(shape.FlipHorizontally ? -1 : 1, shape.FlipVertically ? -1 : 1, previousVisual.Center.X, previousVisual.Center.Y);
				m.RotateAt(shape.Rotation, previousVisual.Center.X, previousVisual.Center.Y);
				transform.Matrix = m;
			}
			else if (transform != null)
			{
				// An existing transform is reset rather than removed so that the visual keeps a
				// reusable MatrixTransform instance.
				transform.Matrix = Matrix.Identity;
			}

			var parentLocation = this.GetParentLocation(shape);
			Vector offset;

			offset = new Vector(left - parentLocation.X, top - parentLocation.Y);
			// With the swapped size the visual is centred on the anchored rect: for width 100 and
			// height 40 at left 10, top 20, the offset is (40, -10). This branch ignores the
			// parent location.
			if (adjustRectForRotation)
			{
				offset.X = left + width / 2 - height / 2;
				offset.Y = top + height / 2 - width / 2;
			}

			previousVisual.Offset = offset;

			return previousVisual;
		}

		/// <summary>
		/// Creates the <see cref="ShapeDrawingVisual"/> instance to use for this shape.
		/// </summary>
		/// <param name="shape">The <see cref="SpreadsheetShape"/> to base the visual off of.</param>
		/// <returns>A <see cref="ShapeDrawingVisual"/> that represents the shape.</returns>
		protected virtual ShapeDrawingVisual CreateVisual(SpreadsheetShape shape)
		{
			return new ShapeDrawingVisual(shape);
		}

		/// <summary>
		/// Gets the location of the parent collection/group.
		/// </summary>
		protected Point GetParentLocation(SpreadsheetShape shape)
		{
			var collection = shape.Shape.Collection;
			var group = (collection != null ? collection.Owner : null) as WorksheetShapeGroup;
			if (group != null)
			{
				var topLeftCell = group.TopLeftCornerCellInternal;
				var topLeftCornerPosition = group.TopLeftCornerPosition;
				var left = this.Pane.ColumnScrollRegion.GetRelativeOffset(topLeftCell.ColumnIndex, topLeftCornerPosition.X);
				var top = this.Pane.RowScrollRegion.GetRelativeOffset(topLeftCell.RowIndex, topLeftCornerPosition.Y);
				return new Point(left, top);
			}

			return new Point();
		}

		/// <summary>
		/// Determines whether the rect for the specified shape should be adjusted
		/// for rotation.
		/// </summary>
		/// <param name="shape">The shape whose rect is to be examined.</param>
		/// <returns><c>true</c> if the rect should be adjusted for rotation; <c>false</c> otherwise.</returns>
		protected bool ShouldAdjustRectForRotation(SpreadsheetShape shape)
		{
			// Shapes inside a group are never adjusted for rotation here; only top-level shapes
			// with a rotated angle are.
			if (shape.Shape.Collection.Owner is WorksheetShapeGroup)
				return false;

			return Utilities.IsRotatedShapeAngle(shape.Rotation);
		}

		/// <summary>
		/// Determines whether the specified shape and drawing visual indicate that
		/// the associated drawing visual needs to be redrawn.
		/// </summary>
		/// <param name="shape">The shape to examine.</param>
		/// <param name="visual">The visual to examine.</param>
		/// <returns><c>true</c> if the visual needs to be redrawn; <c>false</c> otherwise.</returns>
		protected virtual bool ShouldRedraw(SpreadsheetShape shape, ShapeDrawingVisual visual)
		{
			// A visual is stale when it is bound to a different shape instance or to an older draw
			// version of the same shape.
			return visual.Shape != shape || visual.DrawVersion != shape.DrawVersion;
		}
		#endregion // Methods
	}
}
