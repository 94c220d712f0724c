// Stand-in of the native engine, for the main program's activities:
// - its measurers, listed in the program's measurements when these are first asked for: one a type
//   of shape, with the measurements the program's settings name for that type, and one for any 2D
//   shape (TwoD.IShape) and one for a shape of any dimension (IShapeND), with the bitmap shape's
//   shape measurements under the names the program and the classifier builder use
//   ("Measurement.Shape.TwoD.…", "Measurement.Shape.ds.…"); the measuring (Measurer.Measure) gives
//   what a 2D shape's pixels (a bitmap shape's own, another shape's as EngineMask rasterizes it)
//   give plainly, and a line its length; every other measurement asked for gets "not available".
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

    /// <summary>
    /// Whether the engine knows the measurement of that name under the name asked for: the names
    /// of the program's settings ("Area") and those of its option pages ("Measurement.Shape.TwoD.Area",
    /// "Measurement.Shape.ds.MBR.Theta") name the same measurement.
    /// </summary>
    internal static bool IsMeasurementNamed(string name, string asked)
    {
        return asked != null && MeasurementShortName(name) == MeasurementShortName(asked);
    }

    private static string MeasurementShortName(string name)
    {
        foreach (string prefix in new[] { "Measurement.Shape.", "TwoD.", "ThreeD.", "ds." })
        {
            if (name.StartsWith(prefix, global::System.StringComparison.Ordinal))
                name = name.Substring(prefix.Length);
        }
        return name;
    }

    /// <summary>
    /// The measurer measures its measurements asked for: over an attribute of 2D shapes, each
    /// object whose shape is of the measurer's type gets, in an attribute named as the measurement
    /// (or as its Property.Measurement.AttributeName), its shape's pixel count, its area (the pixel
    /// count in the unit of the attribute's resolution, which its callers set before measuring),
    /// the mean, minimum, maximum and standard deviation of the measurer's image
    /// (Property.Measurer.Image) under its pixels (a pixel of several bands by the mean of its
    /// bands), and a line its length (in the resolution's unit). Any other measurement is the
    /// engine's: it gets no value and an exception saying so.
    /// </summary>
    internal static void Measure(Measurer measurer, object data, IMeasurementCollection asked)
    {
        var attribute = data as global::Jaltevio.ObjectSets.IAttribute;
        var weakImage = global::Jaltevio.System.ExtendedPropertiesHelper.Find(measurer, new global::Jaltevio.System.LIString("Property.Measurer.Image"));
        var image = weakImage != null && weakImage.Value is global::System.WeakReference ? ((global::System.WeakReference)weakImage.Value).Target as global::Jaltevio.Images.IImage : null;
        foreach (IMeasurement measurement in asked.ToList())
        {
            if (measurement.Measurer != measurer)
                continue;
            string name = MeasurementShortName(measurement.Name.Value);
            bool intensity = s_intensities.Contains(name);
            bool length = name == "Length" && measurer.DataType == typeof(TwoD.ILineF);
            if (!typeof(TwoD.IShape).IsAssignableFrom(measurer.DataType) || attribute == null || (name != "PixelCount" && name != "Area" && !intensity && !length) || (intensity && image == null))
            {
                measurement.Value = null;
                measurement.Exception = new global::Jaltevio.System.Exception(string.Format(global::Jaltevio.Library.LocalizedString("The engine measuring {0} is not available"), measurement.Name));
                continue;
            }
            var attributeName = global::Jaltevio.System.ExtendedPropertiesHelper.Find(measurement, new global::Jaltevio.System.LIString("Property.Measurement.AttributeName"));
            var valueName = attributeName != null && attributeName.Value is global::Jaltevio.System.LIString ? (global::Jaltevio.System.LIString)attributeName.Value : measurement.Name;
            var objectSet = attribute.ObjectSet;
            var values = objectSet.Attributes.ContainsKey(valueName) ? objectSet.Attributes[valueName] : objectSet.Attributes.Add(measurement.ValueType, valueName);
            foreach (global::Jaltevio.ObjectSets.Key key in objectSet.Keys)
            {
                var shape = attribute[key] as global::Jaltevio.Geometry.IShapeND;
                if (shape == null || !measurer.DataType.IsInstanceOfType(shape))
                    continue;
                var resolution = (attribute as global::Jaltevio.Geometry.IShapeSet)?.Resolution;
                if (length)
                {
                    if (shape is TwoD.LineF)
                        values[key] = Length((TwoD.LineF)shape, resolution);
                }
                else
                {
                    var pixels = global::Jaltevio.Images.EngineMask.Pixels(shape, true);
                    if (pixels != null)
                        values[key] = Measure(name, pixels, image, resolution);
                }
            }
            measurement.Value = null;
            measurement.Exception = null;
        }
    }

    private static double Measure(string name, global::System.Collections.Generic.List<global::System.Drawing.Point> pixels, global::Jaltevio.Images.IImage image, IResolution resolution)
    {
        if (name == "PixelCount")
            return pixels.Count;
        if (name == "Area")
            return resolution != null ? pixels.Count / (resolution[global::Jaltevio.Geometry.AxisEnum.X] * resolution[global::Jaltevio.Geometry.AxisEnum.Y]) : pixels.Count;
        var levels = pixels.Select(pixel => Intensity(image[new global::Jaltevio.Geometry.Coordinates(pixel.X, pixel.Y)])).ToList();
        if (levels.Count == 0)
            return double.NaN;
        double mean = levels.Average();
        switch (name)
        {
            case "Mean": return mean;
            case "Minimum": return levels.Min();
            case "Maximum": return levels.Max();
            default: return global::System.Math.Sqrt(levels.Sum(level => (level - mean) * (level - mean)) / levels.Count);
        }
    }

    /// <summary>
    /// The distance from the line's first point to its last, each axis in the resolution's unit.
    /// </summary>
    private static double Length(TwoD.LineF line, IResolution resolution)
    {
        var first = line.Points[0];
        var last = line.Points[line.Points.Count - 1];
        double dx = last.X - first.X, dy = last.Y - first.Y;
        if (resolution != null)
        {
            dx /= resolution[global::Jaltevio.Geometry.AxisEnum.X];
            dy /= resolution[global::Jaltevio.Geometry.AxisEnum.Y];
        }
        return global::System.Math.Sqrt(dx * dx + dy * dy);
    }

    internal static double Intensity(object value)
    {
        var bands = value as global::System.Array;
        if (bands == null)
            return value != null ? global::System.Convert.ToDouble(value) : 0.0;
        double sum = 0.0;
        foreach (object band in bands)
            sum += global::System.Convert.ToDouble(band);
        return bands.Length > 0 ? sum / bands.Length : 0.0;
    }
}
