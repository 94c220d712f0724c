/*
 * Holds one named magnification: a factor plus optional X and Y offsets, read from and written to
 * XML attributes. The five-argument constructor multiplies the factor, and EmulatedMicroscope uses
 * it to build its combined list. As an IConvertible, it converts only to double, single and
 * decimal, each of which gives the factor. Every other conversion throws InvalidCastException.
 */
using System;

using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Globalization;

using Jaltevio.System.Serialization.Xml;

namespace Jaltevio.Microscopy.Emulation
{
	public class Magnification : ISerializable, IConvertible
	{
		public string Name { get { return m_name; } }
		public double Factor { get { return m_factor; } }
		public double DeltaX { get { return m_deltaX; } }
		public double DeltaY { get { return m_deltaY; } }

		/// <summary>
		/// ToString() returns the name, while ToString(IFormatProvider) below throws.
		/// </summary>
		public override string ToString() { return m_name; }

		string m_name;
		double m_factor;
		double m_deltaX;
		double m_deltaY;

		public Magnification(string name, double value, double deltaX, double deltaY)
		{
			m_name = name;
			m_factor = value;
			m_deltaX = deltaX;
			m_deltaY = deltaY;
		}

		/// <summary>
		/// Example: ('20x x 1.5', 20, dx, dy, 1.5) gives factor 30, and the offsets are kept as
		/// given.
		/// </summary>
		public Magnification(string name, double value, double deltaX, double deltaY, double multipler): this(name, value, deltaX, deltaY)
		{
			m_factor = value * multipler;
		}

		/// <summary>
		/// Reads from the reader's current element without moving the reader; the caller advances
		/// past the element.
		/// </summary>
		public Magnification(XmlReader xmlReader)
		{
			ReadXml(xmlReader);
		}

		#region ISerializable Members

		public void ReadXml(XmlReader xmlReader)
		{
			// Name and Factor are required, since a missing Factor makes Double.Parse throw. A
			// missing or empty DeltaX or DeltaY leaves that offset at 0.
			m_name = xmlReader.GetAttribute("Name");
			m_factor = Double.Parse(xmlReader.GetAttribute("Factor"), NumberFormatInfo.InvariantInfo);
			string deltaXString = xmlReader.GetAttribute("DeltaX");
			string deltaYString = xmlReader.GetAttribute("DeltaY");
			if (!String.IsNullOrEmpty(deltaXString))
				m_deltaX = Double.Parse(deltaXString, NumberFormatInfo.InvariantInfo);
			if (!String.IsNullOrEmpty(deltaYString))
				m_deltaY = Double.Parse(deltaYString, NumberFormatInfo.InvariantInfo);
		}

		public void WriteXml(XmlWriter xmlWriter)
		{
			xmlWriter.WriteAttributeString("Name", m_name);
			xmlWriter.WriteAttributeString("Factor", m_factor.ToString(NumberFormatInfo.InvariantInfo));
			// Zero offsets are omitted, and ReadXml reads a missing offset as 0, so a write
			// followed by a read keeps the values.
			if (m_deltaX != 0)
				xmlWriter.WriteAttributeString("DeltaX", m_deltaX.ToString(NumberFormatInfo.InvariantInfo));
			if (m_deltaY != 0)
				xmlWriter.WriteAttributeString("DeltaY", m_deltaY.ToString(NumberFormatInfo.InvariantInfo));
		}

		#endregion

		#region IConvertible Members

		public TypeCode GetTypeCode()
		{
			return TypeCode.Object;
		}

		public bool ToBoolean(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		public byte ToByte(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		public char ToChar(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		public DateTime ToDateTime(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		public decimal ToDecimal(IFormatProvider provider)
		{
			// The decimal cast throws OverflowException for NaN or for factors outside decimal's
			// range.
			return (decimal)m_factor;
		}

		public double ToDouble(IFormatProvider provider)
		{
			return m_factor;
		}

		public short ToInt16(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		public int ToInt32(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		public long ToInt64(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		public sbyte ToSByte(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		public float ToSingle(IFormatProvider provider)
		{
			return (float)m_factor;
		}

		public string ToString(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		public object ToType(Type conversionType, IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		public ushort ToUInt16(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		public uint ToUInt32(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		public ulong ToUInt64(IFormatProvider provider)
		{
			throw new InvalidCastException();
		}

		#endregion

	}
}
