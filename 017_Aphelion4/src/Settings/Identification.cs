/*
 * Holds the identification settings: user, company and product names, the UI culture, a
 * forced-translation flag and administrator-mode options. Property setters and ReadXml both go
 * through a private Assign that can skip the change, and otherwise applies it only when
 * Administration.AdministrationTool.CheckLogged allows it for that property. ReadXml decides which
 * values to skip from flags on the XmlTextReader. Apply pushes the culture and translation flag
 * into the running thread and library once per process, using a static flag shared by all
 * instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;
using System.Xml.Serialization;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Xml;
using PropertyChangingEventHandler = Jaltevio.System.PropertyChangingEventHandler;
using PropertyChangedEventHandler = Jaltevio.System.PropertyChangedEventHandler;
using Exception = System.Exception;

namespace Aphelion4.Settings
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Identification : SettingsCollectionItem, IPropertyChangeEvents, ISettingsCollectionItem, ISerializable
    {
        #region Enumerations definitions

        /// <summary>
        /// Only two cultures are mapped; GetCulture and GetCultureString translate between this
        /// enum and "fr-FR" or "en-US".
        /// </summary>
        public enum CultureEnum
        {
            English,
            French
        }
        #endregion

        #region Fields
        private string m_companyName;

        private string m_productName;
        private CultureEnum m_culture;
        private bool m_forceEnglishTranslation;
        /// <summary>
        /// Static, so after any instance has applied its settings, Apply on every other instance
        /// returns at once.
        /// </summary>
        private static bool m_applied;

        private WeakMulticastDelegate m_propertyChanging;
        private WeakMulticastDelegate m_propertyChanged;
        #endregion


        /// <summary>
        /// These start null; only UserName and IdentificationCode have setters, and LicenseCode
        /// reads its value elsewhere rather than from m_licenceCode.
        /// </summary>
        private string m_identificationCode = null;
        private string m_licenceCode = null;
        private string m_userName = null;

        /// <summary>
        /// Starts as an empty password with automatic administrator mode off.
        /// </summary>
        private string m_administratorPassword = "";
        private bool m_autoEnterAdministratorMode = false;

        /// <summary>
        /// Event used when one property is going to change value
        /// </summary>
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
        /// <summary>
        /// Event used when one property has changed value
        /// </summary>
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

        public Identification() :
            base(true, new LIString("Description.Identification Information"), new LIString("Category.General"))
        {
            m_companyName = "Example Imaging";
            m_productName = "Aphelion Dev";
            // Maps the UI culture tag at construction: "fr-FR" gives French, while any other tag,
            // including "fr-CA", gives English.
            m_culture = GetCulture(Thread.CurrentThread.CurrentUICulture.IetfLanguageTag);
            m_forceEnglishTranslation = false;
        }

        /// <summary>
        /// The central setter: when ignore is true, or CheckLogged rejects the property name, the
        /// value is dropped without raising any event. Otherwise the helper assigns the field named
        /// by memberName and raises the change events.
        /// </summary>
        private void Assign<T>(string propertyName, string memberName, T value, bool ignore)
        {
            if (ignore)
                return;
            if (!Administration.AdministrationTool.CheckLogged(propertyName))
                return;
            PropertyChangeEventsHelper.Assign(this, propertyName, memberName, value, m_propertyChanging, m_propertyChanged);
        }
        /// <summary>
        /// Convenience overload used by the public setters, which never skip.
        /// </summary>
        private void Assign<T>(string propertyName, string memberName, T value)
        {
            Assign<T>(propertyName, memberName, value, false);
        }

        /// <summary>
        /// Exact string match only; a null tag, as when the Culture attribute is missing, falls to
        /// the default and gives English.
        /// </summary>
        private CultureEnum GetCulture(string culture)
        {
            switch(culture)
            {
                case "fr-FR":
                    return CultureEnum.French;
                default:
                    return CultureEnum.English;
            }
        }

        /// <summary>
        /// Inverse of GetCulture, so saving French writes "fr-FR" and saving English writes
        /// "en-US".
        /// </summary>
        private string GetCultureString(CultureEnum culture)
        {
            switch(culture)
            {
                case CultureEnum.French:
                    return "fr-FR";
                default:
                    return "en-US";
            }
        }

        #region Properties
        [ReadOnly(true)]
        [Description("Code identifying your machine")]
        [Browsable(false)]
        public string IdentificationCode
        {
            get { return m_identificationCode; }
            set { Assign("IdentificationCode", "m_identificationCode", value); }
        }

        [Description("The serial number entered during installation")]
        [Browsable(false)]
        public string LicenseCode
        { 
            // Read from the library each time and never written by WriteXml; ReadXml skips a
            // LicenseCode element if one is present.
            get { return Jaltevio.Library.License; }
        }

        [Description("The user name entered during installation")]
        public string UserName
        {
            get { return m_userName; }
            set { Assign("UserName", "m_userName", value); }
        }

        [Description("The company name entered during installation")]
        public string CompanyName
        {
            get { return m_companyName; }
            set { Assign("CompanyName", "m_companyName", value); }
        }

        [ReadOnly(true)]
        [Description("The product name")]
        public string ProductName
        {
            get { return m_productName; }
            set { Assign("ProductName", "m_productName", value); }
        }

        [ReadOnly(true)]
        [Description("The version of the application")]
        public string Version
        { 
            // Taken from the running assembly each time and written to XML, but ReadXml stores the
            // read value on the reader, not on this object.
            get { return Application.AssemblyVersion.ToString(); } 
        }

        [Description("The culture used when running the application")]
        [TypeConverter(typeof(LocalizedEnumConverter))]
        public CultureEnum Culture
        {
            get { return m_culture; }
            set { Assign("Culture", "m_culture", value); }
        }

        [Description("Flag indicating whether translation should be enforced even if the selected culture is English")]
        public bool ForceEnglishTranslation
        {
            get { return m_forceEnglishTranslation; }
            set { Assign("ForceEnglishTranslation", "m_forceEnglishTranslation", value); }
        }

        [Description("Password required to enter Administrator Mode")]
        public string AdministratorPassword
        {
            get { return m_administratorPassword; }
            set { Assign("AdministratorPassword", "m_administratorPassword", value); }
        }
        [Description("Flag indicating whether to enter Administrator Mode automatically at startup if the Administrator password is empty")]
        public bool AutoEnterAdministratorMode
        {
            get { return m_autoEnterAdministratorMode; }
            set { Assign("AutoEnterAdministratorMode", "m_autoEnterAdministratorMode", value); }
        }
        #endregion
        #region Sérialisation
        /// <summary>
        /// Writes the identification to a Xml node.
        /// </summary>
        /// <param name="w">Xml writer doing the writing.</param>
        public void WriteXml(XmlWriter w)
        {
            // The element order here is the order ReadXml consumes; the product name is stored
            // under "Name".
            w.WriteStartElement("Identification");
            w.WriteElementString("UserName", this.UserName);
            w.WriteElementString("CompanyName", this.CompanyName);
            w.WriteElementString("Name", this.ProductName);
            w.WriteElementString("Version", Version);
            w.WriteStartElement("Language");
            // Culture and the optional flag are attributes on Language, not child elements.
            w.WriteAttributeString("Culture", GetCultureString(m_culture));
            // The flag attribute is written only when true; on read, a missing attribute leaves
            // the current value alone.
            if (m_forceEnglishTranslation)
            {
                w.WriteAttributeString("ForceEnglishTranslation", true.ToString(CultureInfo.InvariantCulture));
            }
            w.WriteEndElement();
            // The stored password is written only for default settings; every other save writes an
            // empty string in its place.
            w.WriteElementString("AdministratorPassword", (((XmlTextWriter)w).IsDefaultSettings) ? m_administratorPassword :"");
            w.WriteElementString("AutoEnterAdministratorMode", m_autoEnterAdministratorMode.ToString(CultureInfo.InvariantCulture));
            w.WriteFullEndElement();
        }
        /// <summary>
        /// Reads one identification from a Xml node and returns the read identification.
        /// </summary>
        /// <param name="r">Xml reader doing the reading.</param>
        /// <returns>The read identification settings.</returns>
        public void ReadXml(XmlReader r)
        {
            // Both flags come from the custom reader; the cast throws InvalidCastException for any
            // other XmlReader type.
            bool temporaryChanges = !((XmlTextReader)r).IsDefaultSettings;
            bool importing = ((XmlTextReader)r).IsImporting;
            r.ReadStartElement("Identification");
            // Optional legacy elements are read and discarded so the following reads line up.
            if (r.Name == "ID")
                r.ReadElementString("ID");
            if (r.Name == "LicenseCode")
                r.ReadElementString("LicenseCode");
            // Names are skipped during temporary changes or imports, while culture, password and
            // auto-mode below are skipped only for temporary changes. The next line parses Version
            // and stores it on the reader, and new Version throws on a malformed string.
            Assign("UserName", "m_userName", r.ReadElementString("UserName"), temporaryChanges | importing);
            Assign("CompanyName", "m_companyName", r.ReadElementString("CompanyName"), temporaryChanges | importing);
            Assign("ProductName", "m_productName", r.ReadElementString("Name"), temporaryChanges | importing);
            ((XmlTextReader)r).Version = new Version(r.ReadElementString("Version"));
            // The reader is positioned on Language here, so its attributes are read before
            // ReadStartElement moves past it.
            Assign("Culture", "m_culture", GetCulture(r.GetAttribute("Culture")), temporaryChanges);
            string bla = r.GetAttribute("ForceEnglishTranslation");
            if (!string.IsNullOrEmpty(bla))
            {
                Assign("ForceEnglishTranslation", "m_forceEnglishTranslation", System.Convert.ToBoolean(bla, CultureInfo.InvariantCulture), temporaryChanges);
            }
            // Language carries no content, so this steps over it to the password element.
            r.ReadStartElement("Language");
            Assign("AdministratorPassword", "m_administratorPassword", r.ReadElementString("AdministratorPassword"), temporaryChanges);
            // Convert.ToBoolean reads the "True"/"False" text written by WriteXml; other text
            // throws FormatException.
            Assign("AutoEnterAdministratorMode", "m_autoEnterAdministratorMode", System.Convert.ToBoolean(r.ReadElementString("AutoEnterAdministratorMode"), CultureInfo.InvariantCulture), temporaryChanges);
            r.ReadEndElement();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Sets both culture properties of the current thread from the chosen culture, then the
        /// library's translation flag. The step argument is not read.
        /// </summary>
        public void Apply(int step)
        {
            if (m_applied)
                return;
            // A failure to build or assign the culture is reported in a warning box, and Apply
            // carries on to set the translation flag and mark itself applied.
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(GetCultureString(m_culture));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GetCultureString(m_culture));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }            
            // Runs whether or not the culture change succeeded.
            Jaltevio.Library.Translator.ForceEnglishTranslation = ForceEnglishTranslation;
            m_applied = true;
        }
        #endregion

        public override string ToString()
        {
            return "";
        }
    }
}
