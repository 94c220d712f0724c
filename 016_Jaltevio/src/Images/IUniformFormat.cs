namespace Jaltevio.Images
{
    /// <summary>
    /// A format whose every band has the same numeric type.
    /// </summary>
    public interface IUniformFormat : IFormat
    {
    }
}
