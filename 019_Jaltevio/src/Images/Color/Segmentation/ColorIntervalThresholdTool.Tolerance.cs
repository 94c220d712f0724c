// A colour interval threshold tool made with its native tool, and its tolerance, one value a band,
// held by that tool.
using System;

namespace Jaltevio.Images.Color.Segmentation
{
  public unsafe partial class ColorIntervalThresholdTool
  {
    public ColorIntervalThresholdTool()
    {
      ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)global::Module1.SegmentationToolNew();
      m_toleranceIndexer = new ToleranceIndexer(this);
      GC.KeepAlive(this);
    }

    internal virtual Double GetTolerance(Int32 band)
    {
      Double result = global::Module1.ColorIntervalThresholdToolGetTolerance(GetProxy(), band);
      GC.KeepAlive(this);
      return result;
    }

    internal virtual void SetTolerance(Int32 band, Double value)
    {
      global::Module1.ColorIntervalThresholdToolSetTolerance(GetProxy(), band, value);
      GC.KeepAlive(this);
    }
  }
}
