using System;
using Jaltevio.Geometry;
using Jaltevio.System;

namespace Jaltevio.Images.Color
{
	/// <summary>
	/// The part of UniformColorFormat that the engine held: a uniform format (one numeric type for
	/// every sample, the order the axes are stored in, their traversal and the borders around the
	/// data) whose bands are those of its colour space.
	/// </summary>
	public partial class UniformColorFormat
	{
		private NumericTypeEnum m_numericType = NumericTypeEnum.ntUInt8;
		private IStorageOrder m_storageOrder;
		private ICoordinates m_alignment;
		private ICoordinates m_lowBorderSize;
		private ICoordinates m_highBorderSize;
		private IColorSpace m_colorSpace;

		public unsafe UniformColorFormat(IStorageOrder storageOrder)
			: this((Jaltevio.System.Template.NativeHandle*)null)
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

		public virtual IColorSpace ColorSpace
		{
			get { return m_colorSpace; }
			set { m_colorSpace = value; }
		}

		/// <summary>
		/// The names of the bands, those of the colour space.
		/// </summary>
		public virtual ILIStringCollection BandNames
		{
			get
			{
				LIStringCollection names = new LIStringCollection();
				foreach (LIString name in m_colorSpace.BandNames)
				{
					names.Add(name);
				}
				return names;
			}
		}

		/// <summary>
		/// The bits of a sample times the samples of size, borders included, as for a UniformFormat.
		/// </summary>
		public virtual long BitSize(ICoordinates size)
		{
			UniformFormat format = new UniformFormat(m_storageOrder);
			format.NumericType = m_numericType;
			format.LowBorderSize = m_lowBorderSize;
			format.HighBorderSize = m_highBorderSize;
			return format.BitSize(size);
		}

		public virtual long ByteSize(ICoordinates size)
		{
			return (BitSize(size) + 7) / 8;
		}

		public virtual object Clone()
		{
			UniformColorFormat clone = new UniformColorFormat(m_storageOrder);
			clone.m_numericType = m_numericType;
			clone.m_alignment = m_alignment;
			clone.m_lowBorderSize = m_lowBorderSize;
			clone.m_highBorderSize = m_highBorderSize;
			clone.m_colorSpace = m_colorSpace;
			return clone;
		}
	}
}
