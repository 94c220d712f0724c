/*
 * Reads, writes and compares the application's Settings as XML config files. ToXml serializes any
 * ISerializable to a string, and DefaultSettingsHaveChanged and RestartIsRequired use it to
 * compare the live Application.Settings with the stored settings. WriteSettings backs up the
 * target file and restores it if writing throws. ReadSettings loads a file and, for the default
 * file, may import from an older version's folder. A successful import sets the static
 * m_settingsImported flag, which makes DefaultSettingsHaveChanged report a change until a
 * default-settings write clears it.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.System.Xml;
using System.Windows.Forms;
using Jaltevio.System.Collections.Generic;
using System.Linq;
using Aphelion4.Administration;
using Exception = System.Exception;

namespace Aphelion4.Settings
{
	internal class Helper
	{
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
		/// ReadSettings walks this list from newest to oldest, so the most recent earlier version
		/// found is used; m_version4_7_0 is not in it.
		/// </summary>
		internal static Version[] m_previousVersions = new Version[] { m_version4_6_1, m_version4_6_0, m_version4_5_1, m_version4_5_0, m_version4_4_1, m_version4_4_0, m_version4_3_2, m_version4_3_1, m_version4_3_0, m_version4_2_1, m_version4_2_0, m_version4_1_2, m_version4_1_1, m_version4_1_0, m_version4_0_10, m_version4_0_9, m_version4_0_8 };

		internal static bool m_settingsImported = false;
		/// <summary>
		/// Limits the import failure message box to a single display while the flag stays set.
		/// </summary>
		internal static bool m_importFailureNotified = false;

		public static string ToXml(ISerializable value, bool isDefault)
		{
			StringWriter sw = new StringWriter();
			value.WriteXml(new XmlTextWriter(sw, isDefault));
			return sw.ToString();
		}

		/// <summary>
		/// Serializes the live settings and reads that XML over a fresh Settings object loaded from
		/// the default file. It then serializes the result and compares the two strings. A
		/// difference, or a pending import, yields true and the list of items that differ.
		/// </summary>
		public static bool DefaultSettingsHaveChanged(out SettingsCollection modifiedSettings)
		{
			string initial = ToXml(Application.Settings, true);

			Settings other = new Settings(true);
			ReadSettings(other, true);

			// The in-memory XML is read with m_isDefault false on the items, unlike the
			// ReadSettings call above.
			other.Items.m_isDefault = false;
			other.ReadXml(new XmlTextReader(new StringReader(initial), false));

			string changed = ToXml(other, true);
			bool bRslt = initial != changed || m_settingsImported;

            modifiedSettings = null;
			if (bRslt) {
				modifiedSettings = new SettingsCollection(true);
				// Items are matched by index, so both collections must hold the same items in the
				// same order; an item is added when its two serializations differ.
				for (int i = 0; i < Application.Settings.Items.Count; ++i)
				{
					string ser1 = ToXml(Application.Settings.Items[i], true);
					string ser2 = ToXml(other.Items[i], true);
					if (ser1 != ser2)
					{
						modifiedSettings.Add(Application.Settings.Items[i]);
					}
				}
			}

			return bRslt;
		}

		/// <summary>
		/// Compares the live settings with those read from the default file. Any difference in the
		/// plugins or startup XML, the culture, the license code or the UseIronPython flag returns
		/// true; otherwise it returns false.
		/// </summary>
		public static bool RestartIsRequired()
		{
			Settings saved = new Settings(true);
			ReadSettings(saved, true);

			//plugins
			var o1 = ToXml(Application.Settings.Plugins, true);
			var o2 = ToXml(saved.Plugins, true);
			if (o1 != o2) return true;
			
			//startup
			o1 = ToXml(Application.Settings.Startup, true);
			o2 = ToXml(saved.Startup, true);
			if (o1 != o2) return true;

			//identification
			if (Application.Settings.Identification.Culture != saved.Identification.Culture) return true;
			if (Application.Settings.Identification.LicenseCode != saved.Identification.LicenseCode) return true;
			
			//developer
			if (Application.Settings.Developer.UseIronPython != saved.Developer.UseIronPython) return true;

			return false;
		}

		internal static void WriteSettings(Settings settings, bool isDefault)
		{
			string configFile = isDefault ? Aphelion4.Application.DefaultSettingsFileName : Aphelion4.Application.SettingsFileName;

			// bakStr keeps the previous contents so they can be written back if serialization
			// throws; with no existing file it stays null and nothing is restored.
			string bakStr = null;
			if (File.Exists(configFile))
			{
				bakStr = File.ReadAllText(configFile);
				File.WriteAllText(configFile + ".bak", bakStr, Encoding.Unicode);
			}

			string fileDir = Path.GetDirectoryName(configFile);
			if (!Directory.Exists(fileDir))
			{
				Directory.CreateDirectory(fileDir);
			}

			XmlTextWriter xtw = new XmlTextWriter(configFile, new UnicodeEncoding(), isDefault);
			xtw.Formatting = System.Xml.Formatting.Indented;

			Exception ex = null;
			try
			{
				xtw.WriteStartDocument();
				// m_writeToConfigFile on the settings type holds isDefault only while WriteXml
				// runs.
				using (PropertyRestore pr = new PropertyRestore(settings.GetType(), "m_writeToConfigFile", isDefault))
				{
					settings.WriteXml(xtw);
				}
			}
			catch (Exception x) {
			   ex = x;
			}
			finally
			{
				// The writer is closed before any restore, so the file can be rewritten; the
				// caught exception is rethrown afterwards.
				xtw.Close();
				if (ex != null && bakStr != null)
				{
					File.WriteAllText(configFile, bakStr, Encoding.Unicode);
				}
			}
			if (ex != null)
			{
				throw ex;
			}

			// After a successful write of the default file the imported values are on disk, so the
			// import flag is cleared.
			if (m_settingsImported && isDefault) m_settingsImported = false;
		}

		internal static void ReadSettings(Settings settings, bool isDefault)
		{
			string configFile = isDefault ? Aphelion4.Application.DefaultSettingsFileName : Aphelion4.Application.SettingsFileName;

			// If we target the defaultsettingsfile (in app data folder, that will rarely occurs in fact), we have 3 things to check:
			// user's settings override defaultsettings override factory's defaultsettings

			// We should import settings only from user's settings
			bool import = isDefault && File.Exists(configFile) && IsDefaultSettingsFile(configFile);

			// Read settings (XmlReader automatically checks user's settings override (but no settings override exist for user's settings)
			if (File.Exists(configFile)) {
				using (XmlTextReader xtr = new XmlTextReader(configFile, isDefault)) {
					xtr.WhitespaceHandling = WhitespaceHandling.None;
					xtr.MoveToContent();
					// m_isDefault on the items and AdministrationTool.m_logged hold isDefault only
					// for the duration of ReadXml.
					using (PropertyRestore pr1 = new PropertyRestore(settings.Items, "m_isDefault", isDefault)) {
						using (PropertyRestore pr2 = new PropertyRestore(typeof(AdministrationTool), "m_logged", isDefault)) {
							settings.ReadXml(xtr);
						}
					}
				}

				// Try to import from previous version 
				if (import) {
					// Example: if no 4.6.1 file exists but a 4.6.0 one does, the 4.6.0 file is
					// read over the values just loaded, m_settingsImported becomes true and the
					// loop stops. An import only happens when the current file itself exists.
					foreach (Version version in m_previousVersions) {
						configFile = DefaultSettingsFileName(version.ToString(3));
						if (File.Exists(configFile)) {
							try {
								using (XmlTextReader xtr = new XmlTextReader(configFile, isDefault)) {
									xtr.m_isImporting = true;
									xtr.WhitespaceHandling = WhitespaceHandling.None;
									xtr.MoveToContent();
									using (PropertyRestore pr1 = new PropertyRestore(settings.Items, "m_isDefault", isDefault)) {
										using (PropertyRestore pr2 = new PropertyRestore(typeof(AdministrationTool), "m_logged", isDefault)) {
											settings.ReadXml(xtr);
										}
									}
								}
								m_settingsImported = true;
							}
							catch {
								// The first failure shows the message and ends the search; once
								// notified, a later failure moves on to the next older version.
								if (!m_importFailureNotified) {
									MessageBox.Show(Jaltevio.Library.LocalizedString("Importation of previous version settings failed"), Application.AssemblyProduct, MessageBoxButtons.OK, MessageBoxIcon.Information);
									m_importFailureNotified = true;
									break;
								}
								continue;
							}

							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Opens the file with a plain System.Xml reader that has no resolver and steps inside the
		/// Settings root. It returns true when the closing tag follows after one or two calls to
		/// GetOuterXmlReader, otherwise false. A file without a Settings root makes
		/// ReadStartElement throw.
		/// </summary>
		internal static bool IsDefaultSettingsFile(string fileName)
		{
			// Check if there is a settings override in user's settings (or if file is empty)
			using (System.Xml.XmlTextReader xtr = new System.Xml.XmlTextReader(fileName)) {
				xtr.XmlResolver = null;
				xtr.WhitespaceHandling = WhitespaceHandling.None;
				xtr.MoveToContent();
				xtr.ReadStartElement("Settings");
				System.Xml.XmlTextReader xr = Jaltevio.System.Xml.Helper.GetOuterXmlReader(xtr);
				if (xtr.NodeType == XmlNodeType.EndElement) return true;
				xr = Jaltevio.System.Xml.Helper.GetOuterXmlReader(xtr);
				return xtr.NodeType == XmlNodeType.EndElement;
			}
		}

		private static string DefaultSettingsFileName(string version)
		{
			// Example: version "4.6.1" gives the common application data folder, then company,
			// product and "4.6.1" folders, then the executable's name with a .config extension.
			string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + Application.AssemblyCompany + "\\" + Application.AssemblyProduct + "\\" + version;
			string fileName = Path.GetFileNameWithoutExtension(System.Windows.Forms.Application.ExecutablePath);
			return folder + "\\" + fileName + ".config";
		}
	}
}
