namespace Jaltevio.Geometry
{
	/// <summary>
	/// Integer coordinates: an axis not held by Axes has no value.
	/// </summary>
	public interface ICoordinates
	{
		AxisEnum Axes { get; set; }
		int AxisCount { get; }
		long? X { get; set; }
		long? Y { get; set; }
		long? Z { get; set; }
		long? T { get; set; }
		long? B { get; set; }
		/// <summary>
		/// The value of the index-th axis held, counting X, Y, Z, T, B in this order.
		/// </summary>
		long? this[int index] { get; set; }
	}

	/// <summary>
	/// Integer coordinates carrying a weight.
	/// </summary>
	public interface IWeightedCoordinates : ICoordinates
	{
		double Weight { get; set; }
	}

	/// <summary>
	/// Double-precision coordinates: an axis not held by Axes has no value.
	/// </summary>
	public interface ICoordinatesD
	{
		AxisEnum Axes { get; set; }
		int AxisCount { get; }
		double this[int index] { get; set; }
		double? X { get; set; }
		double? Y { get; set; }
		double? Z { get; set; }
		double? T { get; set; }
		double? B { get; set; }
	}

	/// <summary>
	/// Single-precision coordinates: an axis not held by Axes has no value.
	/// </summary>
	public interface ICoordinatesF
	{
		AxisEnum Axes { get; set; }
		int AxisCount { get; }
		float? X { get; set; }
		float? Y { get; set; }
		float? Z { get; set; }
		float? T { get; set; }
		float? B { get; set; }
	}
}
