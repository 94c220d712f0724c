/*
 * Reads and writes the settings as Unicode XML, either to the user settings file or to the default
 * settings file, and compares the settings in memory with what is stored on disk. Writing first
 * copies any existing file to a ".bak" file, and it puts the old contents back if serialization
 * throws. Reading the default file can also import values from the default file of an earlier
 * version. A successful import sets a static flag, and DefaultSettingsHaveChanged then reports a
 * change until the default file is written again.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Jaltevio.System.Serialization.Xml;
using Jaltevio.System.Xml;

namespace Aphelion4.Settings
{
  class Helper
  {
    #region Static members and methods

    internal static Version m_version4_0_8 = new Version("4.0.8");
    internal static Version m_version4_0_9 = new Version("4.0.9");
    internal static Version m_version4_0_10 = new Version("4.0.10");
    internal static Version m_version4_1_0 = new Version("4.1.0");
    internal static Version m_version4_1_1 = new Version("4.1.1");
    internal static Version m_version4_1_2 = new Version("4.1.2");
    internal static Version m_version4_2_0 = new Version("4.2.0");
    internal static Version m_version4_2_1 = new Version("4.2.1");
    internal static Version m_version4_3_0 = new Version("4.3.0");
    internal static Version m_version4_3_1 = new Version("4.3.1");
    internal static Version m_version4_3_2 = new Version("4.3.2");
    internal static Version m_version4_4_0 = new Version("4.4.0");
    internal static Version m_version4_4_1 = new Version("4.4.1");
    internal static Version m_version4_5_0 = new Version("4.5.0");
    internal static Version m_version4_5_1 = new Version("4.5.1");
    internal static Version m_version4_6_0 = new Version("4.6.0");
    internal static Version m_version4_6_1 = new Version("4.6.1");
    internal static Version m_version4_7_0 = new Version("4.7.0");
    /// <summary>
    /// Ordered from newest to oldest, because ReadSettings imports from the first of these whose
    /// file exists; 4.7.0 is not in the list.
    /// </summary>
    internal static Version[] m_previousVersions = new Version[] {
      m_version4_6_1,
      m_version4_6_0,
      m_version4_5_1,
      m_version4_5_0,
      m_version4_4_1,
      m_version4_4_0,
      m_version4_3_2,
      m_version4_3_1,
      m_version4_3_0,
      m_version4_2_1,
      m_version4_2_0,
      m_version4_1_2,
      m_version4_1_1,
      m_version4_1_0,
      m_version4_0_10,
      m_version4_0_9,
      m_version4_0_8
    };

    /// <summary>
    /// Set by a successful import in ReadSettings and cleared only by a successful WriteSettings
    /// with isDefault true.
    /// </summary>
    internal static bool m_settingsImported = false;
    /// <summary>
    /// Ensures the import-failure message box is shown at most once per process.
    /// </summary>
    internal static bool m_importFailureNotified = false;

    /// <summary>
    /// Serializes any ISerializable to an XML string; the comparisons below work by comparing these
    /// strings as text.
    /// </summary>
    public static string ToXml(ISerializable value, bool isDefault)
    {
      StringWriter writer = new StringWriter();
      value.WriteXml(new XmlTextWriter(writer, isDefault));
      return writer.ToString();
    }
    
    /// <summary>
    /// Loads a fresh Settings from the default file, reads the current application settings' XML
    /// over it and serializes the result again; if that text differs from the current settings'
    /// text, the method reports a change.
    /// </summary>
    public static bool DefaultSettingsHaveChanged(out SettingsCollection modifiedSettings)
    {
      string aphelionXml = ToXml(Application.Settings, true);
      Aphelion4.Settings.Settings settings = new Aphelion4.Settings.Settings(true);
      ReadSettings(settings, true);
      settings.Items.m_isDefault = false;
      settings.ReadXml(new XmlTextReader(new StringReader(aphelionXml), false));
      string settingsXml = ToXml(settings, true);

      // A pending import forces true even when the texts match, in which case modifiedSettings can
      // be empty.
      bool modified = settingsXml != aphelionXml || m_settingsImported;
      modifiedSettings = null;

      if(modified)
      {
        modifiedSettings = new Aphelion4.Settings.SettingsCollection(true);
        // Items are paired by index i, so both collections must hold matching items at the same
        // positions.
        for(int i = 0; i < Application.Settings.Items.Count; i++)
        {
          string aphelionItemXml = ToXml(Application.Settings.Items[i], true);
          string settingsItemXml = ToXml(settings.Items[i], true);
          if(aphelionItemXml != settingsItemXml)
          {
            // Adds the item from the in-memory settings, not the one read from disk.
            modifiedSettings.Add(Application.Settings.Items[i]);
          }
        }
      }

      return modified;
    }
    
    /// <summary>
    /// Returns true when the plugins' XML, the culture or the license code in memory differs from
    /// the default settings file, and false otherwise.
    /// </summary>
    public static bool RestartIsRequired()
    {
      Aphelion4.Settings.Settings settings = new Settings(true);
      ReadSettings(settings, true);
      
      string aphelionXml = ToXml(Application.Settings.Plugins, true);
      string settingsXml = ToXml(settings.Plugins, true);

      if(aphelionXml != settingsXml)
      {
        return true;
      }

      if(Application.Settings.Identification.Culture != settings.Identification.Culture)
      {
        return true;
      }

      if(Application.Settings.Identification.LicenseCode != settings.Identification.LicenseCode)
      {
        return true;
      }
      
      return false;
    }

    internal static void WriteSettings(Aphelion4.Settings.Settings settings, bool isDefault)
    {
      string fileName = isDefault ? Application.DefaultSettingsFileName : Application.SettingsFileName;
      
      string previousSettings = null;
      if(File.Exists(fileName))
      {
        previousSettings = File.ReadAllText(fileName);
        // The backup is always written as Unicode and replaces any older ".bak" file.
        File.WriteAllText(fileName + ".bak", previousSettings, Encoding.Unicode);
      }
      
      string directory = Path.GetDirectoryName(fileName);
      if(!Directory.Exists(directory))
      {
        Directory.CreateDirectory(directory);
      }

      // Opening the writer happens before the try, so an exception here propagates without
      // restoring the file.
      XmlTextWriter textWriter = new XmlTextWriter(fileName, new UnicodeEncoding(), isDefault);
      textWriter.Formatting = System.Xml.Formatting.Indented;
      Exception exception = null;
      try
      {
        textWriter.WriteStartDocument();
        using(new Jaltevio.System.PropertyRestore(settings.GetType(), "m_writeToConfigFile", isDefault))
        {
          settings.WriteXml(textWriter);
        }
      }
      catch(Exception ex)
      {
        exception = ex;
      }
      finally
      {
        // The writer is closed before the restore so the file can be overwritten; the restore only
        // happens when a previous file existed.
        textWriter.Close();
        if((null != exception) && !object.ReferenceEquals(null, previousSettings))
        {
          File.WriteAllText(fileName, previousSettings, Encoding.Unicode);
        }
      }
      
      // Rethrown only after the file has been closed and restored, so callers still see the
      // failure.
      if(null != exception)
      {
        throw exception;
      }

      // The import flag is cleared only after the default file has been saved, so imported values
      // count as changed until then.
      if (m_settingsImported)
      {
        if (isDefault)
        {
          m_settingsImported = false;
        }
      }
    }

    internal static void ReadSettings(Aphelion4.Settings.Settings settings, bool isDefault)
    {
      string fileName = isDefault ? Application.DefaultSettingsFileName : Application.SettingsFileName;
      // Decided before the current file is read; an import is only tried when the default file
      // exists and IsDefaultSettingsFile returns true for it.
      bool checkImport = isDefault && File.Exists(fileName) && IsDefaultSettingsFile(fileName);
      
      if(File.Exists(fileName))
      {
        using(XmlTextReader textReader = new XmlTextReader(fileName, isDefault))
        {
          textReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
          textReader.MoveToContent();
          using(new Jaltevio.System.PropertyRestore(settings.Items, "m_isDefault", isDefault))
          using(new Jaltevio.System.PropertyRestore(typeof(Administration.AdministrationTool), "m_logged", isDefault))
          {
            settings.ReadXml(textReader);              
          }
        }

        if (checkImport)
        {
          // Earlier files are read into the same settings object after the current file, so their
          // values overlay the values already read.
          foreach (var version in m_previousVersions)
          {
            // ToString(3) gives a three-part string, for example "4.6.1".
            fileName = DefaultSettingsFileName(version.ToString(3));
            if (File.Exists(fileName))
            {
              try
              {
                using (XmlTextReader textReader = new XmlTextReader(fileName, isDefault))
                {
                  textReader.m_isImporting = true;
                  textReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                  textReader.MoveToContent();
                  using (new Jaltevio.System.PropertyRestore(settings.Items, "m_isDefault", isDefault))
                  using (new Jaltevio.System.PropertyRestore(typeof(Administration.AdministrationTool), "m_logged", isDefault))
                  {
                    settings.ReadXml(textReader);
                  }
                }

                m_settingsImported = true;
              }
              catch
              {
                // The first failure shows the message and stops the search; once the message has
                // been shown, a failure moves on to the next older version instead.
                if (!m_importFailureNotified)
                {
                  MessageBox.Show(Jaltevio.Library.LocalizedString("Importation of previous version settings failed"),
                  Aphelion4.Application.AssemblyProduct, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                  m_importFailureNotified = true;
                  break;
                }
                continue;
              }

              // Reached only after a successful import, so at most one earlier file is imported.
              break;
            }
          }
        }
      }
    }


    /// <summary>
    /// Throws if the root element is not "Settings"; returns true when the end of that element is
    /// reached after one or two calls to GetOuterXmlReader, and false otherwise.
    /// </summary>
    internal static bool IsDefaultSettingsFile(string fileName)
    {
      using (System.Xml.XmlTextReader textReader = new System.Xml.XmlTextReader(fileName))
      {
        // A null resolver keeps the reader from resolving external resources such as DTDs.
        textReader.XmlResolver = null;
        textReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
        textReader.MoveToContent();
        textReader.ReadStartElement("Settings");
        Jaltevio.System.Xml.Helper.GetOuterXmlReader(textReader);
        if (textReader.NodeType == System.Xml.XmlNodeType.EndElement)
        {
          return true;
        }
        Jaltevio.System.Xml.Helper.GetOuterXmlReader(textReader);
        if (textReader.NodeType == System.Xml.XmlNodeType.EndElement)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Builds the path CommonApplicationData\company\product\version\exe.config; for example,
    /// "App.exe" and "4.6.1" give ...\4.6.1\App.config.
    /// </summary>
    private static string DefaultSettingsFileName(string version)
    {
      string filename = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + Application.AssemblyCompany + @"\" + Application.AssemblyProduct + @"\" + version;
      string configFile = Path.GetFileNameWithoutExtension(System.Windows.Forms.Application.ExecutablePath);
      return filename + @"\" + configFile + ".config";
    }

    #endregion
  }
}
