using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Jaltevio.System.Serialization.Binary
{
    /// <summary>
    /// The data the writer holds. Each value is written with its type name, so a Reader gives it
    /// back as the same type: primitive values and strings as they are, enums by their value,
    /// arrays and collections item by item, extended properties by name and value, and ISerializable objects through their own Write, preceded by
    /// their length so that a reader can step over one it cannot read.
    /// </summary>
    public partial class Writer
    {
        /// <summary>The version of the format that Save writes first, with IsInt64Bits.</summary>
        internal const int FormatVersion = 4200;

        private readonly MemoryStream m_stream = new MemoryStream();
        private readonly BinaryWriter m_writer;
        private readonly bool m_isInt64Bits;

        public Writer() : this(false)
        {
        }

        public Writer(bool isInt64Bits)
        {
            m_writer = new BinaryWriter(m_stream);
            m_isInt64Bits = isInt64Bits;
            // The handle is made now, so disposing releases an empty proxy.
            global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
        }

        public virtual bool IsInt64Bits
        {
            get { return m_isInt64Bits; }
        }

        /// <summary>Strings are written as UTF-8, not as ANSI.</summary>
        public virtual bool IsStringAnsi
        {
            get { return false; }
        }

        /// <summary>A copy of the bytes written so far (without the header that Save adds).</summary>
        public virtual IMemory Data
        {
            get
            {
                byte[] bytes = m_stream.ToArray();
                Memory memory = new Memory(bytes.Length, false);
                Marshal.Copy(bytes, 0, memory.Address, bytes.Length);
                return memory;
            }
        }

        internal byte[] GetBytes()
        {
            return m_stream.ToArray();
        }

        public virtual void Write(IntPtr data, ulong byteSize)
        {
            byte[] bytes = new byte[byteSize];
            Marshal.Copy(data, bytes, 0, bytes.Length);
            m_writer.Write(bytes);
        }

        /// <summary>
        /// Writes the value. A value of a type the writer cannot write, or an object whose own
        /// Write throws, leaves nothing written and throws; with skipObjectOnError it gives false.
        /// </summary>
        public virtual bool Write(object @object, bool skipObjectOnError)
        {
            long start = m_stream.Position;
            try
            {
                WriteValue(@object);
                return true;
            }
            catch (global::System.Exception)
            {
                m_stream.SetLength(start);
                m_stream.Position = start;
                if (!skipObjectOnError)
                    throw;
                return false;
            }
        }

        /// <summary>The header (format version, IsInt64Bits) and the data, to the file.</summary>
        public virtual void Save(string fileName)
        {
            using (FileStream file = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            using (BinaryWriter header = new BinaryWriter(file))
            {
                header.Write(FormatVersion);
                header.Write(m_isInt64Bits);
                m_stream.WriteTo(file);
            }
        }

        private void WriteValue(object value)
        {
            if (value == null)
            {
                m_writer.Write(string.Empty);
                return;
            }
            Type type = value.GetType();
            m_writer.Write(type.FullName + ", " + type.Assembly.GetName().Name);
            if (type.IsEnum)
            {
                m_writer.Write(Convert.ToInt64(value));
                return;
            }
            if (type.IsArray)
            {
                Array array = (Array)value;
                m_writer.Write(array.Length);
                foreach (object item in array)
                    WriteValue(item);
                return;
            }
            ISerializable serializable = value as ISerializable;
            if (serializable != null)
            {
                long lengthAt = m_stream.Position;
                m_writer.Write(0L);
                serializable.Write(this);
                long end = m_stream.Position;
                m_stream.Position = lengthAt;
                m_writer.Write(end - lengthAt - sizeof(long));
                m_stream.Position = end;
                return;
            }
            // An extended property as its name and value, a localizable string as its text and
            // flag, a collection as its item count and items.
            IExtendedProperty property = value as IExtendedProperty;
            if (property != null)
            {
                WriteValue(property.Name);
                WriteValue(property.Value);
                return;
            }
            LIString text = value as LIString;
            if (text != null)
            {
                m_writer.Write(text.Value);
                m_writer.Write(text.IsLocalizable);
                return;
            }
            if (Reader.CollectionType(type) != null)
            {
                global::System.Collections.Generic.List<object> items = new global::System.Collections.Generic.List<object>();
                foreach (object item in (global::System.Collections.IEnumerable)value)
                    items.Add(item);
                m_writer.Write(items.Count);
                foreach (object item in items)
                    WriteValue(item);
                return;
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: m_writer.Write((bool)value); break;
                case TypeCode.Char: m_writer.Write((char)value); break;
                case TypeCode.SByte: m_writer.Write((sbyte)value); break;
                case TypeCode.Byte: m_writer.Write((byte)value); break;
                case TypeCode.Int16: m_writer.Write((short)value); break;
                case TypeCode.UInt16: m_writer.Write((ushort)value); break;
                case TypeCode.Int32: m_writer.Write((int)value); break;
                case TypeCode.UInt32: m_writer.Write((uint)value); break;
                case TypeCode.Int64: m_writer.Write((long)value); break;
                case TypeCode.UInt64: m_writer.Write((ulong)value); break;
                case TypeCode.Single: m_writer.Write((float)value); break;
                case TypeCode.Double: m_writer.Write((double)value); break;
                case TypeCode.Decimal: m_writer.Write((decimal)value); break;
                case TypeCode.String: m_writer.Write((string)value); break;
                default:
                    throw new global::System.Exception(Library.LocalizedString("The object cannot be written") + ": " + type.FullName);
            }
        }
    }
}
