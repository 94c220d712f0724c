// Stand-in of the native engine, for the main program's activities:
// - its measurers, listed in the program's measurements when these are first asked for: one a type
//   of shape, with the measurements the program's settings name for that type, and one for any 2D
//   shape (TwoD.IShape) and one for a shape of any dimension (IShapeND), with the bitmap shape's
//   shape measurements under the names the program and the classifier builder use
//   ("Measurement.Shape.TwoD.…", "Measurement.Shape.ds.…"); the measuring is the engine's, so each
//   measurement asked for gets "not available" (Measurer.Measure).
using TwoD = global::Jaltevio.Geometry.TwoD;
using ThreeD = global::Jaltevio.Geometry.ThreeD;
using global::Jaltevio.Measurements;
using global::System.Linq;

internal static unsafe partial class Module1
{
    private static readonly string[] s_intensities = { "Mean", "Minimum", "Maximum", "StandardDeviation" };

    internal static void AddMeasurers(IMeasurerCollection measurers, IMeasurementsDictionary measurements)
    {
        AddMeasurer(measurers, measurements, typeof(TwoD.IBitmapShape), "PixelCount", "Perimeter", "CroftonPerimeter", "Area", "Feret.Diameters", "MBR.Theta", "MBR.Height", "MBR.Width", "MBR.FillRatio", "MBR.Area");
        AddMeasurer(measurers, measurements, typeof(TwoD.IPolygonF), "PixelCount", "Feret.Diameters", "Area");
        AddMeasurer(measurers, measurements, typeof(TwoD.IChainF), "Curvature", "Length", "Angle");
        AddMeasurer(measurers, measurements, typeof(TwoD.ILineF), "Length", "Theta2", "Rho");
        AddMeasurer(measurers, measurements, typeof(TwoD.IRectangleF), "PixelCount", "Perimeter", "CroftonPerimeter", "Area", "Elongation");
        AddMeasurer(measurers, measurements, typeof(TwoD.IEllipseF), "PixelCount", "Area", "Elongation");
        AddMeasurer(measurers, measurements, typeof(TwoD.ICircleF), "PixelCount", "Area");
        AddMeasurer(measurers, measurements, typeof(ThreeD.IBitmapShape), "PixelCount", "SurfaceArea", "CroftonSurfaceArea", "Volume");
        AddMeasurer(measurers, measurements, typeof(ThreeD.IParallelepipedF), "PixelCount", "Volume");
        AddShapeMeasurer(measurers, measurements, typeof(TwoD.IShape), "Measurement.Shape.TwoD.Area", "Measurement.Shape.TwoD.Perimeter", "Measurement.Shape.TwoD.CroftonPerimeter");
        AddShapeMeasurer(measurers, measurements, typeof(global::Jaltevio.Geometry.IShapeND), "Measurement.Shape.ds.PixelCount", "Measurement.Shape.ds.Feret.Diameters", "Measurement.Shape.ds.MBR.Theta", "Measurement.Shape.ds.MBR.Height", "Measurement.Shape.ds.MBR.Width", "Measurement.Shape.ds.MBR.FillRatio", "Measurement.Shape.ds.MBR.Area");
    }

    private static void AddMeasurer(IMeasurerCollection measurers, IMeasurementsDictionary measurements, global::System.Type type, params string[] names)
    {
        var measurer = new Measurer(type);
        foreach (string name in s_intensities.Concat(names))
        {
            var measurement = new Measurement(new global::Jaltevio.System.LIString(name), typeof(double), measurer);
            measurer.Measurements.Add(measurement);
            measurements.Add(type, measurement);
        }
        measurers.Add(measurer);
    }

    // A measurer of any 2D shape (TwoD.IShape) or of a shape of any dimension (IShapeND): the
    // bitmap shape's shape measurements, under their full names, without the intensities.
    private static void AddShapeMeasurer(IMeasurerCollection measurers, IMeasurementsDictionary measurements, global::System.Type type, params string[] names)
    {
        var measurer = new Measurer(type);
        foreach (string name in names)
        {
            var measurement = new Measurement(new global::Jaltevio.System.LIString(name), typeof(double), measurer);
            measurer.Measurements.Add(measurement);
            measurements.Add(type, measurement);
        }
        measurers.Add(measurer);
    }
}
