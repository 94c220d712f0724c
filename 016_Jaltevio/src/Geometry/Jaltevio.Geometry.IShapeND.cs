namespace Jaltevio.Geometry
{
	using global::System.Collections.Generic;

	/// <summary>
	/// A shape of any dimension: the axes it spans, its bounding box and the set it belongs to.
	/// </summary>
	public interface IShapeND
	{
		AxisEnum Axes { get; }
		IBoxD BoundingBoxND { get; }
		IShapeSet ShapeSet { get; }
		Jaltevio.ObjectSets.Key Key { get; }
		event MoveEventHandler Moving;
		event MoveEventHandler Moved;
	}

	/// <summary>
	/// An ordered set of shapes drawn together at one resolution.
	/// </summary>
	public interface IShapeSet : IList<IShapeND>
	{
		Jaltevio.Measurements.IResolution Resolution { get; set; }
		/// <summary>
		/// The shape drawn uppermost (last) whose bounding box, grown by distance, holds the
		/// position; null when none does.
		/// </summary>
		IShapeND ObjectAt(ICoordinatesD position, float distance);
	}
}
