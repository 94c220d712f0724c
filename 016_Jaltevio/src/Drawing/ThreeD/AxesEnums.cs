namespace Jaltevio.Drawing.ThreeD
{
	/// <summary>
	/// How the axes of a 3D view follow the camera; the values are the engine's own.
	/// </summary>
	public enum FlyModeEnum
	{
	}

	/// <summary>
	/// Where the ticks of a 3D axis are drawn; the values are the engine's own.
	/// </summary>
	public enum TickLocationEnum
	{
	}
}
