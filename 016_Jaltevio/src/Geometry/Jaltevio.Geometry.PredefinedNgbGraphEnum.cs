namespace Jaltevio.Geometry
{
	/// <summary>
	/// Predefined neighbourhood graphs. The bits under DimensionMask give the dimension of the
	/// graph, so editors list only the graphs of the data's dimension.
	/// </summary>
	public enum PredefinedNgbGraphEnum
	{
		Dimension2 = 0x200,
		Dimension3 = 0x300,
		DimensionMask = 0xF00,
		Square4 = Dimension2 | 4,
		Square8 = Dimension2 | 8,
		Cube26 = Dimension3 | 26,
		/// <summary>The names the main program's connectivity setting (Settings.ObjectExtraction.ConnectivityEnum) is read by.</summary>
		pngSquare4 = Square4,
		pngSquare8 = Square8,
	}
}
