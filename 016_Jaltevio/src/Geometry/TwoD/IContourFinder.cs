namespace Jaltevio.Geometry.TwoD
{
    /// <summary>
    /// Finds the contour of a shape drawn on an image.
    /// </summary>
    public interface IContourFinder
    {
    }
}
