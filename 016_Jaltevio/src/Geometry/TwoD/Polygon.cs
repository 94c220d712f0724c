using System.ComponentModel.Design;
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;

namespace Jaltevio.Geometry.TwoD
{
	/// <summary>
	/// Provides properties and methods for manipulating a PolygonF shape.
	///
	/// </summary>
	public abstract class PolygonShape2 : BoundedShape
	{
	/// <summary>
	/// Gets or sets the point records collection for this PolygonF.
	/// </summary>
	public abstract Jaltevio.Drawing.IPointFCollection Points { get; set; }
	}
}

namespace Jaltevio.Geometry.TwoD
{
internal partial class IPolygonFRegistration : IConversionRegistration
{
}
}
