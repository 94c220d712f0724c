namespace Jaltevio.IO
{
    /// <summary>
    /// A reader of the extended properties of an object in a file, beside its data reader.
    /// </summary>
    public interface IExtendedPropertiesReader
    {
    }
}
