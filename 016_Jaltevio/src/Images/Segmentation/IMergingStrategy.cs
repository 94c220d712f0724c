namespace Jaltevio.Images.Segmentation
{
    /// <summary>
    /// How two regions are merged: which pair goes first.
    /// </summary>
    public interface IMergingStrategy
    {
    }
}
