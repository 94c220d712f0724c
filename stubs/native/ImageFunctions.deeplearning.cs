// Stand-in for the native engine's image functions that the DeepLearning program (026 Form1.cs)
// calls: copying the part of an image under its ROI and scaling an image are the engine's work,
// which is not here; each says so.
using Jaltevio.Geometry;

namespace Jaltevio.Images.Utility
{
    public partial class Functions
    {
        /// <summary>
        /// outIm would take the part of inIm under inIm's ROI.
        /// </summary>
        public static void SubCopy(IImage inIm, IImage outIm)
        {
            throw new Jaltevio.System.Exception(Library.LocalizedString("The engine's image function SubCopy is not available"));
        }
    }
}

namespace Jaltevio.Images.Geometry
{
    public partial class Functions
    {
        /// <summary>
        /// outIm would take inIm scaled by the factors, with that interpolation.
        /// </summary>
        public static void Scale(IImage inIm, IImage outIm, ICoordinatesD factors, InterpolationTypeEnum interpolationType)
        {
            throw new Jaltevio.System.Exception(Library.LocalizedString("The engine's image function Scale is not available"));
        }
    }
}
