using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Serialization.Binary
{
    /// <summary>
    /// Reads back what a Writer wrote: from a file that the writer saved (its header gives the
    /// format version), from the writer's data, or from the writer itself.
    /// </summary>
    public partial class Reader
    {
        private MemoryStream m_stream = new MemoryStream();
        private BinaryReader m_reader;
        private bool m_isInt64Bits;
        /// <summary>
        /// Data from a Writer or from its memory has no header, so the current format version is
        /// assumed. Load replaces it with the version in the file.
        /// </summary>
        private int m_version = Writer.FormatVersion;

        public Reader(string fileName) : this()
        {
            Load(fileName);
        }

        /// <summary>
        /// The memory is copied at once, so later changes to it are not seen by the reader.
        /// </summary>
        public Reader(IMemory data) : this()
        {
            byte[] bytes = new byte[data.Size];
            Marshal.Copy(data.Address, bytes, 0, bytes.Length);
            SetBytes(bytes);
        }

        public Reader(Writer writer) : this()
        {
            // Taken from the writer, because its bytes carry no header. When reading from IMemory,
            // the flag stays false.
            m_isInt64Bits = writer.IsInt64Bits;
            SetBytes(writer.GetBytes());
        }

        private Reader()
        {
            m_reader = new BinaryReader(m_stream);
            // The handle is made now, so disposing releases an empty proxy.
            global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
        }

        public virtual bool IsInt64Bits
        {
            get { return m_isInt64Bits; }
        }

        /// <summary>The version of the format the data was written in.</summary>
        public virtual int Version
        {
            get { return m_version; }
        }

        /// <summary>A copy of the data the reader reads.</summary>
        public virtual IMemory Data
        {
            get
            {
                // ToArray copies the whole stream whatever the read position, so the copy always
                // holds the data from its start.
                byte[] bytes = m_stream.ToArray();
                Memory memory = new Memory(bytes.Length, false);
                Marshal.Copy(bytes, 0, memory.Address, bytes.Length);
                return memory;
            }
        }

        /// <summary>Reads the file a Writer saved; reading starts again at its first value.</summary>
        public virtual void Load(string fileName)
        {
            // A file holds an Int32 version, then a Boolean for 64 bits, then the values. Only the
            // values are kept in the stream.
            using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (BinaryReader header = new BinaryReader(file))
            {
                m_version = header.ReadInt32();
                m_isInt64Bits = header.ReadBoolean();
                MemoryStream rest = new MemoryStream();
                file.CopyTo(rest);
                SetBytes(rest.ToArray());
            }
        }

        private void SetBytes(byte[] bytes)
        {
            m_stream = new MemoryStream(bytes, false);
            m_reader = new BinaryReader(m_stream);
        }

        public virtual void Read(IntPtr data, ulong byteSize)
        {
            // The checked cast throws OverflowException for sizes above int.MaxValue. A short read
            // returns fewer bytes and is caught below, before anything is copied.
            byte[] bytes = m_reader.ReadBytes(checked((int)byteSize));
            if (bytes.Length != (int)byteSize)
                throw new EndOfStreamException();
            Marshal.Copy(bytes, 0, data, bytes.Length);
        }

        /// <summary>
        /// Reads the next value. An ISerializable object is read into the object given when it is
        /// of the type written, else into a new one. With skipObjectOnError, an object whose own
        /// Read throws is stepped over and comes back null.
        /// </summary>
        public virtual void Read(ref object @object, bool skipObjectOnError)
        {
            @object = ReadValue(@object, skipObjectOnError);
        }

        private object ReadValue(object existing, bool skipObjectOnError)
        {
            // Every value starts with its type name, and an empty name stands for null.
            string typeName = m_reader.ReadString();
            if (typeName.Length == 0)
                return null;
            Type type = FindType(typeName);
            if (type.IsEnum)
                return Enum.ToObject(type, m_reader.ReadInt64());
            if (type.IsArray)
            {
                // An Int32 length comes first, then each element as a full value with its own type
                // name. Elements are always new objects.
                Array array = Array.CreateInstance(type.GetElementType(), m_reader.ReadInt32());
                for (int index = 0; index < array.Length; index++)
                    array.SetValue(ReadValue(null, skipObjectOnError), index);
                return array;
            }
            if (typeof(ISerializable).IsAssignableFrom(type))
            {
                // The Int64 length prefix lets a failed object be stepped over. The position jumps
                // to its end even when Read stopped partway.
                long length = m_reader.ReadInt64();
                long end = m_stream.Position + length;
                try
                {
                    // The given object is reused only on an exact type match, so an instance of a
                    // subclass is replaced. Passing true lets Activator use a non-public
                    // constructor.
                    ISerializable serializable = existing != null && existing.GetType() == type
                        ? (ISerializable)existing
                        : (ISerializable)Activator.CreateInstance(type, true);
                    serializable.Read(this);
                    return serializable;
                }
                catch (global::System.Exception)
                {
                    if (!skipObjectOnError)
                        throw;
                    m_stream.Position = end;
                    return null;
                }
            }
            if (typeof(IExtendedProperty).IsAssignableFrom(type))
            {
                // The name is read first, then the value, and both go to a (name, value)
                // constructor.
                LIString name = (LIString)ReadValue(null, skipObjectOnError);
                object value = ReadValue(null, skipObjectOnError);
                return Activator.CreateInstance(type, name, value);
            }
            if (type == typeof(LIString))
            {
                string text = m_reader.ReadString();
                return new LIString(text, m_reader.ReadBoolean());
            }
            // Collections are checked after ISerializable, so a serializable collection is read by
            // its own Read. Items come as an Int32 count followed by values, each added through
            // ICollection<T>.Add.
            Type collectionType = CollectionType(type);
            if (collectionType != null)
            {
                object collection = Activator.CreateInstance(type, true);
                global::System.Reflection.MethodInfo add = collectionType.GetMethod("Add");
                int count = m_reader.ReadInt32();
                for (int index = 0; index < count; index++)
                    add.Invoke(collection, new object[] { ReadValue(null, skipObjectOnError) });
                return collection;
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return m_reader.ReadBoolean();
                case TypeCode.Char: return m_reader.ReadChar();
                case TypeCode.SByte: return m_reader.ReadSByte();
                case TypeCode.Byte: return m_reader.ReadByte();
                case TypeCode.Int16: return m_reader.ReadInt16();
                case TypeCode.UInt16: return m_reader.ReadUInt16();
                case TypeCode.Int32: return m_reader.ReadInt32();
                case TypeCode.UInt32: return m_reader.ReadUInt32();
                case TypeCode.Int64: return m_reader.ReadInt64();
                case TypeCode.UInt64: return m_reader.ReadUInt64();
                case TypeCode.Single: return m_reader.ReadSingle();
                case TypeCode.Double: return m_reader.ReadDouble();
                case TypeCode.Decimal: return m_reader.ReadDecimal();
                case TypeCode.String: return m_reader.ReadString();
                default:
                    throw new global::System.Exception(Library.LocalizedString("The object cannot be read") + ": " + typeName);
            }
        }

        /// <summary>The ICollection&lt;T&gt; that a type implements (its items are written), or null.</summary>
        internal static Type CollectionType(Type type)
        {
            foreach (Type face in type.GetInterfaces())
            {
                if (face.IsGenericType && face.GetGenericTypeDefinition() == typeof(global::System.Collections.Generic.ICollection<>))
                    return face;
            }
            return null;
        }

        /// <summary>The type of the name written ("full name, assembly"), also among the assemblies
        /// loaded from elsewhere (the plug-ins).</summary>
        private static Type FindType(string typeName)
        {
            // Type.GetType can miss assemblies loaded from another path. The loaded assemblies are
            // then searched by full name alone.
            Type type = Type.GetType(typeName);
            if (type != null)
                return type;
            // The part before the last comma is taken as the full name: "A.B, Asm" gives "A.B".
            string fullName = typeName.Substring(0, typeName.LastIndexOf(','));
            foreach (global::System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(fullName);
                if (type != null)
                    return type;
            }
            throw new global::System.Exception(Library.LocalizedString("Unknown type") + ": " + typeName);
        }
    }
}
