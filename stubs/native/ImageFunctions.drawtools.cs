// Stand-in for the native engine's image functions that 031 BinaryImageEditingTool calls: the
// difference of binary images and the fill of an image, whole or under a ROI of shapes, work on
// the managed Image through its pixel indexer; a shape's pixels (EngineMask, and the bitmap form of
// the managed rectangle, Module1.ShapeToBitmapShape) are those of its System.Drawing path filled
// over a mask, or a bitmap shape's own.
using Jaltevio.Geometry;
using Jaltevio.Math;
using Jaltevio.ObjectSets;

namespace Jaltevio.Images.Logic
{
    public partial class Functions
    {
        /// <summary>
        /// inIm1's value where inIm2 is 0 and 0 where it is not (what of the first binary image
        /// the second does not cover), in the first image's format.
        /// </summary>
        public static void Difference(IImage inIm1, IImage inIm2, IImage outIm)
        {
            double[,] second = EnginePlane.Read(inIm2);
            EnginePlane.Write(outIm, EnginePlane.Combine(EnginePlane.Read(inIm1), second, (first, other) => other != 0.0 ? 0.0 : first), inIm1.Format);
        }
    }
}

namespace Jaltevio.Images.Utility
{
    public partial class Functions
    {
        /// <summary>
        /// Every value of image becomes value, in the numeric type of the value it replaces. Under
        /// a ROI only the pixels its shapes cover (EngineMask.Pixels, filled) take it, in the
        /// numeric type of the value they had, else of the image's format. The values change with
        /// the image's events off, so an image whose events are on raises ThumbnailsChanged once.
        /// </summary>
        public static void Fill(IImage image, double value)
        {
            using (new Jaltevio.System.PropertyRestore(image as Image, "DisableEvents", true))
            {
                FillValues(image, value);
            }
        }

        private static void FillValues(IImage image, double value)
        {
            IShapeSet roi = Jaltevio.System.ExtendedPropertiesHelper.Value[image, new Jaltevio.System.LIString("Property.Image.ROI")] as IShapeSet;
            if (roi != null)
            {
                long width = image.Size.X ?? 1, height = image.Size.Y ?? 1;
                foreach (IShapeND shape in roi)
                {
                    if (shape == null)
                        continue;
                    global::System.Collections.Generic.List<global::System.Drawing.Point> pixels = EngineMask.Pixels(shape, true);
                    if (pixels == null)
                        throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("The engine's image function Fill under a ROI of {0} is not available"), shape.GetType().Name));
                    foreach (global::System.Drawing.Point pixel in pixels)
                    {
                        if (pixel.X < 0 || pixel.Y < 0 || pixel.X >= width || pixel.Y >= height)
                            continue;
                        Coordinates location = new Coordinates(pixel.X, pixel.Y);
                        object current = image[location];
                        image[location] = current != null ? Jaltevio.Images.Enhancement.Functions.Typed(value, current)
                            : image.Format != null ? global::System.Convert.ChangeType(value, Jaltevio.System.Helper.GetType(image.Format.NumericType)) : (object)value;
                    }
                }
                return;
            }
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(image.Size))
            {
                object current = image[location];
                if (current != null)
                    image[location] = Jaltevio.Images.Enhancement.Functions.Typed(value, current);
            }
        }
    }
}

namespace Jaltevio.ObjectSets.Bitmaps.Generation
{
    public partial class Functions
    {
        /// <summary>
        /// Adds to outOS one object a connected part of the locations whose value of inIm lies in
        /// the interval's first range (bounds included), under its "BITMAP" attribute of bitmap
        /// shapes (made when missing). The bitmap shape of each part is the engine's, which is not
        /// here: the objects' values are left unset.
        /// </summary>
        public static void Threshold(Jaltevio.Images.IImage inIm, IObjectSet outOS, IntervalD interval, PredefinedNgbGraphEnum graph)
        {
            Jaltevio.Images.Image inside = new Jaltevio.Images.Image();
            Jaltevio.Images.Segmentation.Functions.Threshold(inIm, inside, interval);
            Clusters(inside, outOS, graph);
        }
    }
}

