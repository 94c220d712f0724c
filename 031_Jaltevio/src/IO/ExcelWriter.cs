using System;
using System.IO;
using System.Text;

namespace Jaltevio.IO
{
    /// <summary>
    /// Writes one worksheet of an Excel (.xls, BIFF) file, cell by cell: numbers as numbers, any
    /// other value as its text.
    /// </summary>
    public class ExcelWriter
    {
        private BinaryWriter m_writer;

        public void CreateFile(string fileName)
        {
            m_writer = new BinaryWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write));
            // BOF record of a worksheet.
            WriteUShorts(0x0809, 8, 0, 0x10, 0, 0);
        }

        /// <summary>
        /// Writes value into the cell of that row and column, both counted from 1.
        /// </summary>
        public void WriteValue(int row, int column, object value)
        {
            if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal)
            {
                // NUMBER record.
                WriteUShorts(0x0203, 14, (ushort)(row - 1), (ushort)(column - 1), 0);
                m_writer.Write(Convert.ToDouble(value));
            }
            else
            {
                // LABEL record.
                byte[] text = Encoding.GetEncoding("iso-8859-1").GetBytes(Convert.ToString(value));
                int length = global::System.Math.Min(text.Length, 255);
                WriteUShorts(0x0204, (ushort)(8 + length), (ushort)(row - 1), (ushort)(column - 1), 0, (ushort)length);
                m_writer.Write(text, 0, length);
            }
        }

        public void CloseFile()
        {
            // EOF record.
            WriteUShorts(0x000A, 0);
            m_writer.Close();
            m_writer = null;
        }

        private void WriteUShorts(params ushort[] values)
        {
            foreach (ushort value in values)
                m_writer.Write(value);
        }
    }
}
