/*
 * Static geometry utilities. The position routines walk the seven axis flags 1, 2, 4 up to 64 and
 * act only on the axes present in the first argument. The matrix routines combine a region's
 * transforms to stage and camera coordinates, and get the reverse directions by inversion. The
 * remaining routines look up region settings, falling back to the MultiFieldCaptureTool stored on
 * the region.
 */
using Jaltevio.Geometry;
using Jaltevio.System;
using Jaltevio.Math;
using System;

namespace Jaltevio.Microscopy
{
  public class Helper
  {
    /// <summary>
    /// Only axes set in p1 are checked. Example: p1.x = 1.0, p2.x = 1.05 and epsilon.x = 0.1 give
    /// 0.05 &lt;= 0.1, so that axis passes.
    /// </summary>
    public static Boolean AreEqual(IReadOnlyPosition p1, IReadOnlyPosition p2, IReadOnlyPosition epsilon)
    {
      for (int i = 1; i <= 64; i <<= 1)
      {
        AxisEnum axis = (AxisEnum)i;

        if ((p1.Axes & axis) != 0)
        {
          if (global::System.Math.Abs((double)(p1[axis] - p2[axis])) > (double)(epsilon[axis]))
            return false;
        }
      }

      return true;
    }

    public static Boolean AreEqual(IReadOnlyPosition p1, IReadOnlyPosition p2)
    {
      return Helper.AreEqual(p1, p2, new Position(p1.Axes));
    }

    public static void Assign(IPosition p1, IReadOnlyPosition p2)
    {
      for (int i = 1; i <= 64; i <<= 1)
      {
        AxisEnum axis = (AxisEnum)i;

        if ((p1.Axes & axis) != 0)
          p1[axis] = p2[axis];
      }
    }

    public static void AddTo(ref IPosition p1, IReadOnlyPosition p2)
    {
      for (int i = 1; i <= 64; i <<= 1)
      {
        AxisEnum axis = (AxisEnum)i;

        if ((p1.Axes & axis) != 0)
          p1[axis] = p1[axis] + p2[axis];
      }
    }

    public static void SubtractFrom(ref IPosition p1, IReadOnlyPosition p2)
    {
      for (int i = 1; i <= 64; i <<= 1)
      {
        AxisEnum axis = (AxisEnum)i;

        if ((p1.Axes & axis) != 0)
          p1[axis] = p1[axis] - p2[axis];
      }
    }

    public static void MultiplyBy(ref IPosition p, double value)
    {
      for (int i = 1; i <= 64; i <<= 1)
      {
        AxisEnum axis = (AxisEnum)i;

        if ((p.Axes & axis) != 0)
          p[axis] = p[axis] * value;
      }
    }

    public static IMultiFieldCaptureTool MultiFieldCaptureTool(IRegion region)
    {
      // The tool is stored as an extended property of the region; a value of another type makes
      // the cast throw.
      return (IMultiFieldCaptureTool)ExtendedPropertiesHelper.Property[region, new LIString("Property.Microscopy.Region.MultiFieldCaptureTool")].Value;
    }

    /// <summary>
    /// The product is SampleStage × RegionSample, so a region point goes first to sample and then
    /// to stage coordinates. A missing matrix leaves the other one alone, and with neither the
    /// result is the 3×3 identity.
    /// </summary>
    public static IMatrixD RegionStageMatrix(IRegion region)
    {
      if (region.RegionSampleMatrix != null)
      {
        if (region.Sample != null && region.Sample.SampleStageMatrix != null)
          return MatrixD.Multiply(region.Sample.SampleStageMatrix, (IMatrixD)region.RegionSampleMatrix);
        else
          return region.RegionSampleMatrix;
      }
      else
      {
        if (region.Sample != null && region.Sample.SampleStageMatrix != null)
          return region.Sample.SampleStageMatrix;
        else
          return MatrixD.Identity(3);
      }
    }

    public static IMatrixD StageRegionMatrix(IRegion region)
    {
      return MatrixD.Inverse(RegionStageMatrix(region));
    }

    public static IMatrixD RegionCameraMatrix(IRegion region)
    {
      IMultiFieldCaptureTool mfct = MultiFieldCaptureTool(region);

      // The inverse camera-stage matrix takes stage coordinates to camera coordinates; without
      // one, camera and stage coordinates are treated as the same.
      if (mfct.CameraStageMatrix != null)
        return MatrixD.Multiply(MatrixD.Inverse(mfct.CameraStageMatrix), (IMatrixD)RegionStageMatrix(region));
      else
        return RegionStageMatrix(region);
    }

    public static IMatrixD CameraRegionMatrix(IRegion region)
    {
      return MatrixD.Inverse(RegionCameraMatrix(region));
    }

    public static IRegionSampler RegionSampler(IRegion region)
    {
      // A setting on the region itself overrides the capture tool's default.
      if (region.RegionSampler == null)
        return Helper.MultiFieldCaptureTool(region).RegionSampler;
      else
        return region.RegionSampler;
    }

    public static IScanningOrder ScanningOrder(IRegion region)
    {
      if (region.ScanningOrder == null)
        return Helper.MultiFieldCaptureTool(region).ScanningOrder;
      else
        return region.ScanningOrder;
    }

    public static IFocusMethod FocusMethod(IRegion region)
    {
      if (region.FocusMethod == null)
        return Helper.MultiFieldCaptureTool(region).FocusMethod;
      else
        return region.FocusMethod;
    }

    public static Double[] SamplePlaneEquation(IRegion region)
    {
      // The precedence is reversed here: the sample's plane equation wins, and the tool's is only
      // a fallback.
      if (region.Sample != null && region.Sample.PlaneEquation != null)
        return region.Sample.PlaneEquation;
      else
        return Helper.MultiFieldCaptureTool(region).SamplePlaneEquation;
    }

    /// <summary>
    /// Pads the coordinates with 0 up to the matrix's column count, multiplies, and keeps only the
    /// first AxisCount results. Example: two axes (3, 4) and a 3×3 matrix give [3, 4, 0] before
    /// multiplying. More axes than columns throws IndexOutOfRangeException.
    /// </summary>
    public static ICoordinatesD Multiply(IMatrixD matrix, ICoordinatesD coords)
    {
      Double[] valuesIn = new Double[matrix.ColCount];
      ICoordinatesD cd;

      for (int i=0; i<coords.AxisCount; i++)
        valuesIn[i] = coords[i];

      valuesIn = MatrixD.Multiply(matrix, valuesIn);

      cd = new CoordinatesD(coords.Axes);
      for (int i=0; i<coords.AxisCount; i++)
        cd[i] = valuesIn[i];

      return cd;
    }
  }
}
