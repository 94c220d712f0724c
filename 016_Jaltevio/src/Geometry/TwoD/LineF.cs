using System.Drawing.Design;
using Jaltevio.Drawing;
using Jaltevio.Geometry.TwoD;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.Geometry.TwoD
{
	/// <summary>
	/// Base class of shapes that are described by a collection of points.
	/// </summary>
	public abstract class PointedShape : ResizableEllipseShape
	{
		/// <summary>
		/// Gets or sets the points of the shape.
		/// </summary>
		public abstract global::Jaltevio.Drawing.IPointFCollection Points
		{
			get;
			set;
		}
	}

    /// <summary>
    /// The same connectivity value is shared by every line, because the property below is static
    /// and stored outside any instance.
    /// </summary>
    [global::Jaltevio.System.PropertyPage("Jaltevio.Drawing.ArrowPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Arrows", 3)]
    [global::Jaltevio.System.PropertyPage("Jaltevio.Drawing.CenterPropertiesView, Jaltevio.UI.1", "SpatialAttribute.Centers", 2)]
    [global::Jaltevio.System.PropertyPage("Jaltevio.Drawing.StandardPropertiesView, Jaltevio.UI.1", "SpatialAttribute.General", 1)]
    public partial class LineF : PointedShape, ILineF
    {
		/// <summary>
		/// Gets or sets the DefaultConnectivity value.
		/// </summary>
		public static ConnectivityEnum DefaultConnectivity
		{
			// The value returned is cut to 16 bits before the enum cast, so only the low 16 bits
			// of the native result are kept.
			get
			{
				return (ConnectivityEnum)unchecked((ushort)global::Module1.bsgn());
			}
			// Setting this changes the default for all lines at once, not just for one instance.
			set
			{
				global::Module1.bsgm(((global::Jaltevio_.Geometry.TwoD.ConnectivityEnumTag)(value)));
			}
		}
		/// <summary>
		/// The two end points of the line.
		/// </summary>
		public override global::Jaltevio.Drawing.IPointFCollection Points
		{
			get;
			set;
		}
	}
}
