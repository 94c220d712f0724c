namespace Jaltevio.Geometry
{
    /// <summary>
    /// Kernel interface: the weights of a neighborhood used by filters.
    /// </summary>
    public interface IKernel
    {
    }
}
