/*
 * Objects that stream their own state through the binary reader and writer.
 */
namespace Jaltevio.System.Serialization.Binary
{
    public interface ISerializable
    {
        void Read(IReader reader);
        void Write(IWriter writer);
    }
}