namespace Jaltevio.Images
{
    /// <summary>
    /// The pixels a 2D shape covers, as the engine rasterizes it.
    /// </summary>
    internal static class EngineMask
    {
        /// <summary>
        /// A bitmap shape's own pixels; for a rectangle, ellipse, circle or polygon the pixels of
        /// its outline, and of its inside too when fill is true, and for a line or a chain (a
        /// freehand line) those of its line: its System.Drawing path drawn and filled over a mask.
        /// Pixels left of or above the origin are left out. Null for any other shape.
        /// </summary>
        internal static global::System.Collections.Generic.List<global::System.Drawing.Point> Pixels(IShapeND shape, bool fill)
        {
            Jaltevio.Geometry.TwoD.BitmapShape bitmapShape = shape as Jaltevio.Geometry.TwoD.BitmapShape;
            if (bitmapShape != null)
                return bitmapShape.Pixels;
            using (global::System.Drawing.Drawing2D.GraphicsPath path = new global::System.Drawing.Drawing2D.GraphicsPath())
            {
                bool closed = true;
                Jaltevio.Geometry.TwoD.RectangleF rectangle = shape as Jaltevio.Geometry.TwoD.RectangleF;
                Jaltevio.Geometry.TwoD.EllipseF ellipse = shape as Jaltevio.Geometry.TwoD.EllipseF;
                Jaltevio.Geometry.TwoD.CircleF circle = shape as Jaltevio.Geometry.TwoD.CircleF;
                Jaltevio.Geometry.TwoD.PolygonF polygon = shape as Jaltevio.Geometry.TwoD.PolygonF;
                Jaltevio.Geometry.TwoD.ChainF chain = shape as Jaltevio.Geometry.TwoD.ChainF;
                Jaltevio.Geometry.TwoD.LineF line = shape as Jaltevio.Geometry.TwoD.LineF;
                if (rectangle != null)
                    path.AddRectangle(new global::System.Drawing.RectangleF(rectangle.Left, rectangle.Top, rectangle.Right - rectangle.Left, rectangle.Bottom - rectangle.Top));
                else if (ellipse != null)
                    path.AddEllipse(global::System.Math.Min(ellipse.X1, ellipse.X2), global::System.Math.Min(ellipse.Y1, ellipse.Y2), global::System.Math.Abs(ellipse.X2 - ellipse.X1), global::System.Math.Abs(ellipse.Y2 - ellipse.Y1));
                else if (circle != null)
                    path.AddEllipse(circle.Center.X - circle.Radius, circle.Center.Y - circle.Radius, 2 * circle.Radius, 2 * circle.Radius);
                else if (polygon != null && polygon.Points != null && polygon.Points.Count > 1)
                    path.AddPolygon(global::System.Linq.Enumerable.ToArray(polygon.Points));
                else if (chain != null && chain.Points != null && chain.Points.Count > 1)
                {
                    path.AddLines(global::System.Linq.Enumerable.ToArray(chain.Points));
                    closed = false;
                }
                else if (line != null && line.Points != null && line.Points.Count > 1)
                {
                    path.AddLines(global::System.Linq.Enumerable.ToArray(line.Points));
                    closed = false;
                }
                else if (polygon == null && chain == null && line == null)
                    return null;
                global::System.Collections.Generic.List<global::System.Drawing.Point> pixels = new global::System.Collections.Generic.List<global::System.Drawing.Point>();
                if (path.PointCount == 0)
                    return pixels;
                global::System.Drawing.RectangleF bounds = path.GetBounds();
                int left = global::System.Math.Max(0, (int)global::System.Math.Floor(bounds.Left));
                int top = global::System.Math.Max(0, (int)global::System.Math.Floor(bounds.Top));
                int right = (int)global::System.Math.Ceiling(bounds.Right) + 1;
                int bottom = (int)global::System.Math.Ceiling(bounds.Bottom) + 1;
                if (right <= left || bottom <= top)
                    return pixels;
                using (global::System.Drawing.Bitmap mask = new global::System.Drawing.Bitmap(right, bottom))
                {
                    using (global::System.Drawing.Graphics graphics = global::System.Drawing.Graphics.FromImage(mask))
                    {
                        graphics.Clear(global::System.Drawing.Color.Black);
                        if (fill && closed)
                            graphics.FillPath(global::System.Drawing.Brushes.White, path);
                        graphics.DrawPath(global::System.Drawing.Pens.White, path);
                    }
                    for (int y = top; y < bottom; y++)
                        for (int x = left; x < right; x++)
                            if (mask.GetPixel(x, y).R > 127)
                                pixels.Add(new global::System.Drawing.Point(x, y));
                }
                return pixels;
            }
        }
    }
}

internal static unsafe partial class Module1
{
    /// <summary>
    /// The engine's bitmap form of a managed 2D shape: a bitmap shape of its pixels
    /// (EngineMask.Pixels), inside included when fill is true.
    /// </summary>
    internal static global::Jaltevio.Geometry.IBitmapShapeND ShapeToBitmapShape(global::Jaltevio.Geometry.IShapeND shape, bool fill)
    {
        return new global::Jaltevio.Geometry.TwoD.BitmapShape { Pixels = global::Jaltevio.Images.EngineMask.Pixels(shape, fill) };
    }
}
