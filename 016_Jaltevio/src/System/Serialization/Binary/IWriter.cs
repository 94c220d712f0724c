/*
 * Binary serializer counterpart to the reader that writes raw blocks or objects, saves to a file,
 * and exposes its 64-bit and ANSI-string settings.
 */
using System;

namespace Jaltevio.System.Serialization.Binary
{
    public interface IWriter
    {
        bool IsInt64Bits { get; }
        bool IsStringAnsi { get; }
        void Write(IntPtr data, UInt64 byteSize);
        bool Write(object @object, bool skipObjectOnError);
        bool Write(object @object);
        IMemory Data { get; }
        void Save(string fileName);
    }
}
