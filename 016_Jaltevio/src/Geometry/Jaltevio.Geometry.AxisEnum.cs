namespace Jaltevio.Geometry
{
	using global::System;

	/// <summary>
	/// Single-bit flags, one an axis, so the axes that a coordinates object holds are one mask.
	/// </summary>
	[Flags]
	public enum AxisEnum
	{
		None = 0,
		X = 1 << 0,
		Y = 1 << 1,
		Z = 1 << 2,
		T = 1 << 3,
		B = 1 << 4,
		XY = X | Y,
		XYZ = X | Y | Z,
		XYZT = XYZ | T,
	}
}
