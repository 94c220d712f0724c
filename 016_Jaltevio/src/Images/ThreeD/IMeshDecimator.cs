namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// Reduces the triangles of an iso-surface mesh.
    /// </summary>
    public interface IMeshDecimator
    {
    }
}
