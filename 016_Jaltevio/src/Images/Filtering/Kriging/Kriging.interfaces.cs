using System.Runtime.InteropServices;
using Jaltevio.System;
using Jaltevio.System.Generic;
using Jaltevio.Geometry;

namespace Jaltevio.Images.Filtering.Kriging
{
  public interface IFunction
  {
    /// <summary>
    /// Gets a LIString for the variogram function name.
    /// </summary>
    LIString Name
    {
      get;
    }

    /// <summary>
    /// Gets the number of parameters.
    /// </summary>
    int ParameterCount
    {
      get;
    }

    /// <summary>
    /// Indexed from 0 to ParameterCount - 1. Parameter and Sill use the same index.
    /// </summary>
    IReadOnlyIndexer<LIString, int> ParameterName
    {
      get;
    }

    IIndexer<double, int> Parameter
    {
      get;
    }

    /// <summary>
    /// Gets the sills corresponding to each parameter.
    /// </summary>
    IIndexer<double, int> Sill
    {
      get;
    }

    bool IsAnisotropic
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }

    /// <summary>
    /// Angle and Anisotropy apply only when IsAnisotropic is true.
    /// </summary>
    double Angle
    {
      get;
      set;
    }

    double Anisotropy
    {
      get;
      set;
    }

    bool Filter
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }
  }

  /// <summary>
  /// Values are implicit, so the order of members fixes their numbers. Append new function types at
  /// the end.
  /// </summary>
  public enum FunctionTypeEnum : ushort
  {
    ftNugget,
    ftLinear,
    ftExponential,
    ftSpherical,
    ftGaussian,
    ftCubic,
    ftSinusCardinal,
    ftCauchy,
    ftBesselJ,
    ftBesselK
  }

  public interface IModel
  {
    IFunctionCollection Functions
    {
      get;
    }

    /// <summary>
    /// Number of variables modelled. Value takes var1 and var2 as indices into these variables.
    /// </summary>
    int VariableCount
    {
      get;
      set;
    }
    /// <summary>
    /// Largest offset the model covers. KernelSize gives the extent of the filter kernel.
    /// </summary>
    int MaximumOffset
    {
      get;
      set;
    }
    bool IsAnisotropic
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }
    double Angle
    {
      get;
      set;
    }
    double Anisotropy
    {
      get;
      set;
    }

    ICoordinates KernelSize
    {
      get;
      set;
    }

    /// <summary>
    /// Model value for the variable pair at the given offset along each axis.
    /// </summary>
    double Value(int var1, int var2, double xOffset, double yOffset, double zOffset);
    /// <summary>
    /// Estimates the model.
    /// </summary>
    /// <param name="variograms">The variogram data as derived using a Variogram object. The data must be indexed as follows: the first index given the variable number and the last two indices indicating all possible
    /// pairs of variables.</param>
    /// <param name="counts">The counts data as derived using a Variogram object. The data must be indexed as described for the variograms.</param>
    /// <param name="directions">The legal directions</param>
    void FitToVariograms(double[][][] variograms, ulong[][] counts, INgbGraph directions);
    /// <summary>
    /// Adds functions up to maxFunctionCount and stops once the error changes by less than
    /// minErrorVariation. includeSinusCardinal allows ftSinusCardinal among the candidates.
    /// </summary>
    void AutoFillFunctions(double[][][] variograms, ulong[][] counts, INgbGraph directions, int maxFunctionCount, double minErrorVariation, [MarshalAs(UnmanagedType.U1)] bool includeSinusCardinal);
  }
}
