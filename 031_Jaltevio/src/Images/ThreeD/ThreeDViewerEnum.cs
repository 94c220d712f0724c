/*
 * Lists the 3-D viewers: iso-surface, volume and slice.
 */
using System.Windows.Forms;

namespace Jaltevio.Images.ThreeD
{
	public enum ThreeDViewerEnum
	{
		tdvIsoSurface = 0,
		tdvVolume = 1,
		tdvSlice = 2
	}
}
