namespace Jaltevio.Geometry
{
	/// <summary>
	/// An axis-aligned box given by two opposite corners.
	/// </summary>
	public interface IBoxD
	{
		ICoordinatesD P1 { get; set; }
		ICoordinatesD P2 { get; set; }
		ICoordinatesD Size { get; }
	}
}
