/*
 * Binary deserializer contract that loads from a file, reads raw byte blocks or whole objects, and
 * reports the format version and 64-bit setting.
 */
using System;

namespace Jaltevio.System.Serialization.Binary
{
    public interface IReader
    {
        bool IsInt64Bits { get; }
        void Read(IntPtr data, UInt64 byteSize);
        void Read(ref object @object, bool skipObjectOnError);
        void Read(ref object @object);
        IMemory Data { get; }
        void Load(string fileName);
        Int32 Version { get; }
    }
}
