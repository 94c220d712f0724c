// Stand-in for the native engine's image functions that the emulated microscope (024) calls:
// they work on the managed Image through its pixel indexer.
using System.Collections.Generic;
using Jaltevio.Geometry;
using Jaltevio.Math;

namespace Jaltevio.Images.Arithmetic
{
    public partial class Functions
    {
        /// <summary>
        /// Each value of inIm times factor, into outIm, which takes inIm's format and size.
        /// </summary>
        public static void Multiply(IImage inIm, double factor, IImage outIm)
        {
            if (outIm != inIm)
                outIm.Reformat(inIm.Format, inIm.Size, ReformatOptionsEnum.roClearContent, null);
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(inIm.Size))
            {
                object value = inIm[location];
                if (value != null)
                    outIm[location] = global::System.Convert.ToDouble(value) * factor;
            }
        }
    }
}

namespace Jaltevio.Images.Geometry
{
    public partial class Functions
    {
        /// <summary>
        /// outIm takes at each location the inIm value at the location the matrix maps onto it
        /// (nearest pixel); locations mapped from outside inIm take the padding value.
        /// </summary>
        public static void AffineMap(IImage inIm, IImage outIm, IMatrixD matrix, InterpolationTypeEnum interpolation, Padding padding, bool resize)
        {
            IMatrixD inverse = MatrixD.Inverse(matrix);
            long inX = inIm.Size.X ?? 1;
            long inY = inIm.Size.Y ?? 1;
            foreach (ICoordinates location in Locations(outIm.Size))
            {
                double x = (double)location.X.Value;
                double y = (double)location.Y.Value;
                long sx = (long)global::System.Math.Round(inverse[0, 0] * x + inverse[1, 0] * y + inverse[2, 0]);
                long sy = (long)global::System.Math.Round(inverse[0, 1] * x + inverse[1, 1] * y + inverse[2, 1]);
                if (sx >= 0 && sy >= 0 && sx < inX && sy < inY)
                    outIm[location] = inIm[new Coordinates(sx, sy)];
                else
                    outIm[location] = padding == null ? null : padding.PaddingValue;
            }
        }

        internal static IEnumerable<ICoordinates> Locations(ICoordinates size)
        {
            long sx = size.X ?? 1;
            long sy = size.Y ?? 1;
            for (long y = 0; y < sy; y++)
                for (long x = 0; x < sx; x++)
                    yield return new Coordinates(x, y);
        }
    }
}

namespace Jaltevio.ObjectSets.Utility
{
    public partial class Functions
    {
        /// <summary>
        /// Draws the texts and the 2D shapes that the attribute holds into image, their pixels
        /// (a bitmap shape's own, another shape's filled as EngineMask rasterizes it) taking value
        /// (a shape's, its object's value when value is an attribute).
        /// </summary>
        public static void ToImage(IAttribute attribute, Jaltevio.Images.IImage image, object value)
        {
            int width = (int)(image.Size.X ?? 1);
            int height = (int)(image.Size.Y ?? 1);
            using (global::System.Drawing.Bitmap bitmap = new global::System.Drawing.Bitmap(width, height))
            {
                using (global::System.Drawing.Graphics graphics = global::System.Drawing.Graphics.FromImage(bitmap))
                using (global::System.Drawing.Font font = new global::System.Drawing.Font(global::System.Drawing.FontFamily.GenericSansSerif, 12f))
                {
                    graphics.Clear(global::System.Drawing.Color.Black);
                    foreach (Key key in attribute.ObjectSet.Objects.Keys)
                    {
                        Jaltevio.Geometry.TwoD.TextShapeBase text = attribute[key] as Jaltevio.Geometry.TwoD.TextShapeBase;
                        if (text != null && text.String != null)
                            graphics.DrawString(text.String, font, global::System.Drawing.Brushes.White,
                                (float)text.BoundingBox.Left, (float)text.BoundingBox.Top);
                        List<global::System.Drawing.Point> pixels = Jaltevio.Images.EngineMask.Pixels(attribute[key] as IShapeND, true);
                        if (pixels != null)
                            foreach (global::System.Drawing.Point pixel in pixels)
                                if (pixel.X < width && pixel.Y < height)
                                    image[new Jaltevio.Geometry.Coordinates(pixel.X, pixel.Y)] = value is IAttribute ? ((IAttribute)value)[key] : value;
                    }
                }
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                        if (bitmap.GetPixel(x, y).R > 127)
                            image[new Jaltevio.Geometry.Coordinates(x, y)] = value;
            }
        }
    }
}
