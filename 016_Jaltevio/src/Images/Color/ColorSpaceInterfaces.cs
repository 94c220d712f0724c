/*
 * Describes a color space and its bands, with the distance measures that compare colors in it, and
 * a string-keyed dictionary of spaces. The bool from IsCircular crosses interop as a single byte
 * (UnmanagedType.U1).
 */
using System.Runtime.InteropServices;
using Jaltevio.System;
using Jaltevio.System.Generic;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Math;

namespace Jaltevio.Images.Color
{
	/// <summary>
  /// ColorSpace interface.
  /// </summary>
	public interface IColorSpace
	{
    string Symbol
    {
      get;
    }
    LIString Name
    {
      get;
    }
    int BandCount
    {
      get;
    }
    LIString[] BandNames
    {
      get;
    }
    IRangeD[] BandRanges
    {
      get;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsCircular(int bandIndex);

    IColorDistance[] ColorDistances
    {
      get;
      set;
    }
    IColorDistance DefaultColorDistance
    {
      get;
      set;
    }
  }

	/// <summary>
  /// A dictionary of ColorSpaces.
  /// </summary>
  [global::System.Reflection.DefaultMemberAttribute("Item")]
  public interface IColorSpaceDictionary : IDictionary<string, IColorSpace>
	{
    /// <summary>
    /// Takes only the space, with no separate key, unlike the Add(key, value) inherited from
    /// IDictionary.
    /// </summary>
    void Add(IColorSpace value);
	}
}
