/*
 * Keeps the diagnostic settings, namely trace level, VTK log window, verbose exceptions and log
 * size, and persists them under a Diagnostics XML element. Until Apply runs step 1,
 * ShowVTKLogWindow and LogFileMaximumLineCount read and write their own fields. Apply pushes the
 * stored values to Program.m_logFile and the VTK globals and sets m_applied, after which those two
 * properties act directly on the live targets. Only TraceLevel goes through
 * PropertyChangeEventsHelper.Assign, while the other setters assign without the change-event
 * lists.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml;

using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Diagnostics : SettingsCollectionItem, IPropertyChangeEvents, ISettingsCollectionItem, ISerializable
    {
        public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging is null)
                    m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                if (!(m_propertyChanging is null))
                    m_propertyChanging.Remove(value);
            }
        }
        public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged is null)
                    m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (!(m_propertyChanged is null))
                    m_propertyChanged.Remove(value);
            }
        }

        [System.ComponentModel.Description("Level of tracing. From 0 to 3 (0 = highest priority information, 3 =  lowest priority information)")]
        public int TraceLevel
        {
            get
            {
                return m_traceLevel;
            }
            set
            {
                // After Apply this setter only updates m_traceLevel, because
                // Program.m_logFile.Level is copied from it only inside Apply.
                PropertyChangeEventsHelper.Assign(this, string.Copy("TraceLevel"), "m_traceLevel", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("Flag indicating whether to show or not VTK log window")]
        public bool ShowVTKLogWindow
        {
            get
            {
                // Before Apply the field is the source of truth; afterwards the VTK global is, and
                // the field is no longer read or written.
                return (m_applied ? Jaltevio.Images.ThreeD.VTK.Globals.ShowLogWindow : m_showVTKLogWindow);
            }
            set
            {
                if (m_applied)
                    Jaltevio.Images.ThreeD.VTK.Globals.ShowLogWindow = value;
                else
                    m_showVTKLogWindow = value;
            }
        }
        [System.ComponentModel.Description("Flag indicating whether to display complete stack information when displaying an exception message")]
        public bool VerboseExceptions
        {
            get
            {
                return m_verboseExceptions;
            }
            set
            {
                m_verboseExceptions = value;
            }
        }
        [System.ComponentModel.Description("Maximum number of lines to keep in the log file")]
        public int LogFileMaximumLineCount
        {
            get
            {
                // Switches from the stored field to the live log file once Apply has run, like
                // ShowVTKLogWindow.
                return m_applied ? Program.m_logFile.MaximumLineCount: m_logFileMaximumLineCount;
            }
            set
            {
                if (m_applied)
                    Program.m_logFile.MaximumLineCount = value;
                else
                    m_logFileMaximumLineCount = value;
            }
        }

        int m_traceLevel = 0;
        bool m_verboseExceptions = false;
        bool m_showVTKLogWindow = false;
        int m_logFileMaximumLineCount = 500;
        WeakMulticastDelegate m_propertyChanging;
        WeakMulticastDelegate m_propertyChanged;
        /// <summary>
        /// Set once by Apply step 1 and never cleared, so it decides permanently which side the two
        /// redirected properties use.
        /// </summary>
        bool m_applied = false;

        public Diagnostics() : base(true, new LIString("Description.Diagnostics related settings"), new LIString("Category.Misc"))
        {
        }
        public override string ToString()
        {
            return "";
        }
        /// <summary>
        /// Only step 1 acts, and other step values are ignored. Running step 1 again re-pushes the
        /// fields, which for the two redirected properties still hold their values from before
        /// Apply.
        /// </summary>
        public void Apply(int step)
        {
            if (step == 1)
            {
                Program.m_logFile.Level = m_traceLevel;
                Jaltevio.Images.ThreeD.VTK.Globals.ShowLogWindow = m_showVTKLogWindow;
                Program.m_logFile.MaximumLineCount = m_logFileMaximumLineCount;
                m_applied = true;
            }
        }

        public void ReadXml(XmlReader r)
        {
            // The cast requires the XmlTextReader type that exposes the file's Version, as in the
            // other settings items.
            Version ver = ((XmlTextReader)r).Version;
            r.ReadStartElement("Diagnostics");
            // TraceLevel is required and is parsed with the current culture, because no format
            // provider is passed.
            TraceLevel = int.Parse(r.ReadElementString("TraceLevel"));
            // Files older than the version gate lack this element, and a required element that is
            // missing makes ReadElementString throw.
            if (ver >= Helper.m_version4_0_9)
            {
                ShowVTKLogWindow = bool.Parse(r.ReadElementString("ShowVTKLogWindow"));
            }
            if (ver >= Helper.m_version4_2_0)
            {
                VerboseExceptions = bool.Parse(r.ReadElementString("VerboseExceptions"));
            }

            // Optional element: it is read only if it is next, otherwise the default of 500 stays.
            if (r.Name == "LogFileMaximumLineCount")
                LogFileMaximumLineCount = int.Parse(r.ReadElementString("LogFileMaximumLineCount"));

            r.ReadEndElement();
        }
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("Diagnostics");
            // The field is written directly, which matches the property getter because TraceLevel
            // is never redirected.
            w.WriteElementString("TraceLevel", m_traceLevel.ToString(CultureInfo.InvariantCulture));
            // Written through the properties, so after Apply these record the live VTK and log
            // file values rather than the fields.
            w.WriteElementString("ShowVTKLogWindow", ShowVTKLogWindow.ToString());
            w.WriteElementString("VerboseExceptions", VerboseExceptions.ToString());
            w.WriteElementString("LogFileMaximumLineCount", LogFileMaximumLineCount.ToString(CultureInfo.InvariantCulture));
            w.WriteFullEndElement();
        }
    }
}
