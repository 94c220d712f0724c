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
	}

	/// <summary>
	/// The graphic properties of a drawable, one of each kind.
	/// </summary>
	public interface IGraphicPropertiesCollection : IList<IGraphicProperties>
	{
	}

	public interface IStandardProperties : IGraphicProperties
	{
	}

	public interface ITextProperties : IGraphicProperties
	{
	}

	public interface IPointProperties : IGraphicProperties
	{
	}

	public interface IEllipseProperties : IGraphicProperties
	{
	}

	public interface ICenterProperties : IGraphicProperties
	{
	}

	public interface IArrowProperties : IGraphicProperties
	{
	}

	/// <summary>
	/// An ordered list of points.
	/// </summary>
	public interface IPointFCollection : IList<global::System.Drawing.PointF>
	{
	}

	/// <summary>
	/// An ordered list of sizes.
	/// </summary>
	public interface ISizeCollection : IList<global::System.Drawing.Size>
	{
	}
}
