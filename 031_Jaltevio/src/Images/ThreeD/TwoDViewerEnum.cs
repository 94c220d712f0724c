/*
 * Lists the 2-D viewers: standard and surface map.
 */
namespace Jaltevio.Images.ThreeD
{
	public enum TwoDViewerEnum
	{
		tdvStandard = 0,
		tdvSurfaceMap = 1
	}
}
