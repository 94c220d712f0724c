// Stand-in for the native engine's image functions that the plug-ins (008 multi-field capture, 011
// BasicScript functions) call: they work on the managed Image through its size and pixel indexer.
using Jaltevio.Geometry;

namespace Jaltevio.Images.Arithmetic
{
    public partial class Functions
    {
        /// <summary>
        /// The sum of the two values at each location of inIm1, into outIm, in the numeric type of
        /// inIm1's value; with saturate, a sum beyond that type's range takes the nearest bound.
        /// </summary>
        public static void Add(IImage inIm1, IImage inIm2, IImage outIm, bool saturate)
        {
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(inIm1.Size))
            {
                object first = inIm1[location];
                object second = inIm2[location];
                if (first == null && second == null)
                    continue;
                double sum = (first != null ? global::System.Convert.ToDouble(first) : 0.0)
                             + (second != null ? global::System.Convert.ToDouble(second) : 0.0);
                global::System.Type type = (first ?? second).GetType();
                if (saturate && type != typeof(double) && type != typeof(float))
                {
                    sum = global::System.Math.Max(global::System.Convert.ToDouble(type.GetField("MinValue").GetValue(null)),
                                                  global::System.Math.Min(global::System.Convert.ToDouble(type.GetField("MaxValue").GetValue(null)), sum));
                }
                outIm[location] = global::System.Convert.ChangeType(sum, type);
            }
        }

        /// <summary>
        /// Each value of inIm divided by divisor, into outIm, which takes inIm's size and format.
        /// </summary>
        public static void Divide(IImage inIm, double divisor, IImage outIm)
        {
            Jaltevio.Images.Utility.Functions.Copy(inIm, outIm);
            foreach (ICoordinates location in Jaltevio.Images.Geometry.Functions.Locations(outIm.Size))
            {
                object value = outIm[location];
                if (value != null)
                    outIm[location] = global::System.Convert.ToDouble(value) / divisor;
            }
        }
    }
}

namespace Jaltevio.Images.EdgeDetection
{
    public partial class Functions
    {
        /// <summary>
        /// The morphological gradient with the element applied size times, the size given as a
        /// real number of whole applications.
        /// </summary>
        public static void MorphoGradient(IImage inIm, IImage outIm, PredefinedStructuringElementEnum structuringElement, double size, MorphoGradientTypeEnum type)
        {
            MorphoGradient(inIm, outIm, structuringElement, (int)size, type);
        }
    }
}

namespace Jaltevio.Images.Matching
{
    public partial class Functions
    {
        /// <summary>
        /// The engine's registration of inIm on inReferenceIm (the transform found with the
        /// options) is not here; it says so.
        /// </summary>
        public static void Register(IImage inIm, IImage inReferenceIm, out object transform, object options)
        {
            throw new Jaltevio.System.Exception(Library.LocalizedString("The engine's image registration is not available"));
        }
    }
}
