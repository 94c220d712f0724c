/*
 * Writes and reads fixed-size numbers through IWriter and IReader. Each value passes through one
 * 8-byte unmanaged buffer that the static constructor allocates once and every call shares. A
 * write puts the value's bytes into the buffer, then hands the writer the pointer and the byte
 * count. A read asks the reader to fill the buffer with that many bytes, then converts them back,
 * so each Read overload must match the Write overload used for that value.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.System.Serialization.Binary;

namespace Jaltevio.Classification.RandomForest {

	public static class SerializationHelper {
		private static IntPtr m_buffer;

		static SerializationHelper() {
			// Eight bytes is enough for the largest type handled here, a double.
			m_buffer = Marshal.AllocHGlobal(8);
		}

		public static void WriteValueType(IWriter writer, byte item) {
			Marshal.WriteByte(m_buffer, item);
			writer.Write(m_buffer, 1);
		}

		public static void WriteValueType(IWriter writer, short item) {
			Marshal.WriteInt16(m_buffer, item);
			writer.Write(m_buffer, 2);
		}

		public static void WriteValueType(IWriter writer, ushort item) {
			// The bits are reinterpreted as signed: 65535 goes out as short -1 (bytes FF FF), and
			// the cast in the matching read turns it back into 65535.
			Marshal.WriteInt16(m_buffer, (short)item);
			writer.Write(m_buffer, 2);
		}

		public static void WriteValueType(IWriter writer, int item) {
			Marshal.WriteInt32(m_buffer, item);
			writer.Write(m_buffer, 4);
		}

		public static void WriteValueType(IWriter writer, uint item) {
			Marshal.WriteInt32(m_buffer, (int)item);
			writer.Write(m_buffer, 4);
		}

		public static void WriteValueType(IWriter writer, double item) {
			// GetBytes gives eight bytes for a double, so the length passed on is 8.
			byte[] data = BitConverter.GetBytes(item);
			Marshal.Copy(data, 0, m_buffer, data.Length);
			writer.Write(m_buffer, (ulong)data.Length);
		}

		public static void ReadValueType(IReader reader, out byte item) {
			reader.Read(m_buffer, 1);
			item = Marshal.ReadByte(m_buffer);
		}

		public static void ReadValueType(IReader reader, out short item) {
			reader.Read(m_buffer, 2);
			item = Marshal.ReadInt16(m_buffer);
		}

		public static void ReadValueType(IReader reader, out ushort item) {
			reader.Read(m_buffer, 2);
			item = (ushort)Marshal.ReadInt16(m_buffer);
		}

		public static void ReadValueType(IReader reader, out int item) {
			reader.Read(m_buffer, 4);
			item = Marshal.ReadInt32(m_buffer);
		}

		public static void ReadValueType(IReader reader, out uint item) {
			reader.Read(m_buffer, 4);
			item = (uint)Marshal.ReadInt32(m_buffer);
		}

		public static void ReadValueType(IReader reader, out double item) {
			// BitConverter only works on a managed array, so the eight bytes are copied out of the
			// unmanaged buffer first.
			byte[] data = new byte[8];
			reader.Read(m_buffer, 8);
			Marshal.Copy(m_buffer, data, 0, 8);
			item = BitConverter.ToDouble(data, 0);
		}
	}
}
