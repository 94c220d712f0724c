using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace Jaltevio.ClassifierBuilder.Settings {
    /// <summary>
    /// The builder's user settings: the main window's geometry, the classifier generator last chosen
    /// and the measurement options. Application reads and writes them as one XML element.
    /// </summary>
    internal class Settings {
        private Geometry m_geometry = new Geometry();
        private Classification m_classification = new Classification();
        private Measurements m_measurements = new Measurements();

        internal Geometry Geometry { get { return m_geometry; } }
        internal Classification Classification { get { return m_classification; } }
        internal Measurements Measurements { get { return m_measurements; } }

        /// <summary>
        /// Only the window region has something to put into effect: the main form takes the stored
        /// geometry. The other regions are read where they are used.
        /// </summary>
        internal void Apply(Application.Region regions) {
            if ((regions & Application.Region.Window) != 0 && Application.MainForm != null) {
                Application.MainForm.Location = m_geometry.Location;
                Application.MainForm.Size = m_geometry.Size;
                Application.MainForm.WindowState = m_geometry.WindowState;
            }
        }

        internal void WriteXml(XmlWriter writer) {
            writer.WriteStartElement("Settings");
            writer.WriteStartElement("Geometry");
            writer.WriteElementString("Location", string.Format(CultureInfo.InvariantCulture, "{0},{1}", m_geometry.Location.X, m_geometry.Location.Y));
            writer.WriteElementString("Size", string.Format(CultureInfo.InvariantCulture, "{0},{1}", m_geometry.Size.Width, m_geometry.Size.Height));
            writer.WriteElementString("WindowState", m_geometry.WindowState.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("Classification");
            writer.WriteElementString("CurrentGenerator", m_classification.CurrentGenerator ?? string.Empty);
            writer.WriteEndElement();
            writer.WriteStartElement("Measurements");
            writer.WriteElementString("RemoveOSAttributes", XmlConvert.ToString(m_measurements.RemoveOSAttributes));
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads what WriteXml wrote; the reader stands on the Settings element. Elements that are
        /// missing leave their values as they are.
        /// </summary>
        internal void ReadXml(XmlReader reader) {
            XmlDocument document = new XmlDocument();
            document.Load(reader.ReadSubtree());
            XmlNode node;
            if ((node = document.SelectSingleNode("/Settings/Geometry/Location")) != null) {
                int[] values = ReadInts(node.InnerText);
                m_geometry.Location = new Point(values[0], values[1]);
            }
            if ((node = document.SelectSingleNode("/Settings/Geometry/Size")) != null) {
                int[] values = ReadInts(node.InnerText);
                m_geometry.Size = new Size(values[0], values[1]);
            }
            if ((node = document.SelectSingleNode("/Settings/Geometry/WindowState")) != null)
                m_geometry.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), node.InnerText);
            if ((node = document.SelectSingleNode("/Settings/Classification/CurrentGenerator")) != null)
                m_classification.CurrentGenerator = node.InnerText;
            if ((node = document.SelectSingleNode("/Settings/Measurements/RemoveOSAttributes")) != null)
                m_measurements.RemoveOSAttributes = XmlConvert.ToBoolean(node.InnerText);
        }

        private static int[] ReadInts(string text) {
            string[] parts = text.Split(',');
            return new int[] { int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture) };
        }
    }

    /// <summary>
    /// The main window's bounds in its normal state, and its state.
    /// </summary>
    internal class Geometry {
        internal Point Location = new Point(0, 0);
        internal Size Size = new Size(800, 600);
        internal FormWindowState WindowState = FormWindowState.Normal;
    }

    internal class Classification {
        /// <summary>
        /// The name of the classifier generator last chosen in the classifier dialog.
        /// </summary>
        internal string CurrentGenerator;
    }

    internal class Measurements {
        /// <summary>
        /// When true, the object sets' own attributes are removed before they are classified.
        /// </summary>
        internal bool RemoveOSAttributes;
    }
}
