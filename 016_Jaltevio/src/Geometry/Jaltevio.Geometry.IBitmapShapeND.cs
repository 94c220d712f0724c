namespace Jaltevio.Geometry
{
	/// <summary>
	/// A shape given as the set of pixels it covers, in any dimension.
	/// </summary>
	public interface IBitmapShapeND : IShapeND
	{
	}
}
