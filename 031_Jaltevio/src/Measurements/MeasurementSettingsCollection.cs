using System;
using System.Xml;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Measurements
{
	/// <summary>
	/// Coleção de propriedades da medição para cada tipo de forma
	/// </summary>
	public class MeasurementSettingsCollection : StrongCollection<MeasurementSettings>
	{
		private ShapeTypeEnum m_shapeType;

		public ShapeTypeEnum ShapeType
		{
			get { return m_shapeType; }
		}

		public MeasurementSettings Add(MeasurementSettings item)
		{
			// Stores a clone stamped with this collection's shape type, so Measurement resolves
			// against the right geometry type.
			MeasurementSettings ret = item.Clone() as MeasurementSettings;
			ret.m_shapeType = m_shapeType;
			base.Add(ret);
			return ret;
		}

		public MeasurementSettingsCollection(ShapeTypeEnum shapeType)
			: base()
		{
			m_shapeType = shapeType;
			ItemName = "MeasurementSettings";
			ItemsName = "Items";
		}

		public MeasurementSettings Find(IMeasurement measurement)
		{
			foreach (MeasurementSettings ms in this)
			{
				if (ms.Measurement == measurement)
				return ms;
			}
			return null;
		}

		/// <summary>
		/// Empty overrides: each item writes and reads its own MeasurementSettings element, so the
		/// base must not add another wrapper.
		/// </summary>
		protected override void WriteXmlItemStartElement(MeasurementSettings item, string itemName, XmlWriter w)
		{
		}

		protected override void WriteXmlItemEndElement(MeasurementSettings item, string itemName, XmlWriter w)
		{
		}

		protected override void ReadXmlItemStartElement(MeasurementSettings item, string itemName, XmlReader r)
		{
		}

		protected override void ReadXmlItemEndElement(MeasurementSettings item, string itemName, XmlReader r)
		{
		}

		/// <summary>
		/// Retorna um novo item.
		/// Este método está sendo sobreescrito para aceitar sempre a 
		/// leitura do item (pois não depende do tipo).
		/// </summary>
		protected override MeasurementSettings GetNewItem(Type type, XmlReader r , out bool readXmlRequired)
		{
			// The item reads itself here, so the base is told not to call ReadXml again, which
			// would consume the next element.
			readXmlRequired = false;
			MeasurementSettings ret = new MeasurementSettings(m_shapeType);
			ret.ReadXml(r);
			return ret;
		}
	}
}
