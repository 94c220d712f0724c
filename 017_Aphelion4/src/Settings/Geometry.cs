/*
 * Keeps the main window's location, size and window state as a settings item and writes them as
 * attributes of a State element. ReadXml fills the fields directly. The property setters ignore
 * values until Apply has run step 2, and only that step does any work. It sets defaults if nothing
 * was read, pushes state, size and location to the main form, and moves the location to the
 * primary screen's working area when no screen contains it.
 */
namespace Aphelion4.Settings
{
    using System;
    using System.Xml;
    using System.Windows.Forms;
    using System.Drawing;
    using Jaltevio.System;
    using Jaltevio.System.Serialization.Xml;
    using System.ComponentModel;

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Geometry : SettingsCollectionItem, ISettingsCollectionItem, ISerializable
    {
        /// <summary>
        /// Lets Initialize set defaults only once, so a later Apply does not overwrite values that
        /// ReadXml loaded.
        /// </summary>
        private bool m_initialized = false;
        /// <summary>
        /// Set at the end of Apply step 2; until then the Location, Size and WindowState setters
        /// discard what they are given.
        /// </summary>
        private bool m_applied = false;

        private Point m_location;
        private Size m_size = new System.Drawing.Size(1024, 768);
        private FormWindowState m_windowState;

        public Geometry() : base(true, new LIString("Description.Application windows geometry"), new LIString("Category.Appearance"))
        {
        } //call base constructor

        [Description("Position of the upper left corner of the application window")]
        public Point Location { get { return m_location; } set { if (m_applied) m_location = value; } }

        [Description("Size of the application window")]
        public Size Size { get { return m_size; } set { if (m_applied) m_size = value; } }

        [Description("State of the application window")]
        [Browsable(false)]
        public FormWindowState WindowState { get { return m_windowState; } set { if (m_applied) m_windowState = value; } }

        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("State");

            w.WriteAttributeString("Location", StringConversionHelper.ToString(m_location));
            w.WriteAttributeString("Size", StringConversionHelper.ToString(m_size));
            // Written as the enum name, for example "Maximized", which ReadXml parses back with
            // ToEnum.
            w.WriteAttributeString("WindowState", m_windowState.ToString());

            w.WriteFullEndElement();
        }

        public void ReadXml(XmlReader r)
        {
            // Defaults are set first, so a missing Location or Size attribute keeps (0,0) or
            // 1024x768.
            this.Initialize();

            if (r.GetAttribute("Location") != null) m_location = ConversionHelper.ToPoint(r.GetAttribute("Location"));
            if (r.GetAttribute("Size") != null) m_size = ConversionHelper.ToSize(r.GetAttribute("Size"));
            object windowStateObj = r.GetAttribute("WindowState") == null ? null : ConversionHelper.ToEnum(r.GetAttribute("WindowState"), typeof(FormWindowState), true);
            // Unlike Location and Size, a missing WindowState becomes Normal rather than the
            // Maximized default from Initialize.
            m_windowState = windowStateObj == null ? FormWindowState.Normal : (FormWindowState)windowStateObj;

            // The attributes must be read before this call, because it moves the reader past the
            // start tag; a full end tag is then consumed as well.
            bool isEmpty = r.IsEmptyElement;
            r.ReadStartElement();
            if (!isEmpty)
                r.ReadEndElement();
        }

        private void Initialize()
        {
            if (m_initialized) return;

            m_location = new Point(0, 0);
            m_size = new System.Drawing.Size(1024, 768);
            m_windowState = FormWindowState.Maximized;

            m_initialized = true;
        }

        public void Apply(int step)
        {
            // Only step 2 applies the geometry; step 4 does nothing and other steps are ignored.
            if (step == 2)
            {
                // Covers the case where ReadXml never ran, so the window still gets the defaults:
                // (0,0), 1024x768, maximized.
                this.Initialize();

                Aphelion4.Application.MainForm.WindowState = this.WindowState;
                Aphelion4.Application.MainForm.Size = this.Size;

                // Make sure location is visible, otherwise move it.
                bool visible = false;
                // Only the top-left point is tested. For example, (-2000, 100) with one screen at
                // (0,0,1920,1080) matches no screen, so it is replaced by the primary working
                // area's top-left corner.
                foreach (Screen screen in Screen.AllScreens)
                {
                    if (screen.Bounds.Contains(m_location))
                    {
                        visible = true;
                        break;
                    }
                }
                if (visible == false)
                {
                    m_location = new Point(
                        Screen.PrimaryScreen.WorkingArea.Left,
                        Screen.PrimaryScreen.WorkingArea.Top);                    
                }

                // The field itself is updated, so the corrected location is also what WriteXml
                // saves later.
                Aphelion4.Application.MainForm.Location = m_location;

                // From here on, the property setters store new values.
                m_applied = true;
            }
            else if (step == 4)
            {
            }
        }

        public override string ToString()
        {
            // An empty string means any display that uses ToString shows no summary for this item.
            return "";
        }
    }
}
