namespace Jaltevio.IO
{
    /// <summary>
    /// A writer of the extended properties of an object in a file, beside its data writer.
    /// </summary>
    public interface IExtendedPropertiesWriter
    {
    }
}
