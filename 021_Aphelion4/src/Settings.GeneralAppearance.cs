/*
 * Holds the list separator and the angle display unit for the appearance settings, in two modes.
 * Until Apply(1) runs, the properties read and write private fields; afterwards they read and
 * write the values held in StringConversionHelper and Measurements.Globals. XML writing and the
 * separator read go through the same mode switch. Each entry point first fills in a separator
 * default taken from the current culture.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using Jaltevio.System.Serialization.Xml;
using System.Threading;
using System.Xml;
using Jaltevio.Measurements;
using Jaltevio.System;

namespace Aphelion4
{
	namespace Settings
	{
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class GeneralAppearance : SettingsCollectionItem, ISettingsCollectionItem, ISerializable
		{
			#region ctor

			public GeneralAppearance()
				: base(true,
					new LIString("Description.General appearance settings"),
					new LIString("Category.Appearance"))
			{
			}

			#endregion

			#region overrides

			/// <summary>
			/// An empty string leaves any text built from ToString blank, such as the summary of a
			/// collapsed expandable entry.
			/// </summary>
			public override string ToString()
			{
				return "";
			}

            #endregion

			#region Properties

			[Description("String inserted between two items when displaying list of values")]
			public string ListSeparator
			{
				get
				{
					return m_applied
						? StringConversionHelper.ListSeparator
						: m_listSeparator;
				}
				set
				{
					if (m_applied)
						StringConversionHelper.ListSeparator = value;
					else
						m_listSeparator = value;
				}
			}
			
			[Description("Unit used when displaying angle values (this applies to the display only, the value itself remains in radian)")]
			[TypeConverter(typeof(LocalizedEnumConverter))]
			public AngleDisplayUnitEnum AngleDisplayUnit
			{
				get
				{
					return m_applied
						? FromUnit(Jaltevio.Measurements.Globals.AngleDisplayUnit)
						: m_angleDisplayUnit;
				}
				set
				{
					if (m_applied)
						Jaltevio.Measurements.Globals.AngleDisplayUnit = ToUnit(value);
					else
						m_angleDisplayUnit = value;
				}
			}

			#endregion

			#region ISerializable

			public void WriteXml(XmlWriter w)
			{
				Initialize();
				w.WriteStartElement("GeneralAppearance");
					w.WriteElementString("ListSeparator", ListSeparator);
					w.WriteElementString("AngleDisplayUnit", AngleDisplayUnit.ToString());
				w.WriteFullEndElement();
			}

			public void ReadXml(XmlReader r)
			{
				Initialize();
				r.ReadStartElement("GeneralAppearance");
					ListSeparator = r.ReadElementString("ListSeparator");
					// AngleDisplayUnit is optional in the XML; when present it goes to the field
					// rather than through the property, so it does not reach the global value even
					// after Apply.
					if (r.Name == "AngleDisplayUnit")
						m_angleDisplayUnit = (AngleDisplayUnitEnum)Enum.Parse(typeof(AngleDisplayUnitEnum), r.ReadElementString());

				r.ReadEndElement();
			}

			#endregion

			#region ISettingsCollectionItem

			public void Apply(int step)
			{
				Initialize();
                // Only step 1 does anything; other steps are ignored.
                if(step == 1)
                {
					Jaltevio.System.StringConversionHelper.ListSeparator = m_listSeparator;
					Jaltevio.Measurements.Globals.AngleDisplayUnit = ToUnit(m_angleDisplayUnit);
					m_applied = true;
				}
			}

			#endregion

			#region methods
			private void Initialize()
			{
				if (m_initialized) return;
				// The default follows the culture: with a "." decimal separator it is ", ",
				// otherwise ": ", e.g. a culture that writes 1,5 gets ": ".
				m_listSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator == "."
					? ", "
					: ": ";
				// Makes the default-setting body run only once per instance.
				m_initialized = true;
			}

			private AngleDisplayUnitEnum FromUnit(IUnit unit)
			{
				// Only a unit whose symbol is "°" counts as degrees; null or any other unit reads
				// as radians.
				if (unit == null || unit.Symbol != "°")
					return AngleDisplayUnitEnum.aduRadian;
				else
					return AngleDisplayUnitEnum.aduDegree;
			}

			private IUnit ToUnit(AngleDisplayUnitEnum value)
			{
				// Radians map to a null unit, which FromUnit turns back into aduRadian.
				if (value == AngleDisplayUnitEnum.aduDegree)
					return Jaltevio.Measurements.Globals.Units["°"];
				else
					return null;
			}
			#endregion

			#region Variables

			private string					m_listSeparator;
			private AngleDisplayUnitEnum	m_angleDisplayUnit;

			private bool m_initialized;
			private bool m_applied;

			#endregion

		}
	}
}
