namespace Jaltevio.Geometry
{
	/// <summary>
	/// Integer coordinates: an axis not held by Axes has no value.
	/// </summary>
	public interface ICoordinates
	{
		AxisEnum Axes { get; set; }
		int AxisCount { get; }
		int? X { get; set; }
		int? Y { get; set; }
		int? Z { get; set; }
		int? T { get; set; }
		int? B { get; set; }
	}

	/// <summary>
	/// Double-precision coordinates: an axis not held by Axes has no value.
	/// </summary>
	public interface ICoordinatesD
	{
		AxisEnum Axes { get; set; }
		int AxisCount { get; }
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
