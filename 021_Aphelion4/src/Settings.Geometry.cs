/*
 * Keeps the main window's location, size and state, loads them from XML attributes and places the
 * window when Apply(2) runs. The public setters ignore every value until that Apply has happened,
 * so values read from XML stay in place until the window has been positioned. Apply also replaces
 * a location that lies on no screen with the top-left corner of the primary screen's working area.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Jaltevio.System.Serialization.Xml;
using System.Xml;

namespace Aphelion4
{
	namespace Settings
	{
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class Geometry : SettingsCollectionItem, ISettingsCollectionItem, ISerializable
		{
			#region ctor

			public Geometry()
				: base(true,
					new Jaltevio.System.LIString("Description.Application windows geometry"),
					new Jaltevio.System.LIString("Category.Appearance"))
			{
			}

			#endregion

			#region Properties

			[Description("Position of the upper left corner of the application window")]
			public Point Location
			{
				get { return m_location; }
				set
				{
					// Assignments made before Apply(2) are dropped without notice; the same holds
					// for Size and WindowState.
					if (m_applied) m_location = value;
				}
			}

			[Description("Size of the application window")]
			public Size Size
			{
				get { return m_size; }
				set
				{
					if (m_applied) m_size = value;
				}
			}

			[Description("State of the application window")]
			[Browsable(false)]
			public FormWindowState WindowState
			{
				get { return m_windowState; }
				set
				{
					if (m_applied) m_windowState = value;
				}
			}

			#endregion

			#region ISerializable

			/// <summary>
			/// Writes the fields as they are, without calling Initialize; before that, WindowState
			/// is the enum default Normal rather than the Maximized set by Initialize.
			/// </summary>
			public void WriteXml(XmlWriter w)
			{
				w.WriteStartElement("State");
				w.WriteAttributeString("Location", Jaltevio.System.StringConversionHelper.ToString(m_location));
				w.WriteAttributeString("Size", Jaltevio.System.StringConversionHelper.ToString(m_size));
				w.WriteAttributeString("WindowState", m_windowState.ToString());
				w.WriteFullEndElement();
			}

			public void ReadXml(XmlReader r)
			{
				// Location and Size keep these defaults when their attributes are missing.
				Initialize();

				if (r.GetAttribute("Location") != null)
					m_location = Jaltevio.System.ConversionHelper.ToPoint(r.GetAttribute("Location"));

				if (r.GetAttribute("Size") != null)
					m_size = Jaltevio.System.ConversionHelper.ToSize(r.GetAttribute("Size"));

				object state = r.GetAttribute("WindowState") != null ? Jaltevio.System.ConversionHelper.ToEnum(r.GetAttribute("WindowState"), typeof(FormWindowState), true) : null;
				// A missing attribute, or a null result from ToEnum, gives Normal, not the
				// Maximized default from Initialize.
				m_windowState = state != null ? (FormWindowState)state : FormWindowState.Normal;

				// Attributes are read before ReadStartElement, which moves the reader past the
				// start tag; a full end tag is then consumed as well.
				bool isEmpty = r.IsEmptyElement;
				r.ReadStartElement();
				if (!isEmpty)
					r.ReadEndElement();
			}

			#endregion

			#region ISettingsCollectionItem

			public void Apply(int step)
			{
				// Only step 2 places the window; other steps return at once.
				if (step != 2)
					return;

				// Does nothing if ReadXml has already run, so loaded values are kept.
				Initialize();
				Aphelion4.Application.MainForm.WindowState = m_windowState;
				Aphelion4.Application.MainForm.Size = m_size;
				bool contains = false;
				// Only the top-left point is tested, e.g. (3000, 100) with a single 1920x1080
				// screen lies in no bounds and is replaced.
				foreach (Screen screen in Screen.AllScreens)
				{
					if (screen.Bounds.Contains(m_location))
					{
						contains = true;
						break;
					}
				}

				if (!contains)
					m_location = new Point(Screen.PrimaryScreen.WorkingArea.Left, Screen.PrimaryScreen.WorkingArea.Top);

				Aphelion4.Application.MainForm.Location = m_location;
				// From here on the property setters accept new values.
				m_applied = true;
            }

            #endregion

            #region methods

            public override string ToString()
            {
                return "";
            }

			private void Initialize()
			{
				if (m_initialized) return;

				// Same values as the field initializers except the window state, which becomes
				// Maximized.
				m_location = new Point(0, 0);
				m_size = new Size(1024, 768);
				m_windowState = FormWindowState.Maximized;
                m_initialized = true;
			}

			#endregion

			#region Variables

			private Point			m_location = new Point(0, 0); 
			private Size			m_size = new Size(1024, 768);
			private FormWindowState m_windowState;

			private bool			m_initialized;
			private bool			m_applied;

			#endregion
		}
	}
}
