/*
 * Holds the classifier builder's process-wide static state: the main form, the current project,
 * catalogues of shape and image measurements, display options and user settings. The static
 * constructor runs once before first use. It fills an exclusion dictionary, passes each registered
 * 2D and N-D shape measurement to Add, and points the help provider at the user guide if the file
 * exists. Setting Project raises weak change events and then updates the main form, so MainForm
 * must already be assigned. Settings are stored as UTF-16 XML in a per-version folder under
 * roaming application data.
 */
namespace Jaltevio.ClassifierBuilder {
    internal partial class Application {

        /// <summary>
        /// Read through MainForm. The Project setter dereferences it, so it must be set before any
        /// project is assigned.
        /// </summary>
        internal static MainForm m_mainForm;
        /// <summary>
        /// Measurement identifiers mapped to true, filled in the static constructor; Dictionary.Add
        /// throws on a repeated key, so each identifier may appear only once.
        /// </summary>
        private static global::System.Collections.Generic.Dictionary<string, bool> m_excludedMeasurements =
            new global::System.Collections.Generic.Dictionary<string, bool>();
        private static Jaltevio.Measurements.IMeasurementCollection m_availableShapeMeasurements;
        private static Jaltevio.Measurements.IMeasurementCollection m_availableImageMeasurements;
        private static Jaltevio.System.IExtendedPropertyCollection m_imageProperties;
        private static Project m_project = null;
        private static Jaltevio.System.LIString m_imagePropertyName = new Jaltevio.System.LIString("Property.Measurer.Image");
        private static global::System.Windows.Forms.HelpProvider m_helpProvider = new global::System.Windows.Forms.HelpProvider();
        internal static int m_roiMargin = 0;
        internal static double m_minimumScore = 0.0;
        internal static bool m_hidePositionalAttributes = true;
        private static Jaltevio.ClassifierBuilder.Settings.Settings m_settings = new Jaltevio.ClassifierBuilder.Settings.Settings();
        /// <summary>
        /// Both delegates stay null until the first handler subscribes, and they are passed as null
        /// to the change helper until then.
        /// </summary>
        private static Jaltevio.System.WeakMulticastDelegate m_propertyChanging;
        private static Jaltevio.System.WeakMulticastDelegate m_propertyChanged;

