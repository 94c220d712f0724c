namespace Jaltevio.Drawing
{
	/// <summary>
	/// One bit a graphic property; OverriddenProperties holds the bits of the properties set on
	/// the object itself rather than taken from its parent.
	/// </summary>
	[global::System.Flags]
	public enum GraphicPropertyEnum : uint
	{
		Visible = 1u << 0,
		BackColor = 1u << 1,
		BackMode = 1u << 2,
		FillColor = 1u << 3,
		FillStyle = 1u << 4,
		HatchStyle = 1u << 5,
		LineColor = 1u << 6,
		LineStyle = 1u << 7,
		LineWidth = 1u << 8,
		RasterOp = 1u << 9,
	}

	public enum BackModeEnum
	{
	}

	public enum FillStyleEnum
	{
		fsTransparent,
		fsSolid,
		fsHatch,
	}

	public enum HatchStyleEnum
	{
		hsHorizontal,
		hsVertical,
		hsForwardDiagonal,
		hsBackwardDiagonal,
		hsCross,
		hsDiagonalCross,
		Gradient,
		/// <summary>No hatch, for a fill that is not hatched.</summary>
		hsNone,
	}

	public enum LineStyleEnum
	{
		lsNull,
		lsSolid,
		lsLine,
		lsCaliper,
	}

	public enum RasterOpEnum
	{
	}

	public enum PointSymbolEnum
	{
		psDiamond,
		psRing,
		UpTriangle,
	}

	public enum ArrowStyleEnum
	{
		asCaliper,
		/// <summary>A small triangle.</summary>
		IraSmall,
	}

	public enum ArcDrawingStyleEnum
	{
	}

	/// <summary>
	/// Where a text is placed against its anchor, as flags: one horizontal and one vertical.
	/// </summary>
	[global::System.Flags]
	public enum AlignmentEnum
	{
		aNone = 0,
		aLeft = 1 << 0,
		aRight = 1 << 1,
		aCenterX = 1 << 2,
		aTop = 1 << 3,
		aBottom = 1 << 4,
		aCenterY = 1 << 5,
	}

	public interface IPaletteCollection : global::System.Collections.Generic.IList<IPalette>
	{
		IPalette Find(Jaltevio.System.LIString name);
	}

	public interface IInterpolatedPalette
	{
		void Add(int index, ColorBandEnum band, int value);
		void Add(int index, global::System.Drawing.Color color);
		void Remove(int index, ColorBandEnum band);
		bool Contains(int index, ColorBandEnum band);
		void SetIndex(int pointIndex, ColorBandEnum band, int index);
		void SetValue(int pointIndex, ColorBandEnum band, int value);
		int[] Indices(ColorBandEnum band);
		int[] Values(ColorBandEnum band);
	}

	public interface IColorCollection : global::System.Collections.Generic.IList<global::System.Drawing.Color>
	{
	}
}
