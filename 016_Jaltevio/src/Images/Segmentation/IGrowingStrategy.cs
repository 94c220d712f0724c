namespace Jaltevio.Images.Segmentation
{
    /// <summary>
    /// How a region grows: which neighbors join it.
    /// </summary>
    public interface IGrowingStrategy
    {
    }
}
