/*
 * Holds the developer options of the application as one settings item that a property grid can
 * expand, and saves them to and loads them from a Developer XML element. Every property setter
 * hands PropertyChangeEventsHelper.Assign the property name, a member name as a string, the new
 * value and the two delegate lists that are created lazily. RecentlyUsedFunctionsMaximumSize is
 * the one property without a field of its own: it reads FunctionView and names a private setter
 * method instead. WriteXml writes every property in a fixed order. ReadXml reads that same order,
 * gating older elements on the file version and newer ones on the next element's name, so a file
 * without the trailing elements still loads and keeps the field defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Globalization;

using Jaltevio.System;
using Jaltevio.System.Functions;
using Jaltevio.System.Serialization.Xml;

using Jaltevio.Geometry.TwoD;


namespace Aphelion4.Settings
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid show this object's properties as an
    /// expandable node, and ToString below returns an empty string so the node's own text stays
    /// blank.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Developer : SettingsCollectionItem, IPropertyChangeEvents, ISettingsCollectionItem, ISerializable
    {
        public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            // The list is created on the first subscription only, so an object with no subscribers
            // passes null for it into every Assign call.
            add
            {
                if (m_propertyChanging is null)
                    m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                // Removing a handler before any was added finds a null list and does nothing.
                if (!(m_propertyChanging is null))
                    m_propertyChanging.Remove(value);
            }
        }
        /// <summary>
        /// Same lazy pattern as PropertyChanging, with a separate list of its own.
        /// </summary>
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

        [System.ComponentModel.Description("Flag indicating whether an image should be automatically displayed when selected in the Functions Panel")]
        public bool TrackSelectedImage
        {
            get
            {
                return m_trackSelectedImage;
            }
            set
            {
                // The backing field is named by a string literal, so it must stay in step with the
                // field declaration below, and the compiler does not check it.
                PropertyChangeEventsHelper.Assign(this, string.Copy("TrackSelectedImage"), "m_trackSelectedImage", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("Flag indicating whether 3.2 style groups should be added to the Process menu")]
        public bool ShowCompatibilityGroups
        {
            get
            {
                return m_showCompatibilityGroups;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("ShowCompatibilityGroups"), "m_showCompatibilityGroups", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("Maximum number of functions which can be stored in the recently used functions list")]
        public int RecentlyUsedFunctionsMaximumSize
        {
            get
            {
                // The value lives in FunctionView and not in this object, so reads reflect changes
                // made there and this class holds no default for it.
                return FunctionView.RecentlyUsedMethodsMaximumSize;
            }
            set
            {
                // This is the only setter here that names a method, the private
                // SetRecentlyUsedFunctionsMaximumSize, rather than a field, because there is no
                // backing field to assign.
                PropertyChangeEventsHelper.Assign(this, string.Copy("RecentlyUsedFunctionsMaximumSize"), "SetRecentlyUsedFunctionsMaximumSize", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("Flag indicating whether functions invoked from the Functions Panel should be automatically recorded in the BasicScript Command window")]
        public bool ShowBasicScriptImmediateWindow
        {
            get
            {
                return m_showBasicScriptImmediateWindow;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("ShowBasicScriptImmediateWindow"), "m_showBasicScriptImmediateWindow", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("The number of BasicScript scripting windows to create at startup (Aphelion restart is required when changed)")]
        public int BasicScriptWindowCount
        {
            get
            {
                return m_basicScriptWindowCount;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("BasicScriptWindowCount"), "m_basicScriptWindowCount", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("Flag defining whether to display or not the C# immediate window")]
        public bool ShowCSharpImmediateWindow
        {
            get
            {
                return m_showCSharpImmediateWindow;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("ShowCSharpImmediateWindow"), "m_showCSharpImmediateWindow", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("Flag defining whether to display or not the Python immediate window")]
        public bool ShowPythonImmediateWindow
        {
            get
            {
                return m_showPythonImmediateWindow;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("ShowPythonImmediateWindow"), "m_showPythonImmediateWindow", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("Flag defining whether to use IronPython instead of CPython")]
        public bool UseIronPython
        {
            get
            {
                return m_useIronPython;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("UseIronPython"), "m_useIronPython", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("The version of Python to use. If left empty, the latest installed version is used.")]
        public string PythonVersion
        {
            get
            {
                return m_pythonVersion;
            }
            set
            {
                // The backing field starts as null until it is set or read from a file.
                PropertyChangeEventsHelper.Assign(this, string.Copy("PythonVersion"), "m_pythonVersion", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("The full path of the python*.dll DLL. Fill only if python automatic discovery fails.")]
        public string PythonDLLPath
        {
            get
            {
                return m_pythonDLLPath;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("PythonDLLPath"), "m_pythonDLLPath", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("Flag defining whether to redirect or not the console output stream to the Output view")]
        public bool RedirectConsoleOutput
        {
            get
            {
                return m_redirectConsoleOutput;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("RedirectConsoleOutput"), "m_redirectConsoleOutput", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("Flag defining whether to redirect or not the console error stream  to the Output view")]
        public bool RedirectConsoleError
        {
            get
            {
                return m_redirectConsoleError;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("RedirectConsoleError"), "m_redirectConsoleError", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("Flag defining if input images are automatically selected in the Functions Panel")]
        [TypeConverter(typeof(LocalizedEnumConverter))]
        public InputImageSelectionModeEnum InputImageSelectionMode
        {
            get
            {
                return m_inputImageSelectionMode;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("InputImageSelectionMode"), "m_inputImageSelectionMode", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("Flag defining whether an output image of a function should be automatically displayed after the function has been applied from the Functions Panel")]
        public bool TrackOutputImage
        {
            get
            {
                return m_trackOutputImage;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("TrackOutputImage"), "m_trackOutputImage", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("Flag defining whether to use the GPU for functions supporting GPU (for example Jaltevio.DeepLearning functions)")]
        public bool UseGPU
        {
            get
            {
                return m_useGPU;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("UseGPU"), "m_useGPU", value, m_propertyChanging, m_propertyChanged);
            }
        }
        [System.ComponentModel.Description("Flag defining whether to draw the newly created ObjectSet on its image of origin")]
        public bool DisplayOutputObjectSet
        {
            get
            {
                return m_displayOutputObjectSet;
            }
            set
            {
                PropertyChangeEventsHelper.Assign(this, string.Copy("DisplayOutputObjectSet"), "m_displayOutputObjectSet", value, m_propertyChanging, m_propertyChanged);
            }
        }

        /// <summary>
        /// Booleans and integers are written with the invariant culture, so the file parses the
        /// same on any locale, and bool.ToString gives True or False, which bool.Parse accepts
        /// back.
        /// </summary>
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("Developer");
            w.WriteElementString("TrackSelectedImage", TrackSelectedImage.ToString(CultureInfo.InvariantCulture));
            w.WriteElementString("ShowCompatibilityGroups", ShowCompatibilityGroups.ToString(CultureInfo.InvariantCulture));
            w.WriteElementString("RecentlyUsedFunctionsMaximumSize", RecentlyUsedFunctionsMaximumSize.ToString(CultureInfo.InvariantCulture));
            // ShowBasicScriptImmediateWindow is stored under the element name
            // BasicScriptHistoryRecordingEnabled, and ReadXml accepts that name or
            // ShowBasicScriptImmediateWindow.
            w.WriteElementString("BasicScriptHistoryRecordingEnabled", ShowBasicScriptImmediateWindow.ToString(CultureInfo.InvariantCulture));
            // The enum is written by member name, which is the form Enum.Parse expects when the
            // file is read.
            w.WriteElementString("InputImageSelectionMode", InputImageSelectionMode.ToString());
            w.WriteElementString("TrackOutputImage", TrackOutputImage.ToString(CultureInfo.InvariantCulture));

            // ReadXml reads each element from here on only if the reader is positioned on it, so
            // the order of these writes must match the order of the name checks there.
            w.WriteElementString("BasicScriptWindowCount", BasicScriptWindowCount.ToString(CultureInfo.InvariantCulture));
            w.WriteElementString("ShowCSharpImmediateWindow", ShowCSharpImmediateWindow.ToString(CultureInfo.InvariantCulture));
            w.WriteElementString("ShowPythonImmediateWindow", ShowPythonImmediateWindow.ToString(CultureInfo.InvariantCulture));
            w.WriteElementString("UseIronPython", UseIronPython.ToString(CultureInfo.InvariantCulture));
            // A null PythonVersion or PythonDLLPath is written as an empty element and reads back
            // as an empty string, not null.
            w.WriteElementString("PythonVersion", PythonVersion);
            w.WriteElementString("PythonDLLPath", PythonDLLPath);
            w.WriteElementString("RedirectConsoleOutput", RedirectConsoleOutput.ToString(CultureInfo.InvariantCulture));
            w.WriteElementString("RedirectConsoleError", RedirectConsoleError.ToString(CultureInfo.InvariantCulture));
            w.WriteElementString("UseGPU", UseGPU.ToString(CultureInfo.InvariantCulture));
            w.WriteElementString("DisplayOutputObjectSet", DisplayOutputObjectSet.ToString(CultureInfo.InvariantCulture));
            w.WriteFullEndElement();
        }
        /// <summary>
        /// Reads elements strictly in the order WriteXml writes them, because each
        /// ReadElementString call consumes the current element and throws if its name differs from
        /// the one asked for.
        /// </summary>
        public void ReadXml(XmlReader r)
        {
            // The cast requires the XmlTextReader type that carries the settings file's Version,
            // and any other reader makes it throw InvalidCastException.
            Version v = ((XmlTextReader)r).Version;
            r.ReadStartElement("Developer");
            // These two elements are read without any check, so every Developer element must begin
            // with them.
            TrackSelectedImage = bool.Parse(r.ReadElementString("TrackSelectedImage"));
            ShowCompatibilityGroups = bool.Parse(r.ReadElementString("ShowCompatibilityGroups"));
            // Files whose version is below Helper.m_version4_1_0 lack this block, so
            // RecentlyUsedFunctionsMaximumSize and the script-window flag keep their current
            // values.
            if (v >= Helper.m_version4_1_0)
            {
                RecentlyUsedFunctionsMaximumSize = int.Parse(r.ReadElementString("RecentlyUsedFunctionsMaximumSize"), CultureInfo.InvariantCulture);
                // The two names are checked one after the other, so a file holding both would set
                // the flag twice, and the later element wins.
                if (r.Name == "BasicScriptHistoryRecordingEnabled")
                    ShowBasicScriptImmediateWindow = bool.Parse(r.ReadElementString("BasicScriptHistoryRecordingEnabled"));
                if (r.Name == "ShowBasicScriptImmediateWindow")
                    ShowBasicScriptImmediateWindow = bool.Parse(r.ReadElementString("ShowBasicScriptImmediateWindow"));
            }
            if (v >= Helper.m_version4_2_0)
            {
                // From Helper.m_version4_2_0 on, both elements are required: a missing one makes
                // ReadElementString throw, and an unknown enum name makes Enum.Parse throw.
                InputImageSelectionMode = (InputImageSelectionModeEnum)Enum.Parse(typeof(InputImageSelectionModeEnum), r.ReadElementString("InputImageSelectionMode"));
                TrackOutputImage = bool.Parse(r.ReadElementString("TrackOutputImage"));
            }
            // Each remaining element is optional and is read only if it is next. A file that stops
            // early leaves the remaining fields at their defaults, but an element out of order
            // stays unread and ReadEndElement then throws.
            if (r.Name == "BasicScriptWindowCount")
                BasicScriptWindowCount = int.Parse(r.ReadElementString("BasicScriptWindowCount"), CultureInfo.InvariantCulture);

            if (r.Name == "ShowCSharpImmediateWindow")
                ShowCSharpImmediateWindow = bool.Parse(r.ReadElementString("ShowCSharpImmediateWindow"));
            if (r.Name == "ShowPythonImmediateWindow")
                ShowPythonImmediateWindow = bool.Parse(r.ReadElementString("ShowPythonImmediateWindow"));
            if (r.Name == "UseIronPython")
                UseIronPython = bool.Parse(r.ReadElementString("UseIronPython"));
            if (r.Name == "PythonVersion")
                PythonVersion = r.ReadElementString("PythonVersion");
            if (r.Name == "PythonDLLPath")
                PythonDLLPath = r.ReadElementString("PythonDLLPath");
            if (r.Name == "RedirectConsoleOutput")
                RedirectConsoleOutput = bool.Parse(r.ReadElementString("RedirectConsoleOutput"));
            if (r.Name == "RedirectConsoleError")
                RedirectConsoleError = bool.Parse(r.ReadElementString("RedirectConsoleError"));
            if (r.Name == "UseGPU")
                UseGPU = bool.Parse(r.ReadElementString("UseGPU"));
            if (r.Name == "DisplayOutputObjectSet")
                DisplayOutputObjectSet = bool.Parse(r.ReadElementString("DisplayOutputObjectSet"));

            // Consumes the closing Developer tag, leaving the reader on whatever follows for the
            // next settings item.
            r.ReadEndElement();
        }
        public void Apply(int step)
        {
        }

        /// <summary>
        /// These initial values are what any property keeps when its element is absent from the
        /// file.
        /// </summary>
        bool m_trackSelectedImage = true;
        bool m_showCompatibilityGroups = false;
        bool m_showBasicScriptImmediateWindow = true;
        int m_basicScriptWindowCount = 1;
        bool m_showCSharpImmediateWindow = true;
        bool m_showPythonImmediateWindow = true;
        bool m_useIronPython = false;
        string m_pythonVersion;
        string m_pythonDLLPath;
        bool m_redirectConsoleOutput = true;
        bool m_redirectConsoleError = true;
        /// <summary>
        /// Default selection mode used until a file at Helper.m_version4_2_0 or later supplies one.
        /// </summary>
        InputImageSelectionModeEnum m_inputImageSelectionMode = InputImageSelectionModeEnum.iismCurrentImageIfNotSet;
        bool m_trackOutputImage = true;
        bool m_useGPU = false;
        bool m_displayOutputObjectSet = true;
        /// <summary>
        /// Both lists stay null until the first handler subscribes, and are then filled by the
        /// event accessors above.
        /// </summary>
        WeakMulticastDelegate m_propertyChanging;
        WeakMulticastDelegate m_propertyChanged;

        public Developer() : base(true, new LIString("Description.Define the behavior of the Developer task"), new LIString("Category.Behavior"))
        {
        }
        public override string ToString()
        {
            return "";
        }

        /// <summary>
        /// Target named by the RecentlyUsedFunctionsMaximumSize setter. It stores the size in
        /// FunctionView, so the change lands in that shared value rather than in this object.
        /// </summary>
        void SetRecentlyUsedFunctionsMaximumSize(int value)
        {
            FunctionView.RecentlyUsedMethodsMaximumSize = value;
        }
    }
}
