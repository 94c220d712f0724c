/*
 * Holds the diagnostic settings (trace level, VTK log window flag, exception verbosity and log
 * line limit) and round-trips them through XML. Until Apply(1) runs, the values live in fields.
 * Apply(1) pushes them to Program.m_logFile and the VTK globals and sets m_applied, after which
 * ShowVTKLogWindow and LogFileMaximumLineCount read and write those live targets directly. ReadXml
 * accepts older files by checking the file version or the next element's name before it reads each
 * optional entry.
 */
using System;
using System.Collections.Generic;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;
using System.Globalization;
using System.Xml;

namespace Aphelion4.Settings
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid expand this object into its individual
    /// settings.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class Diagnostics : SettingsCollectionItem, IPropertyChangeEvents
    {
        public Diagnostics()
            : base(true, new LIString("Description.Diagnostics related settings"), new LIString("Category.Misc"))
        {
        }


        /// <summary>
        /// Created on the first subscription; handlers are kept in a WeakMulticastDelegate rather
        /// than in a normal event field.
        /// </summary>
        WeakMulticastDelegate m_propertyChanging;
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null)
                    m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging != null)
                    m_propertyChanging.Remove(value);
            }
        }

        WeakMulticastDelegate m_propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                    m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged != null)
                    m_propertyChanged.Remove(value);
            }
        }


        #region General

        int m_traceLevel = 0;
        [System.ComponentModel.Description("Level of tracing. From 0 to 3 (0 = highest priority information, 3 =  lowest priority information)")]
        public int TraceLevel
        {
            get { return m_traceLevel; }
            // This class copies the trace level to the log file only in Apply. A later set goes
            // through PropertyChangeEventsHelper.Assign, which receives the backing field's name
            // and both handler lists.
            set { PropertyChangeEventsHelper.Assign(this, "TraceLevel", "m_traceLevel", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// Show VTK Log window
        /// </summary>
        bool m_showVTKLogWindow = false;
        [System.ComponentModel.Description("Flag indicating whether to show or not VTK log window")]
        public bool ShowVTKLogWindow
        {
            // Before Apply the local field is the source, and afterwards the VTK global is, so a
            // value written after Apply never reaches m_showVTKLogWindow.
            get { return m_applied == false ? m_showVTKLogWindow : Jaltevio.Images.ThreeD.VTK.Globals.ShowLogWindow; }
            set
            {
                if (m_applied)
                    Jaltevio.Images.ThreeD.VTK.Globals.ShowLogWindow = value;
                else
                    m_showVTKLogWindow = value;
            }
        }

        /// <summary>
        /// Verbose exceptions
        /// </summary>
        bool m_verboseExceptions = false;
        [System.ComponentModel.Description("Flag indicating whether to display complete stack information when displaying an exception message")]
        public bool VerboseExceptions
        {
            // Plain field access: it raises no change events, and Apply does not copy it anywhere.
            get { return m_verboseExceptions; }
            set { m_verboseExceptions = value; }
        }

        /// <summary>
        /// m_logFileMaximumLineCount
        /// </summary>
        int m_logFileMaximumLineCount = 500;
        [System.ComponentModel.Description("Maximum number of lines to keep in the log file")]
        public int LogFileMaximumLineCount
        {
            // Same switch as ShowVTKLogWindow: after Apply, reads and writes go to
            // Program.m_logFile.MaximumLineCount.
            get { return m_applied == false ? m_logFileMaximumLineCount : Program.m_logFile.MaximumLineCount; }
            set
            {
                if (m_applied)
                    Program.m_logFile.MaximumLineCount = value;
                else
                    m_logFileMaximumLineCount = value;
            }
        }

        #endregion


        #region IApply

        /// <summary>
        /// False until Apply(1). It decides whether ShowVTKLogWindow and LogFileMaximumLineCount
        /// use their fields or the live targets.
        /// </summary>
        bool m_applied = false;

        public void Apply(int step)
        {
            // Only step 1 does any work; every other step number is ignored.
            if (step == 1)
            {
                Program.m_logFile.Level = m_traceLevel;
                Jaltevio.Images.ThreeD.VTK.Globals.ShowLogWindow = m_showVTKLogWindow;
                Program.m_logFile.MaximumLineCount = m_logFileMaximumLineCount;
                // Set only after the copies, so the fields are read one last time before the two
                // properties switch to the live targets.
                m_applied = true;
            }
        }

        #endregion

        #region ISerializable
        //----------------------------------------------------------------------
        public override string ToString()
        {
            return "";
        }
        //----------------------------------------------------------------------
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("Diagnostics");
            w.WriteElementString("TraceLevel", m_traceLevel.ToString(CultureInfo.InvariantCulture));
            // Written through the properties, so after Apply the live values are saved.
            // bool.ToString gives True or False, which bool.Parse reads back.
            w.WriteElementString("ShowVTKLogWindow", ShowVTKLogWindow.ToString());
            w.WriteElementString("VerboseExceptions", VerboseExceptions.ToString());
            w.WriteElementString("LogFileMaximumLineCount", LogFileMaximumLineCount.ToString(CultureInfo.InvariantCulture));
            w.WriteFullEndElement();
        }

        public void ReadXml(XmlReader r)
        {
            // The reader has to be an XmlTextReader that exposes the file's Version, because the
            // optional elements below are chosen from it.
            System.Version version = (r as XmlTextReader).Version;
            r.ReadStartElement("Diagnostics");
            // The setters are used, so a read that happens after Apply writes the two switching
            // properties straight to their live targets.
            TraceLevel = int.Parse(r.ReadElementString("TraceLevel"));
            // Files older than Helper.m_version4_0_9 have no ShowVTKLogWindow element, and files
            // older than Helper.m_version4_2_0 have no VerboseExceptions element. In those cases
            // the false defaults stay.
            if (version >= Helper.m_version4_0_9)
                ShowVTKLogWindow = bool.Parse(r.ReadElementString("ShowVTKLogWindow"));
            if (version >= Helper.m_version4_2_0)
                VerboseExceptions = bool.Parse(r.ReadElementString("VerboseExceptions"));
            // This element is detected by its name rather than by version, so a file without it
            // keeps the default of 500.
            if (r.Name == "LogFileMaximumLineCount")
                LogFileMaximumLineCount = int.Parse(r.ReadElementString("LogFileMaximumLineCount"));
            r.ReadEndElement();
        }

        #endregion
    }
}
