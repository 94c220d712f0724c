/*
 * Keeps identification and language settings as change-notifying properties and saves or loads
 * them as an Identification XML element. Every setter goes through Assign, which drops the value
 * unless the skip flag is false and AdministrationTool.CheckLogged accepts the property. ReadXml
 * uses the same path, with a skip flag taken from the reader. Apply pushes the culture onto the
 * current thread and the translator, at most once.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;
using Aphelion4.Administration;

namespace Aphelion4.Settings
{
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class Identification : SettingsCollectionItem, IPropertyChangeEvents, ISerializable
  {
    public enum CultureEnum : int { English, French }

    string m_identificationCode;
    string m_licenceCode;
    string m_userName;
    string m_companyName;
    string m_productName;
    CultureEnum m_culture;
    bool m_forceEnglishTranslation;
    string m_administratorPassword = "";
    bool m_autoEnterAdministratorMode;

    /// <summary>
    /// Static, so after the first Apply on any instance, later calls on every instance return at
    /// once.
    /// </summary>
    static bool m_applied;
    WeakMulticastDelegate m_propertyChanging;
    WeakMulticastDelegate m_propertyChanged;

    public event PropertyChangingEventHandler PropertyChanging
    {
      add { if(m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate(); m_propertyChanging.Add(value); }
      remove { if(m_propertyChanging != null) m_propertyChanging.Remove(value); }
    }
    public event PropertyChangedEventHandler PropertyChanged
    {
      add { if(m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate(); m_propertyChanged.Add(value); }
      remove { if(m_propertyChanged != null) m_propertyChanged.Remove(value); }
    }

    [Browsable(false)]
    [Description("Code identifying your machine")]
    [ReadOnly(true)]
    public string IdentificationCode { get { return m_identificationCode; } set { Assign("IdentificationCode", "m_identificationCode", value); } }

    /// <summary>
    /// Comes from Library.License, not a field. WriteXml never writes it, and ReadXml discards any
    /// LicenseCode element.
    /// </summary>
    [Browsable(false)]
    [Description("The serial number entered during installation")]
    public string LicenseCode { get { return Library.License; } }

    [Description("The user name entered during installation")]
    public string UserName { get { return m_userName; } set { Assign("UserName", "m_userName", value); } }

    [Description("The company name entered during installation")]
    public string CompanyName { get { return m_companyName; } set { Assign("CompanyName", "m_companyName", value); } }

    [Description("The product name")]
    [ReadOnly(true)]
    public string ProductName { get { return m_productName; } set { Assign("ProductName", "m_productName", value); } }

    /// <summary>
    /// Always the running assembly's version. The Version element read by ReadXml goes to the
    /// reader and never changes this value.
    /// </summary>
    [Description("The version of the application")]
    [ReadOnly(true)]
    public string Version { get { return Application.AssemblyVersion.ToString(); } }

    [Description("The culture used when running the application")]
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public CultureEnum Culture { get { return m_culture; } set { Assign("Culture", "m_culture", value); } }

    [Description("Flag indicating whether translation should be enforced even if the selected culture is English")]
    public bool ForceEnglishTranslation { get { return m_forceEnglishTranslation; } set { Assign("ForceEnglishTranslation", "m_forceEnglishTranslation", value); } }

    [Description("Password required to enter Administrator Mode")]
    public string AdministratorPassword { get { return m_administratorPassword; } set { Assign("AdministratorPassword", "m_administratorPassword", value); } }

    [Description("Flag indicating whether to enter Administrator Mode automatically at startup if the Administrator password is empty")]
    public bool AutoEnterAdministratorMode { get { return m_autoEnterAdministratorMode; } set { Assign("AutoEnterAdministratorMode", "m_autoEnterAdministratorMode", value); } }

    /// <summary>
    /// When ignore is true, or CheckLogged rejects the property name, the value is dropped silently
    /// and no events fire.
    /// </summary>
    void Assign<T>(string propertyName, string memberName, T value, bool ignore)
    {
      if (ignore)
        return;

      if (!AdministrationTool.CheckLogged(propertyName))
        return;

      PropertyChangeEventsHelper.Assign(this, propertyName, memberName, value, m_propertyChanging, m_propertyChanged);
    }

    void Assign<T>(string propertyName, string memberName, T value)
    {
      Assign<T>(propertyName, memberName, value, false);
    }

    /// <summary>
    /// Only the exact tag fr-FR maps to French. Any other tag, such as fr-CA, or null falls back to
    /// English.
    /// </summary>
    CultureEnum GetCulture(string culture)
    {
      if (culture == "fr-FR")
        return CultureEnum.French;

      return CultureEnum.English;
    }

    string GetCultureString(CultureEnum culture)
    {
      if (culture == CultureEnum.French)
        return "fr-FR";

      return "en-US";
    }

    public Identification()
      : base(true, new LIString("Description.Identification Information"), new LIString("Category.General"))
    {
      // Defaults go straight to the fields, so construction neither calls CheckLogged nor raises
      // events.
      m_companyName = "Example Imaging";
      m_productName = "Aphelion Lab";
      m_culture = GetCulture(Thread.CurrentThread.CurrentUICulture.IetfLanguageTag);
      m_forceEnglishTranslation = false;
    }
    /// <summary>
    /// Children are written in the order ReadXml consumes them, so the two must change together.
    /// </summary>
    public void WriteXml(XmlWriter w)
    {
      w.WriteStartElement("Identification");

      w.WriteElementString("UserName", UserName);
      w.WriteElementString("CompanyName", CompanyName);
      w.WriteElementString("Name", ProductName);
      w.WriteElementString("Version", Version);

      w.WriteStartElement("Language");
      w.WriteAttributeString("Culture", GetCultureString(m_culture));
      // Written only when true. ReadXml leaves the current value alone if the attribute is absent.
      if(m_forceEnglishTranslation)
        w.WriteAttributeString("ForceEnglishTranslation", true.ToString(CultureInfo.InvariantCulture));
      w.WriteEndElement();

      // For non-default settings the password is written as an empty element.
      w.WriteElementString("AdministratorPassword", ((XmlTextWriter)w).IsDefaultSettings ? m_administratorPassword : "");
      w.WriteElementString("AutoEnterAdministratorMode", m_autoEnterAdministratorMode.ToString(CultureInfo.InvariantCulture));

      w.WriteFullEndElement();
    }

    public void ReadXml(XmlReader r)
    {
      // ignore drops every field from non-default files. isImport also protects the user, company
      // and product names, while the culture and administrator fields still load.
      bool ignore = !((XmlTextReader)r).IsDefaultSettings;
      bool isImport = ((XmlTextReader)r).IsImporting;
      r.ReadStartElement("Identification");

      // These elements are consumed and discarded so the reader reaches UserName.
      if (r.Name == "ID")
        r.ReadElementString("ID");   // Ignore ID
      if (r.Name == "LicenseCode")
        r.ReadElementString("LicenseCode");   // Ignore LicenseCode

      // Elements are read even when ignored, because ReadElementString is what advances the
      // reader.
      Assign("UserName", "m_userName", r.ReadElementString("UserName"), ignore || isImport);
      Assign("CompanyName", "m_companyName", r.ReadElementString("CompanyName"), ignore || isImport);
      Assign("ProductName", "m_productName", r.ReadElementString("Name"), ignore || isImport);
      ((XmlTextReader)r).Version = new Version(r.ReadElementString("Version"));

      // Culture and ForceEnglishTranslation are attributes of Language. They must be read while
      // the reader sits on that start tag, before ReadStartElement passes it.
      Assign("Culture", "m_culture", GetCulture(r.GetAttribute("Culture")), ignore);

      var forceEnglish = r.GetAttribute("ForceEnglishTranslation");
      if (!string.IsNullOrEmpty(forceEnglish))
        Assign("ForceEnglishTranslation", "m_forceEnglishTranslation", Convert.ToBoolean(forceEnglish, CultureInfo.InvariantCulture), ignore);

      r.ReadStartElement("Language");

      Assign("AdministratorPassword", "m_administratorPassword", r.ReadElementString("AdministratorPassword"), ignore);
      // Convert.ToBoolean runs before Assign, so text other than True or False (any case) throws
      // even when ignore is true.
      Assign("AutoEnterAdministratorMode", "m_autoEnterAdministratorMode", Convert.ToBoolean(r.ReadElementString("AutoEnterAdministratorMode"), CultureInfo.InvariantCulture), ignore);

      r.ReadEndElement();
    }

    public void Apply(int step)
    {
      if (m_applied)
        return;

      // A culture that cannot be created is shown in a message box instead of propagating. The
      // translator flag and m_applied are still set afterwards.
      try
      {
        Thread.CurrentThread.CurrentCulture = new CultureInfo(GetCultureString(m_culture));
        Thread.CurrentThread.CurrentUICulture = new CultureInfo(GetCultureString(m_culture));
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }

      Library.Translator.ForceEnglishTranslation = ForceEnglishTranslation;

      m_applied = true;
    }

    public override String ToString()
    {
      return "";
    }
  }
}
