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

namespace Jaltevio.Geometry.ThreeD
{
	/// <summary>
	/// A 3D shape whose size can be changed.
	/// </summary>
	public interface ISizeableND : IShape, ISizeable
	{
	}

	public interface ILineF : IShape
	{
	}

	public interface IChainF : IShape
	{
	}

	public interface IParallelepipedF : ISizeableND
	{
	}

	public interface IPolyhedronF : ISizeableND
	{
	}

	public interface ICylinderF : ISizeableND
	{
	}

	public interface IEllipsoidF : ISizeableND
	{
	}

	public interface IPointFSet : IShape, global::System.Collections.Generic.IList<IPointF>
	{
	}

	public interface IBitmapShape : IShape, IBitmapShapeND
	{
	}
}

namespace Jaltevio.Geometry.ThreeD
{
	/// <summary>
	/// A 3D shape that can be converted to a bitmap shape.
	/// </summary>
	public interface IBitmapShapeConvertible
	{
	}
}
