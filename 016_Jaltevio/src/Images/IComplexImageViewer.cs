using Jaltevio.Math;

namespace Jaltevio.Images
{
    /// <summary>
    /// Viewer of a complex image: it shows one facet of the complex values at a time.
    /// </summary>
    public interface IComplexImageViewer : IImageViewer
    {
        ComplexFacetEnum ComplexFacet
        {
            get;
            set;
        }
    }
}
