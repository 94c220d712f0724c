// Stand-in for the native engine's image functions that 031 BinaryImageEditingTool calls: the
// difference of binary images and the fill of an image without ROI work on the managed Image
// through its pixel buffer; the fill under a ROI of shapes and the bitmap shapes of the objects a
// threshold makes are the engine's work, which is not here.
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
        /// a ROI only the part the ROI's shapes cover would change: that rasterizing is the
        /// engine's, which says so.
        /// </summary>
        public static void Fill(IImage image, double value)
        {
            if (Jaltevio.System.ExtendedPropertiesHelper.Value[image, new Jaltevio.System.LIString("Property.Image.ROI")] != null)
                throw new Jaltevio.System.Exception(Library.LocalizedString("The engine's image function Fill under a ROI is not available"));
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
