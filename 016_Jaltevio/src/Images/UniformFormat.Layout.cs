using System;
using Jaltevio.Geometry;
using Jaltevio.System;

namespace Jaltevio.Images
{
	/// <summary>
	/// The part of UniformFormat that the engine held: one numeric type for every pixel, the order
	/// the axes are stored in, their traversal and the borders around the data.
	/// </summary>
	public partial class UniformFormat
	{
		private NumericTypeEnum m_numericType = NumericTypeEnum.ntUInt8;
		private IStorageOrder m_storageOrder;
		private ICoordinates m_alignment;
		private ICoordinates m_lowBorderSize;
		private ICoordinates m_highBorderSize;

		public unsafe UniformFormat(IStorageOrder storageOrder)
			: this((Jaltevio.System.Template.NativeStub15*)null)
		{
			m_storageOrder = storageOrder;
		}

		public virtual NumericTypeEnum NumericType
		{
			get { return m_numericType; }
			set { m_numericType = value; }
		}

		public virtual IStorageOrder StorageOrder
		{
			get { return m_storageOrder; }
			set { m_storageOrder = value; }
		}

		public virtual ICoordinates Alignment
		{
			get { return m_alignment; }
			set { m_alignment = value; }
		}

		public virtual ICoordinates LowBorderSize
		{
			get { return m_lowBorderSize; }
			set { m_lowBorderSize = value; }
		}

		public virtual ICoordinates HighBorderSize
		{
			get { return m_highBorderSize; }
			set { m_highBorderSize = value; }
		}

		/// <summary>
		/// The bits of a pixel times the pixels of size, borders included. A type's bits are in the
		/// low 12 bits of its value, the signed and floating forms one less (ntInt8 is 7 for 8 bits).
		/// </summary>
		public virtual long BitSize(ICoordinates size)
		{
			long bits = (int)m_numericType & 0xFFF;
			if (bits > 1 && (bits & (bits + 1)) == 0)
			{
				bits++;
			}
			for (int index = 0; index < size.AxisCount; index++)
			{
				bits *= size[index].GetValueOrDefault() + Border(m_lowBorderSize, index) + Border(m_highBorderSize, index);
			}
			return bits;
		}

		public virtual long ByteSize(ICoordinates size)
		{
			return (BitSize(size) + 7) / 8;
		}

		private static long Border(ICoordinates border, int index)
		{
			return border != null && index < border.AxisCount ? border[index].GetValueOrDefault() : 0;
		}

		public virtual object Clone()
		{
			UniformFormat clone = new UniformFormat(m_storageOrder);
			clone.m_numericType = m_numericType;
			clone.m_alignment = m_alignment;
			clone.m_lowBorderSize = m_lowBorderSize;
			clone.m_highBorderSize = m_highBorderSize;
			return clone;
		}
	}
}
