// A ColorDistanceThresholdTool made with its native tool.
using System;

namespace Jaltevio.Images.Color.Segmentation
{
	public unsafe partial class ColorDistanceThresholdTool
	{
		public ColorDistanceThresholdTool()
		{
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)global::Module1.SegmentationToolNew();
			GC.KeepAlive(this);
		}
	}
}
