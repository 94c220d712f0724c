namespace Jaltevio.Geometry
{
	using global::System.Collections.Generic;

	public interface ICoordinatesCollection : IList<ICoordinates>
	{
	}

	public interface ICoordinatesDCollection : IList<ICoordinatesD>
	{
	}

	public interface ICoordinatesFCollection : IList<ICoordinatesF>
	{
	}

	public interface IWeightedCoordinatesCollection : IList<IWeightedCoordinates>
	{
	}

	public interface IBox
	{
		ICoordinates P1 { get; set; }
		ICoordinates P2 { get; set; }

		/// <summary>
		/// The axes of the corners.
		/// </summary>
		AxisEnum Axes { get; }

		/// <summary>
		/// P2 less P1 on each axis.
		/// </summary>
		ICoordinates Size { get; }
	}

	public interface IBoxF
	{
		ICoordinatesF P1 { get; set; }
		ICoordinatesF P2 { get; set; }
	}

	public interface IBoxDCollection : IList<IBoxD>
	{
	}

	public interface IShapeCollection : IList<IShapeND>, Jaltevio.System.Collections.ICollectionEvents
	{
	}

	public interface IShapeSetCollection : IList<IShapeSet>
	{
	}

	/// <summary>
	/// A structuring element of a morphological operation: the offsets of its points.
	/// </summary>
	public interface IStructuringElement : IEnumerable<ICoordinates>
	{
		int Size { get; set; }
	}

	public interface INgbGraph : IList<ICoordinates>
	{
	}

	public interface INgbLUT
	{
	}

	/// <summary>
	/// A rotation about a center: one angle in a plane, or elevation, azimuth and roll in space
	/// (radians).
	/// </summary>
	public interface IRotation
	{
		double Theta { get; set; }
		double Elevation { get; set; }
		double Azimuth { get; set; }
		double Roll { get; set; }
		ICoordinatesD Center { get; set; }
	}

	public interface IChainSimplifier
	{
	}

	public interface IHighGradientChainInterpolator
	{
	}

	/// <summary>
	/// The structuring elements the library predefines: the squares centred on the origin, and the
	/// horizontal segment through it.
	/// </summary>
	public enum PredefinedStructuringElementEnum
	{
		Square3x3,
		Square5x5,
		Seg1_LeftRightInf
	}

	public enum PredefinedNgbLUTEnum
	{
	}
}
