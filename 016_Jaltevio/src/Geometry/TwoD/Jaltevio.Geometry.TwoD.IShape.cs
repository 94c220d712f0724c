namespace Jaltevio.Geometry.TwoD
{
	using Jaltevio.Drawing;

	/// <summary>
	/// A 2D shape: its bounds in the plane and the graphic properties it is drawn with.
	/// </summary>
	public interface IShape : IShapeND, IDrawable
	{
		RectangleD BoundingBox { get; }
		/// <summary>Moves the shape by the offset, telling it through Moving and Moved.</summary>
		void Move(SizeD offset);
	}

	/// <summary>
	/// A 2D shape the user edits on screen, in the ways its EditingMode allows.
	/// </summary>
	public interface IEditableShape : IShape
	{
		EditingModeEnum EditingMode { get; set; }
	}

	/// <summary>
	/// The edits allowed on a shape, as flags.
	/// </summary>
	[global::System.Flags]
	public enum EditingModeEnum
	{
		emNone = 0,
		emMove = 1 << 0,
		emResize = 1 << 1,
	}

	/// <summary>
	/// A single point in the plane.
	/// </summary>
	public interface IPointF : IEditableShape
	{
		float X { get; set; }
		float Y { get; set; }
	}

	/// <summary>
	/// An axis-aligned rectangle given by two opposite corners.
	/// </summary>
	public interface IRectangleF : IEditableShape, ISizeable
	{
		float X1 { get; set; }
		float Y1 { get; set; }
		float X2 { get; set; }
		float Y2 { get; set; }
	}

	/// <summary>
	/// A text drawn at a place in the plane.
	/// </summary>
	public interface IText : IEditableShape
	{
		string String { get; set; }

		Jaltevio.Drawing.AlignmentEnum Alignment { get; set; }

		/// <summary>
		/// The angle the text is turned by, in radians.
		/// </summary>
		double Angle { get; set; }

		/// <summary>
		/// The point the text is placed at (its alignment is taken on it).
		/// </summary>
		float X { get; set; }
		float Y { get; set; }
	}
}

namespace Jaltevio.Geometry.TwoD
{
	public interface IEllipseF : IEditableShape, ISizeable
	{
		/// <summary>
		/// The angles, in radians, an elliptical arc starts and ends at; null for a whole ellipse.
		/// </summary>
		double? StartAngle { get; set; }
		double? EndAngle { get; set; }
	}

	public interface ICircleF : IEditableShape, ISizeable
	{
	}

	public interface IRotatedEllipseF : IEditableShape, ISizeable
	{
	}

	public interface IRotatedRectangleF : IEditableShape, ISizeable
	{
	}

	public interface ILineF : IEditableShape
	{
		/// <summary>The two end points of the line.</summary>
		Jaltevio.Drawing.IPointFCollection Points { get; set; }
		float X1 { get; set; }
		float Y1 { get; set; }
		float X2 { get; set; }
		float Y2 { get; set; }
		/// <summary>Which neighbour pixels the line's pixels join.</summary>
		ConnectivityEnum Connectivity { get; set; }
	}

	/// <summary>
	/// A shape drawn through a list of points: a polygon or a chain.
	/// </summary>
	public interface IPolyPointsF : IEditableShape
	{
		Jaltevio.Drawing.IPointFCollection Points { get; set; }
	}

	public interface IChainF : IPolyPointsF
	{
		/// <summary>Which neighbour pixels the chain's pixels join.</summary>
		ConnectivityEnum Connectivity { get; set; }
	}

	public interface IPolygonF : IPolyPointsF
	{
	}

	public interface IMultiPolygonF : IEditableShape
	{
	}

	public interface IPointFSet : IEditableShape, global::System.Collections.Generic.IList<IPointF>
	{
	}

	public interface IBitmapShape : IShape, IBitmapShapeND
	{
	}

	public interface IOtsuContourFinder
	{
	}

	/// <summary>
	/// The closed loops of a shape, each a list of points.
	/// </summary>
	public interface ILoops : global::System.Collections.Generic.IList<Jaltevio.Drawing.IPointFCollection>
	{
	}

	public enum ConnectivityEnum
	{
		cnFourAdjacency,
		cnEightAdjacency,
	}
}