        #region Events
        /// <summary>
        /// Creates the weak delegate list on the first subscription; removing a handler before any
        /// subscription is silently ignored.
        /// </summary>
        public static event Jaltevio.System.PropertyChangingEventHandler PropertyChanging {
            add {
                if (m_propertyChanging == null) m_propertyChanging = new Jaltevio.System.WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove {
                if (m_propertyChanging != null) m_propertyChanging.Remove(value);
            }
        }

        public static event Jaltevio.System.PropertyChangedEventHandler PropertyChanged {
            add {
                if (m_propertyChanged == null) m_propertyChanged = new Jaltevio.System.WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove {
                if (m_propertyChanged != null) m_propertyChanged.Remove(value);
            }
        }
        #endregion

        #region Properties
        internal static string Name {
            get {
                return "Classifier Builder";
            }
        }

        internal static MainForm MainForm {
            get {
                return m_mainForm;
            }
        }

        internal static Project Project {
            get {
                return m_project;
            }
            set {
                // The backing field is named as a string, so renaming m_project requires changing
                // this literal too.
                Jaltevio.System.PropertyChangeEventsHelper.Assign(typeof(Application), "Project", "m_project", value, m_propertyChanging, m_propertyChanged);

                // Tests the field after assignment. Clearing the project disables the close and
                // save items. A new project enables only Close, selects the not-classified node
                // and focuses the tree; the save items are left as they were.
                if (m_project == null) {
                    MainForm.UpdateText();
                    MainForm.m_closeProjectToolStripMenuItem.Enabled = false;
                    MainForm.m_saveClassifiedObjectsToolStripMenuItem.Enabled = false;
                    MainForm.m_saveClassifiedObjectsAsToolStripMenuItem.Enabled = false;
                    MainForm.m_saveACopyOfTrainingObjectsAsToolStripMenuItem.Enabled = false;
                } else {
                    MainForm.UpdateText();
                    MainForm.m_closeProjectToolStripMenuItem.Enabled = true;
                    MainForm.ClassTreeView.SelectedNode = MainForm.ClassTreeView.m_treeNodeNotClassified1;
                    MainForm.ClassTreeView.Focus();
                }
            }
        }

        internal static Jaltevio.Measurements.IMeasurementCollection AvailableShapeMeasurements {
            get {
                return m_availableShapeMeasurements;
            }
        }

        internal static Jaltevio.Measurements.IMeasurementCollection AvailableImageMeasurements {
            get {
                return m_availableImageMeasurements;
            }
        }

        internal static Jaltevio.System.IExtendedPropertyCollection ImageProperties {
            get {
                return m_imageProperties;
            }
        }

        /// <summary>
        /// Looked up through a localization key on each call, so the text follows the current
        /// language.
        /// </summary>
        internal static string NotClassified {
            get {
                return Library.LocalizedString("CB.Not classified");
            }
        }

        internal static string HelpFileName {
            get {
                // Goes three folders up from the executable's folder and into Help. For example,
                // an executable in C:\App\bin\x86\Release resolves to
                // C:\App\Help\ClassifierBuilder_UserGuide.chm. Mixed slash separators are accepted
                // by Windows paths.
                return string.Format("{0}/../../../Help/{1}", global::System.IO.Path.GetDirectoryName(global::System.Windows.Forms.Application.ExecutablePath), "ClassifierBuilder_UserGuide.chm");
            }
        }

        internal static global::System.Windows.Forms.HelpProvider HelpProvider {
            get {
                return m_helpProvider;
            }
        }

        internal static Jaltevio.ClassifierBuilder.Settings.Settings Settings {
            get { return m_settings; }
        }
        #endregion

        #region Settings
        /// <summary>
        /// Both overloads without arguments act on the single shared settings instance.
        /// </summary>
        internal static void ReadSettings() {
            ReadSettings(m_settings);
        }

        internal static void WriteSettings() {
            WriteSettings(m_settings);
        }

        internal static string SettingsFileName {
            get {
                string softwareVersion = AssemblyVersion.ToString(3);
                return global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.ApplicationData) + "\\" + AssemblyCompany + "\\" + AssemblyProduct + "\\" + softwareVersion + "\\user.config";
            }
        }

        /// <summary>
        /// Backs up the current file to ".bak" and writes UTF-16 XML. If a
        /// Jaltevio.System.Exception is thrown, it restores the previous content and rethrows.
        /// </summary>
        internal static void WriteSettings(Jaltevio.ClassifierBuilder.Settings.Settings settings) {
            // Order matters: back up, ensure the directory exists, write, and restore if writing
            // fails.
            string fileName = SettingsFileName;

            string previousFileContent = null;
            // The old text is kept in memory and copied to ".bak", because the XmlTextWriter below
            // truncates the file as soon as it is created.
            if (global::System.IO.File.Exists(fileName)) {
                previousFileContent = global::System.IO.File.ReadAllText(fileName);
                global::System.IO.File.WriteAllText(fileName + ".bak", previousFileContent, new global::System.Text.UnicodeEncoding());
            }

            string directoryName = global::System.IO.Path.GetDirectoryName(fileName);
            // Needed on the first save for each version, because the versioned folder does not
            // exist yet.
            if (!global::System.IO.Directory.Exists(directoryName)) {
                global::System.IO.Directory.CreateDirectory(directoryName);
            }

            global::System.Xml.XmlTextWriter xmlTextWriter = new global::System.Xml.XmlTextWriter(fileName, new global::System.Text.UnicodeEncoding());
            xmlTextWriter.Formatting = global::System.Xml.Formatting.Indented;

            // Only the library's own Exception type is captured; any other exception propagates
            // after the finally block, without the restore.
            Jaltevio.System.Exception writingException = null;
            try {
                xmlTextWriter.WriteStartDocument();
                settings.WriteXml(xmlTextWriter);
            } catch (Jaltevio.System.Exception exception) {
                writingException = exception;
            } finally {
                // The writer is closed before the restore so its file handle is released;
                // WriteAllText then overwrites the partial output.
                xmlTextWriter.Close();

                // The restore happens only when a file existed before; on a first save, a failed
                // write leaves the partial file in place.
                if (writingException != null && previousFileContent != null) {
                    global::System.IO.File.WriteAllText(fileName, previousFileContent, new global::System.Text.UnicodeEncoding());
                }
            }

            if (writingException != null) {
                throw writingException;
            }
        }

        /// <summary>
        /// If the file is absent, the settings object is left untouched, so its existing values act
        /// as defaults.
        /// </summary>
        internal static void ReadSettings(Jaltevio.ClassifierBuilder.Settings.Settings settings) {
            string fileName = SettingsFileName;

            if (global::System.IO.File.Exists(fileName)) {
                using (global::System.Xml.XmlTextReader xmlTextReader = new global::System.Xml.XmlTextReader(fileName)) {
                    // With DTDs prohibited, a file containing one makes the reader throw an
                    // XmlException.
                    xmlTextReader.DtdProcessing = global::System.Xml.DtdProcessing.Prohibit;
                    xmlTextReader.WhitespaceHandling = global::System.Xml.WhitespaceHandling.None;
                    // Skips the XML declaration so ReadXml starts on the root element.
                    xmlTextReader.MoveToContent();
                    settings.ReadXml(xmlTextReader);
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Runs once, before the first access to any static member of Application.
        /// </summary>
        static Application() {
            m_excludedMeasurements.Add("Measurement.Shape.TwoD.HolesArea", true);
            m_excludedMeasurements.Add("Measurement.Shape.ds.Projection.Count", true);
            m_excludedMeasurements.Add("Measurement.Shape.ds.Projection.Mean", true);
            m_excludedMeasurements.Add("Measurement.Shape.ds.Projection.Width", true);
            m_excludedMeasurements.Add("Measurement.Shape.ds.GridSampling.Mean", true);

            m_excludedMeasurements.Add("Measurement.Shape.TwoD.ds.MBR.Polygon", true);
            m_excludedMeasurements.Add("Measurement.Shape.ds.Feret.Diameters", true);

            m_availableShapeMeasurements = new Jaltevio.Measurements.MeasurementCollection();
            m_availableImageMeasurements = new Jaltevio.Measurements.MeasurementCollection();
            m_imageProperties = new Jaltevio.System.ExtendedPropertyCollection();

            // The global registry is indexed by shape interface type; 2D measurements are added
            // before the N-D ones.
            foreach (Jaltevio.Measurements.IMeasurement measurement in Jaltevio.Measurements.Globals.Measurements[typeof(Jaltevio.Geometry.TwoD.IShape)]) {
                Add(measurement);
            }

            foreach (Jaltevio.Measurements.IMeasurement measurement in Jaltevio.Measurements.Globals.Measurements[typeof(Jaltevio.Geometry.IShapeND)]) {
                Add(measurement);
            }

            // If the help file is missing, HelpNamespace stays unset and the provider has no file
            // to open.
            if (global::System.IO.File.Exists(HelpFileName)) {
                m_helpProvider.HelpNamespace = HelpFileName;
            }
        }
        #endregion

        #region Product information
        /// <summary>
        /// Uses the entry assembly, unlike AboutBox, which reads the executing assembly.
        /// </summary>
        private static string AssemblyProduct {
            get {
                object[] attributes = global::System.Reflection.Assembly.GetEntryAssembly().GetCustomAttributes(typeof(global::System.Reflection.AssemblyProductAttribute), false);
                if (attributes.Length == 0) return "";
                return ((global::System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        private static string AssemblyCompany {
            get {
                object[] attributes = global::System.Reflection.Assembly.GetEntryAssembly().GetCustomAttributes(typeof(global::System.Reflection.AssemblyCompanyAttribute), false);
                if (attributes.Length == 0) return "";
                return ((global::System.Reflection.AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }

        internal static global::System.Version AssemblyVersion {
            get {
                global::System.Version version = global::System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
                return new global::System.Version(version.Major, version.Minor, version.Build);
            }
        }
        #endregion
    }
}
