namespace Jaltevio.Geometry.ThreeD
{
	/// <summary>
	/// A 3D shape.
	/// </summary>
	public interface IShape : IShapeND
	{
	}

	/// <summary>
	/// A single point in space.
	/// </summary>
	public interface IPointF : IShape
	{
	}
}
