using Jaltevio.System;
using Jaltevio.System.Generic;
using Jaltevio.System.Collections.Generic;
using Jaltevio.IO;
using Jaltevio.Geometry;

namespace Jaltevio.Images.Capture
{
	/// <summary>
  /// Imager interface.
  /// </summary>
  public interface IImager : IDeviceFacet
  {

    /// <summary>
    /// Must be one of AvailableModes. A mode fixes the size, format, rate and controls together.
    /// </summary>
    IMode Mode
    {
      get;
      set;
    }
    IModeDictionary AvailableModes
    {
      get;
    }
	}

  /// <summary>
  /// A dictionary of Modes.
  /// </summary>
  public interface IModeDictionary : IDictionary<LIString, IMode>
  {
    /// <summary>
    /// Returns the item with the given name.
    /// </summary>
    new IMode this[string name]
    {
      get;
    }
  }

  /// <summary>
  /// Mode interface.
  /// </summary>
  public interface IMode
	{
		/// <summary>
		/// Gets the size.
		/// </summary>
    ICoordinates Size
    {
      get;
    }
    IFormat Format
    {
      get;
    }
    /// <summary>
    /// Acquisition rate of the mode.
    /// </summary>
    double Rate
    {
      get;
    }
    IDeviceControlDictionary Controls
    {
      get;
    }
	}
}
