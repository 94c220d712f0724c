/*
 * Declares an internal type that implements IConversionRegistration but has only a public
 * parameterless constructor, so it holds no state and does no conversion or registration work of
 * its own.
 */
using Jaltevio.Images;
using Jaltevio.System.Generic;
using Jaltevio.Commands;
using Jaltevio.System;
using Jaltevio.Interop;
using System.Security.Permissions;

namespace Jaltevio.Images.Color.Segmentation
{
  internal class IColorIntervalThresholdToolRegistration: Jaltevio.Interop.IConversionRegistration
  {
    #region CONSTRUCTORS
    /// <summary>
    /// Sets nothing, so every instance is identical.
    /// </summary>
    public IColorIntervalThresholdToolRegistration() { }
    #endregion CONSTRUCTORS

    #region DESTRUCTORS
    #endregion DESTRUCTORS

    #region PUBLIC PROPERTIES
    #endregion PUBLIC PROPERTIES

    #region PRIVATE PROPERTIES
    #endregion PRIVATE PROPERTIES

    #region PUBLIC METHODS
    #endregion PUBLIC METHODS

    #region PRIVATE METHODS
    #endregion PRIVATE METHODS
  }

}
