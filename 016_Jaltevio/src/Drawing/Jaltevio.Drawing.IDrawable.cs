namespace Jaltevio.Drawing
{
	using global::System.Collections.Generic;

	/// <summary>
	/// Something drawn with a collection of graphic properties and standard properties.
	/// </summary>
	public interface IDrawable
	{
		IGraphicPropertiesCollection GraphicPropertiesCollection { get; set; }
		IStandardProperties StandardProperties { get; }
	}

	/// <summary>
	/// Graphic properties of one kind (standard, text, point...). OverriddenProperties names the
	/// properties set here rather than taken from the collection's defaults.
	/// </summary>
	public interface IGraphicProperties
	{
		uint OverriddenProperties { get; set; }
	}

	/// <summary>
	/// The graphic properties of a drawable, one of each kind.
	/// </summary>
	public interface IGraphicPropertiesCollection : IList<IGraphicProperties>
	{
		/// <summary>
		/// The properties of the given kind, or null when the collection has none.
		/// </summary>
		IGraphicProperties Find(global::System.Type type);

		/// <summary>
		/// The properties of kind T, or null when the collection has none.
		/// </summary>
		T Find<T>();
	}

	public interface IStandardProperties : IGraphicProperties
	{
		global::System.Drawing.Color? BackColor { get; set; }
		BackModeEnum? BackMode { get; set; }
		global::System.Drawing.Color? FillColor { get; set; }
		FillStyleEnum? FillStyle { get; set; }
		HatchStyleEnum? HatchStyle { get; set; }
		global::System.Drawing.Color? LineColor { get; set; }
		LineStyleEnum? LineStyle { get; set; }
		global::System.Drawing.SizeF? LineWidth { get; set; }
		RasterOpEnum? RasterOp { get; set; }
		bool? Visible { get; set; }
	}

	public interface ITextProperties : IGraphicProperties
	{
		bool? AutoScale { get; set; }
		global::System.Drawing.Font Font { get; set; }
	}

	public interface IPointProperties : IGraphicProperties
	{
		PointSymbolEnum? Symbol { get; set; }
		float? Size { get; set; }
		float? InnerSize { get; set; }
		bool? AutoScale { get; set; }
	}

	public interface IEllipseProperties : IGraphicProperties
	{
		ArcDrawingStyleEnum? ArcDrawingStyle { get; set; }
		double? StartAngle { get; set; }
		double? EndAngle { get; set; }
	}

	public interface ICenterProperties : IGraphicProperties
	{
		bool? CenterVisible { get; set; }
		PointSymbolEnum? Symbol { get; set; }
		float? Size { get; set; }
		float? InnerSize { get; set; }
		bool? AutoScale { get; set; }
		bool? ApplyToLines { get; set; }
	}

	public interface IArrowProperties : IGraphicProperties
	{
		ArrowStyleEnum? StartStyle { get; set; }
		ArrowStyleEnum? EndStyle { get; set; }
		float? StartSize { get; set; }
		float? EndSize { get; set; }
		bool? ProportionalSize { get; set; }
		float? Proportion { get; set; }
		bool? AutoScale { get; set; }
	}

	/// <summary>
	/// An ordered list of points.
	/// </summary>
	public interface IPointFCollection : IList<global::System.Drawing.PointF>, Jaltevio.System.Collections.ICollectionEvents
	{
	}

	/// <summary>
	/// An ordered list of sizes.
	/// </summary>
	public interface ISizeCollection : IList<global::System.Drawing.Size>
	{
	}
}
