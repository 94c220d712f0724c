/*
 * Interfaces that supply a value interval: IRangeEstimator derives it from data passed in, while
 * IManualRangeEstimator exposes a fixed range.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.Math;

namespace Jaltevio.Images
{
  public interface IRangeEstimator
  {
    IIntervalD GetRange(object data);
    bool SeparateBands
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }
  }

  public interface IManualRangeEstimator
  {
    IIntervalD Range
    {
      get;
    }
  }
}
