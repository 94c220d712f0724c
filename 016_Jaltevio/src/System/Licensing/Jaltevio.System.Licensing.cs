/*
 * Reads licence information and provides the licence registration dialog. LicenseInfo turns an
 * initialization-file path into the licence file paths, decodes licence flags, the expiry date and
 * the restriction message, and ranks network adapters found through WMI. RegisterForm shows the
 * identification codes and OS details, takes a licence code from the user or from a handler of the
 * static NewLicenseRequesting event, and checks it through Library.Initialize. An accepted code is
 * written to the licence file, and the form may then restart the application. PackageName and
 * NewLicenseRequesting are static, so set them before the form loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Management;
using System.Collections.Generic;
using System.Text;

namespace Jaltevio.System.Licensing {
   using Math = global::System.Math;
   using Exception = global::System.Exception;
   using Clipboard = global::System.Windows.Forms.Clipboard;
   using Timer = global::System.Windows.Forms.Timer;
   /// <summary>Contains methods to retrieve information regarding the current license. Licensing must be initialized before using.</summary>
   public static partial class LicenseInfo {
      /// <summary>Absolute, normalized and combined file path of initialization file (may not exist). See documentation of
      /// Jaltevio.System.Licensing.Library.InitializationFileName.</summary>
      public static string GetInitializationFilePath() {
         // Library.InitializationFileName is returned as it stands when rooted; otherwise it is
         // taken relative to the folder of the running executable.
         string filePath;
         
         filePath = Library.InitializationFileName;
         // If the filePath is relative, resolve its full path from the entry assembly location
         if( !Path.IsPathRooted(filePath) ) {
            // For example, a relative name such as "app.xml" becomes StartupPath\app.xml. No
            // file-existence check is made, so the result may point to a missing file.
            filePath = Path.Combine(Application.StartupPath, filePath);    // Use current EXE folder
         }
         return filePath;
      }

      /// <summary>Returns the absolute path of the current license file. This path is taken from the Jaltevio_Initialization/LicenseFile
      /// value of the initialization file. This path may not exist if the license has never been saved previously.</summary>
      public static string GetLicenseFilePath() {
         // The initialization file is loaded again on each call, so edits to it are seen on the
         // next call. Module1.ResolveLicensePath turns the LicenseFile node value into the
         // returned path.
         return Module1.ResolveLicensePath(Module1.SelectXmlValue(Module1.LoadInitializationFile(), "Jaltevio_Initialization/LicenseFile"));
      }

      /// <summary>Returns the absolute path of the alternate license file. This path is taken from the
      /// Jaltevio_Initialization/AlternateLicenseFile value of the initialization file.</summary>
      public static string GetAlternateLicenseFilePath() {
         // Same lookup as GetLicenseFilePath, but it reads the AlternateLicenseFile node instead.
         return Module1.ResolveLicensePath(Module1.SelectXmlValue(Module1.LoadInitializationFile(), "Jaltevio_Initialization/AlternateLicenseFile"));
      }

      /// <summary>
      /// Returns the raw restriction value. The three Is* methods below each decode bits of this
      /// same value.
      /// </summary>
      public static int GetUsageRestrictionType() {
         return ImportedFunc._Dummy(-1);
      }

      public static bool IsEvaluationLicense() {
         // Bit 0 of the restriction value marks an evaluation licence. For example, 1 or 5 gives
         // true and 4 gives false.
         return (ImportedFunc._Dummy(-1) & 1) != 0;
      }

      public static bool IsTimeLimitedLicense() {
         // The mask 3 tests bit 0 or bit 1, so every evaluation licence also counts as
         // time-limited. For example, a value of 2 is time-limited but not evaluation.
         return (ImportedFunc._Dummy(-1) & 3) != 0;
      }
      
      public static bool IsRestrictedUseLicense() {
         // Shifts out the two low bits and tests bit 2. For example, 4 (binary 100) and 5 give
         // true, and 3 gives false.
         return ((ImportedFunc._Dummy(-1) >> 2) & 1) != 0;
      }
         
      public static DateTime GetValidityMaxDate() {
         DateTime validityMaxDate;

         // These defaults are passed by reference and are used only if GetExpirationDate leaves
         // them unchanged.
         int year = 1900;
         int month = 1;
         int day = 1;
         ImportedFunc.GetExpirationDate(ref year, ref month, ref day);
         // The DateTime constructor throws ArgumentOutOfRangeException if the returned year, month
         // and day do not form a valid date.
         validityMaxDate = new DateTime(year, month, day);
         return validityMaxDate;
      }
      
      public static string GetUsageRestrictionLocalizedMessage() {
         string localizedMessage;
         string[] parts;
         
         // The native call fills this buffer, whose starting capacity is 256 characters.
         StringBuilder buf = new StringBuilder(256);
         ImportedFunc.GetUsageRestrictionData1(buf);
         string usageRestrictionData1 = buf.ToString();

         // Text holding both a "{0}" placeholder and a ';' is treated as "formatKey;argument". Any
         // other text is returned as it is.
         if( usageRestrictionData1.Contains("{0}") && usageRestrictionData1.Contains(";") ) {
            parts = usageRestrictionData1.Split(new char[]{';'});
            // For example, "Key {0};30" formats the localized string for "Key {0}" with "30".
            // Pieces after a second ';' are ignored.
            localizedMessage = string.Format(Library.LocalizedString(parts[0]), parts[1]);
         }
         else {
            localizedMessage = usageRestrictionData1;
         }
         return localizedMessage;
      }

      private static string FormatPrecode(string rawPrecode) {
         StringBuilder buf = new StringBuilder();
         // Dashes already present are removed first, so formatting a result again gives the same
         // result.
         string precodeStr = rawPrecode.Replace("-", "");
         int lastIndex;

         // Sequences of: 2 characters followed by 4 characters, until string end.
         lastIndex = Math.Min(precodeStr.Length, 2);
         // The first group holds up to two characters. Input of two characters or fewer is
         // returned without any dash, and an empty string gives an empty result. A null rawPrecode
         // throws at the Replace call.
         buf.Append(precodeStr.Substring(0, lastIndex));
         if( lastIndex < precodeStr.Length ) {
            do {
               int lastIndexOld = lastIndex;
               // Each later group takes up to four characters, and the last group may be shorter.
               // For example, "ABCDEFGHIJ" gives "AB-CDEF-GHIJ", and "ABCDEFG" gives "AB-CDEF-G".
               lastIndex = Math.Min(precodeStr.Length, lastIndex + 4);
               buf.Append("-");
               buf.Append(precodeStr.Substring(lastIndexOld, lastIndex - lastIndexOld));
            } while( lastIndex < precodeStr.Length );
         }
         return buf.ToString();
      }

      /// <summary>
      /// Holds one WMI network adapter with its MAC address, its lower-cased description, a running
      /// flag supplied by the caller, and a Wireless flag worked out from the description.
      /// </summary>
      private class EthernetAdapter {
         private ManagementObject m_mo;
         private string m_macAddress;
         private string m_description;
         private bool m_wireless;
         private bool m_running;

         internal ManagementObject ManagementObject {
            get { return m_mo; }
         }

         public string MacAddress {
            get { return m_macAddress; }
         }

         public string Description {
            get { return m_description; }
         }

         public bool Wireless {
            get { return m_wireless; }
         }

         public bool Running {
            get { return m_running; }
         }

         public EthernetAdapter(ManagementObject mo, bool running) {

            m_wireless = false;
            m_running = false;

            m_mo = mo;
            m_running = running;
            PropertyDataCollection properties = mo.Properties;
            m_macAddress = properties["MACAddress"].Value as string;
            // Lower-casing happens once here, so the keyword tests below are case-insensitive. A
            // null Description throws at ToLower.
            string descriptionLow = (properties["Description"].Value as string).ToLower();
            m_description = descriptionLow;
            // Descriptions naming Bluetooth or VPN are also flagged as Wireless, so
            // EthAdapterComparer ranks those adapters below wired ones.
            if( descriptionLow.Contains("wireless")
               || m_description.Contains("wifi")
               || m_description.Contains("wi-fi")
               || m_description.Contains("bluetooth")
               || m_description.Contains("vpn") ) {
               m_wireless = true;
            }
            else {
               m_wireless = false;
            }
            GC.KeepAlive(this);
         }
      }

      private static List<KeyValuePair<ManagementObject, bool>> FindMO(string adapterType) {
         // Selects adapters of the given type that are available, installed and free of
         // device-manager errors.
         string szQuery = "SELECT * FROM Win32_NetworkAdapter";

         // Backslashes and single quotes are escaped so the value stays inside the WQL string
         // literal. A null adapterType gives an empty literal, because string.Format prints null
         // as "".
         szQuery += string.Format(" WHERE AdapterType='{0}'", adapterType == null ? null : adapterType.Replace("\\", "\\\\").Replace("'", "\\'"));
         szQuery += " AND Availability=3"; // Running or full power.
         szQuery += " AND Installed=TRUE";
         szQuery += " AND ConfigManagerErrorCode=0";
         SelectQuery selectQuery = new SelectQuery(szQuery);
         ManagementObjectSearcher searcher = new ManagementObjectSearcher(selectQuery);
         ManagementObjectCollection moCollNetworkAdapter = searcher.Get();
         List<KeyValuePair<ManagementObject, bool>> result = new List<KeyValuePair<ManagementObject, bool>>();
         // Each adapter's running flag is recorded with it in the result. Only adapters whose
         // configuration record is found are added.
         bool running = false;

         foreach( ManagementObject networkAdapter in moCollNetworkAdapter ) {

            // Only adapters whose MAC address is longer than 16 characters are kept, such as the
            // 17-character "00:11:22:33:44:55" form. Their PNPDeviceID must also begin with "PCI".
            PropertyDataCollection properties = networkAdapter.Properties;
            // Select only MAC Address with a value longer than 16 characters
            if( properties["MACAddress"] != null && properties["MACAddress"].Value as string != null && (properties["MACAddress"].Value as string).Length > 16 ) {
               // Select only devices connected to a PCI port.
               if( properties["PNPDeviceID"] != null && properties["PNPDeviceID"].Value as string != null && (properties["PNPDeviceID"].Value as string).IndexOf("PCI") == 0 ) {

                  // Determine whether the device is running.
                  {
                     string deviceID = null;
                     if( properties["DeviceID"] != null ) {
                        deviceID = properties["DeviceID"].Value as string;
                     }
                     if( deviceID != null ) {
                        // The adapter's DeviceID is matched against the Index of its configuration
                        // record. The value is inserted without quotes.
                        SelectQuery query2 = new SelectQuery(string.Format("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE Index={0}", deviceID));
                        ManagementObjectSearcher searcher2 = new ManagementObjectSearcher(query2);
                        ManagementObjectCollection managementObjectCollection = searcher2.Get();
                        ManagementObject networkAdapterConfig = null;
                        // Only the first matching configuration record is used.
                        if( managementObjectCollection.Count > 0 ) { 
                           ManagementObjectCollection.ManagementObjectEnumerator moe = managementObjectCollection.GetEnumerator();
                           moe.MoveNext();
                           networkAdapterConfig = moe.Current as ManagementObject;
                        }

                        // An adapter with no configuration record is left out of the result
                        // entirely.
                        if( networkAdapterConfig == null ) {
                           continue;
                        }

                        PropertyDataCollection properties2 = networkAdapterConfig.Properties;

                        PropertyData p;

                        bool defaultGatewayAvailable;
                        bool dnsServerSearchOrderAvailable;
                        bool ipEnabled;
                        bool ipAddressAvailable;

                        p = properties2["DefaultIPGateway"]; defaultGatewayAvailable = p != null && p.Value as string[] != null && (p.Value as string[]).Length > 0 && (p.Value as string[])[0] != null && (p.Value as string[])[0].Length > 6;
                        p = properties2["DNSServerSearchOrder"]; dnsServerSearchOrderAvailable = p != null && p.Value as string[] != null && (p.Value as string[]).Length > 0 && (p.Value as string[])[0] != null && (p.Value as string[])[0].Length > 6;
                        p = properties2["IPEnabled"]; ipEnabled = p != null && p.Value as bool? == true;
                        p = properties2["IPAddress"]; ipAddressAvailable = p != null && p.Value as string[] != null && (p.Value as string[]).Length > 0 && (p.Value as string[])[0] != null && (p.Value as string[])[0].Length > 6;

                        // The adapter counts as running only when all four checks pass: gateway,
                        // DNS server, IP enabled and IP address.
                        running = defaultGatewayAvailable && dnsServerSearchOrderAvailable && ipEnabled && ipAddressAvailable;
                     }
                  }

                  KeyValuePair<ManagementObject, bool> pair = new KeyValuePair<ManagementObject, bool>(networkAdapter, running);
                  result.Add(pair);
               }
            }
         }
         return result;
      }
      
      /// <summary>
      /// Any failure while listing adapters is rethrown with the message "Error code 402" and the
      /// original exception as the inner one.
      /// </summary>
      private static LicenseInfo.EthernetAdapter GetIdentificationEthernetAdapter() {

         List<LicenseInfo.EthernetAdapter> adapters = null;

         try {
            adapters = LicenseInfo.GetEthernetAdapters();
         }
         catch( Exception exception ) {
            throw new Exception("Error code 402", exception);
         }

         // Returns null when no adapter qualifies. Otherwise it returns the first entry of the
         // list in the order GetEthernetAdapters gives it.
         if( adapters.Count == 0 ) {
            return null;
         }
         return adapters[0];
      }

      /// <summary>
      /// Gives each adapter a score: 2 if wireless, plus 1 if not running. Lower scores sort first:
      /// wired and running 0, wired and stopped 1, wireless and running 2, wireless and stopped 3.
      /// For example, comparing a wireless running adapter with a wired stopped one returns 2 - 1 =
      /// 1, so the wired adapter comes first.
      /// </summary>
      private static int EthAdapterComparer(LicenseInfo.EthernetAdapter adapter1, LicenseInfo.EthernetAdapter adapter2) {
         int valueFirst = 0;

         if( adapter1.Wireless ) {
            valueFirst += 2;
         }
         if( !adapter1.Running ) {
            valueFirst += 1;
         }

         int valueSecond = 0;

         if( adapter2.Wireless ) {
            valueSecond += 2;
         }
         if( !adapter2.Running ) {
            valueSecond += 1;
         }

         return valueFirst - valueSecond;
      }
   }

   /// <summary>Use this license registration window for single files applications.</summary>
   public partial class RegisterForm : global::System.Windows.Forms.Form {

      /// <summary>
      /// Signature of the static event raised from OnLoad, so a handler can supply a licence code
      /// before the form appears.
      /// </summary>
      public delegate void NewLicenseRequestingHandler(RegisterForm sender, NewLicenseRequestingArgs args);

      /// <summary>
      /// Passed to NewLicenseRequesting handlers. ShowWelcomeMessage is read-only for them; setting
      /// Handled to true makes OnLoad check NewLicense at once.
      /// </summary>
      public class NewLicenseRequestingArgs {
         private bool m_showWelcomeMessage;
         private string m_newLicense;
         private bool m_handled;


         internal NewLicenseRequestingArgs(bool showWelcomeMessage) {
            m_showWelcomeMessage = false;
            m_newLicense = null;
            m_handled = false;

            m_showWelcomeMessage = showWelcomeMessage;
         }

         
         public bool ShowWelcomeMessage {
            get { return m_showWelcomeMessage; }
         }

         public string NewLicense {
            get { return m_newLicense; }
            set { m_newLicense = value; }
         }

         
         public bool Handled {
            get { return m_handled; }
            set { m_handled = value; }
         }
      }

      /// <summary>
      /// Static, so it is shared by every RegisterForm. When null or empty, the product name and
      /// version of the entry assembly are shown instead.
      /// </summary>
      private static string m_packageName = null;
      /// <summary>
      /// Identification code shown to the user and put into the request URL; it may hold two codes
      /// joined by " / ".
      /// </summary>
      private string m_precode;
      /// <summary>
      /// Licence held by Library when the form was built. CheckNewLicense compares against it to
      /// detect an unchanged code.
      /// </summary>
      private string m_initialLicenseCode;
      private string m_displayedPackageName;
      private bool m_allowRestart;
      /// <summary>
      /// True when licensing was already set up at construction, meaning a new licence needs a
      /// restart to take effect.
      /// </summary>
      private bool m_alreadyInitialized;
      private bool m_restartNeeded;
      /// <summary>
      /// Created in OnLoad only when no handler supplied an accepted licence.
      /// </summary>
      private Timer m_bringToFrontTimer;
      private LinkLabel copyToClipboardLinkLabel;
      private TextBox idCodeTextBox;
      private Label label3;
      private Button okButton;
      private Button cancelButton;
      private TextBox licenseTextBox;
      private Label label2;
      private LinkLabel urlLinkLabel;
      private Label label1;
      private Label labelWelcome;
      private Container components;

      public RegisterForm() {

         m_precode = null;
         m_initialLicenseCode = null;
         m_allowRestart = true;
         m_alreadyInitialized = false;
         m_restartNeeded = false;
         m_bringToFrontTimer = null;

         bool inited = false;
         try {
            InitializeComponent();

            // The two ways of computing the precode are compared. If they agree from the second
            // character on, only the first is shown.
            m_precode = LicenseInfo.GetPrecode();
            {
               string precode1 = m_precode;
               string precode2 = LicenseInfo.GetPrecodeWMI();

               if( precode1 != null && precode1.Length > 1 && precode2 != null && precode2.Length > 1
                  && string.Equals(m_precode.Substring(1), precode2.Substring(1)) ) {
                  // Same precode apart from its first character.
               }
               else {
                  // For example, "A1234" and "B1234" keep "A1234", while "A1234" and "B9999" show
                  // "A1234 / B9999". A null or single-character code also leads here.
                  m_precode = m_precode + " / " + precode2;
               }
            }

            m_initialLicenseCode = Library.License;
            // Read once at construction. CheckNewLicense uses it to decide whether to ask about a
            // restart.
            m_alreadyInitialized = Library.Initialized(-1) >= 3;

            string packageName = m_packageName;
            m_displayedPackageName = packageName;
            if( string.IsNullOrEmpty(packageName) ) {
               // Fallback name such as "Product 1.2.3", which keeps three parts of the entry
               // assembly version.
               m_displayedPackageName = string.Format("{0} {1}", AssemblyProduct, AssemblyVersion.ToString(3));
            }

            Text = Library.LocalizedString("RegisterForm.Text");

            labelWelcome.Text = string.Format(Library.LocalizedString("RegisterForm.LabelWelcome"), m_displayedPackageName);
            label1.Text = Library.LocalizedString("RegisterForm.Label1");
            label2.Text = Library.LocalizedString("RegisterForm.Label2");
            label3.Text = Library.LocalizedString("RegisterForm.Label3");
            urlLinkLabel.Text = Library.LocalizedString("RegisterForm.URLLinkLabel");
            copyToClipboardLinkLabel.Text = Library.LocalizedString("RegisterForm.CopyToClipboardLinkLabel");
            cancelButton.Text = Library.LocalizedString("RegisterForm.CancelButton");

            string architecture;
            // The architecture label depends only on whether the text of OSVersionInfo.OSBits
            // contains "64".
            bool is64bits = OSVersionInfo.OSBits.ToString().Contains("64");
            if( is64bits ) {
               architecture = "64";
            }
            else {
               architecture = "32";
            }
            string identificationSystem = string.Format("{0} {1} ({2} bits)", SystemInfo.GetOSNameAndEdition(), SystemInfo.GetServicePack(), architecture);
            string identificationInfo = string.Format("Package : {0}" + "\r\n" +
                                                      "Identification Code : {1}" + "\r\n" + 
                                                      "System : {2}", m_displayedPackageName, m_precode, identificationSystem);

            // The same text is copied by the copy-to-clipboard link, so the user can send all
            // three lines together.
            idCodeTextBox.Text = identificationInfo;

            string requestURL = urlLinkLabel.Tag as string;
            // The designer-set Tag is the base request address. Package, identification code and
            // system are added as escaped query parameters, with "" for null values.
            urlLinkLabel.Tag = string.Format("{0}?Package={1}&Id={2}&OS={3}",
                                             requestURL,
                                             m_displayedPackageName != null ? Uri.EscapeDataString(m_displayedPackageName) : "",
                                             m_precode != null ? Uri.EscapeDataString(m_precode) : "",
                                             identificationSystem != null ? Uri.EscapeDataString(identificationSystem) : "");

            licenseTextBox.Select();
            GC.KeepAlive(this);
            inited = true;
         }
         finally {
            // If construction throws, the form and the controls built so far are disposed before
            // the exception propagates.
            if( !inited ) {
               base.Dispose(true);
            }
         }
      }

      public bool RestartNeeded {
         get { return m_restartNeeded; }
      }

      public bool AllowRestart {
         get { return m_allowRestart; }
         set { m_allowRestart = value; }
      }

      public bool ShowWelcomeMessage {
         get {
            // The welcome label's visibility is the only storage for this setting, and it is
            // passed to NewLicenseRequesting handlers.
            bool result = labelWelcome.Visible;
            GC.KeepAlive(this);
            return result;
         }
         set {
            labelWelcome.Visible = value;
            GC.KeepAlive(this);
         }
      }

      public static string PackageName {
         get { return m_packageName; }
         set { m_packageName = value; }
      }

      public static event NewLicenseRequestingHandler NewLicenseRequesting;

      protected static void raise_NewLicenseRequesting(RegisterForm value0, NewLicenseRequestingArgs value1) {
         // No event is raised when no handler is attached.
         NewLicenseRequesting?.Invoke(value0, value1);
      }

      private bool CheckNewLicense(string newLicense) {
         string text;

         List<Exception> errors = null;
         // If the code matches both the licence at open time and the current licence, the form
         // closes without reinitializing or writing the file, and no restart is flagged.
         if( string.Equals(newLicense, m_initialLicenseCode) && string.Equals(newLicense, Library.License) ) {
            // New license provided is the same as the one for loaded time.
            m_restartNeeded = false;
            Close();
            return true;
         }

         // Errors Initialize reports without throwing are collected here. The first one is thrown
         // only after the file is saved and the form is closed.
         errors = new List<Exception>();  // Errors collected during initialization are thrown after closing the form.

         try {
            Library.License = newLicense;
            Library.Initialize(ref errors);
         }
         catch( Exception e ) {

            string message = e.Message;
            IExceptionHandler handler = Library.ExceptionHandler;
            if( handler != null )
               message = message + "\n" + handler.GetExceptionMessage(e);

            MessageBox.Show(string.Format(Library.LocalizedString("Licensing.ds.The provided license is invalid.\n({0})\n"), message), Library.LocalizedString(@"Licensing.License error"),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
            licenseTextBox.SelectAll();
            licenseTextBox.Select();
            // Setting DialogResult to None keeps the modal dialog open, so the user can correct
            // the selected text.
            this.DialogResult = DialogResult.None;
            return false;
         }

         string licenseFilePath = null;
         try {
            licenseFilePath = LicenseInfo.GetLicenseFilePath();
         }
         catch( Exception e ) {
            MessageBox.Show(Library.LocalizedString(@"Licensing.ds.The license file path could not be determined. Please reinstall the software. Error details:") + "\n" + e.Message,
                            Library.LocalizedString(@"Licensing.License update error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.DialogResult = DialogResult.None;
            return false;
         }

         try {
            // The licence folder is created if missing. The file is then overwritten, not appended
            // to, with the code in ASCII.
            Directory.CreateDirectory(Path.GetDirectoryName(licenseFilePath));
            using( StreamWriter streamLicense = new StreamWriter(licenseFilePath, false, Encoding.ASCII) ) {
               streamLicense.Write(newLicense);
            }
         }
         catch( Exception e ) {
            MessageBox.Show(string.Format(Library.LocalizedString("Licensing.ds.The license file '{0}' could not be updated. Please check it is writable. Error details:\n{1}"),
                            licenseFilePath, e.Message),
                            Library.LocalizedString("Licensing.License update error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.DialogResult = DialogResult.None;
            return false;
         }

         bool evaluationLicense = LicenseInfo.IsEvaluationLicense();
         bool timeLimitedLicense = LicenseInfo.IsTimeLimitedLicense();
         // The message depends on the licence kind. Time-limited licences show the expiry date,
         // with the kind named as evaluation or plain.
         if( timeLimitedLicense ) {
            string licenseKind;
            DateTime validityMaxDate = LicenseInfo.GetValidityMaxDate();
            if( evaluationLicense )
               licenseKind = Library.LocalizedString("Licensing.Evaluation License");
            else
               licenseKind = Library.LocalizedString("Licensing.License");

            text = string.Format(Library.LocalizedString("Licensing.Your {0} is valid until {1}"), licenseKind, validityMaxDate.ToShortDateString());
         }
         else {
            if( evaluationLicense ) {
               text = Library.LocalizedString(@"Licensing.ds.Your Evaluation License was successfully saved.");
            }
            else {
               text = string.Format(Library.LocalizedString("Licensing.Thank you for registering {0}"), m_displayedPackageName);
            }
         }
         MessageBox.Show(text, Library.LocalizedString("Licensing.New License Code"), MessageBoxButtons.OK, MessageBoxIcon.Information);

         // Check if the application must be restarted ?
         if( m_alreadyInitialized ) {
            m_restartNeeded = true;
            if( m_allowRestart && MessageBox.Show(Library.LocalizedString("Licensing.ds.The application must be restarted to apply the changes.\nDo you want to restart now?"), Library.LocalizedString("Licensing.Restart needed"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes ) {
               DialogResult = DialogResult.OK;
               Close();
               // Close runs before Application.Restart, and the method returns without throwing
               // any collected errors.
               Application.Restart();
               GC.KeepAlive(this);
               return true;
            }
         }
         else {
            m_restartNeeded = false;
         }

         DialogResult = DialogResult.OK;
         Close();

         if( errors != null && errors.Count > 0 ) {  // throws first error.
               // This throw happens after the form has closed and the licence file has been
               // written. The caller receives the exception from the Initialize step.
               throw errors[0];
         }

         GC.KeepAlive(this);
         return true;
      }

      private Version AssemblyVersion {
         // Reads the entry assembly's version, which is used for the fallback package name.
         get { Version result = global::System.Reflection.Assembly.GetEntryAssembly().GetName().Version; GC.KeepAlive(this); return result; }
      }

      private string AssemblyProduct {
         get {
            object[] attributes = global::System.Reflection.Assembly.GetEntryAssembly().GetCustomAttributes(
               typeof(global::System.Reflection.AssemblyProductAttribute), false);
            // An empty string is returned when the entry assembly has no AssemblyProduct
            // attribute.
            if( attributes.Length == (0) ) {
               GC.KeepAlive(this);
               return "";
            }
            string product = ((global::System.Reflection.AssemblyProductAttribute)(attributes[(0)])).Product;
            GC.KeepAlive(this);
            return product;
         }
      }

      private void OnDispose() {
         if( components != null ) {
            components.Dispose();
         }
         GC.KeepAlive(this);
      }

      protected override void OnLoad(EventArgs e) {
         bool handled = true;
         base.OnLoad(e);

         // Handlers get the current welcome-label visibility. If one sets Handled, its NewLicense
         // is shown and checked straight away.
         NewLicenseRequestingArgs args = new NewLicenseRequestingArgs(ShowWelcomeMessage);
         raise_NewLicenseRequesting(this, args);
         if( args.Handled == handled ) {
            string newLicense = args.NewLicense;
            licenseTextBox.Text = newLicense;
            // When the supplied licence is accepted, the form is already closing, so the timer is
            // never created.
            if( CheckNewLicense(newLicense) == handled ) return;
         }

         m_bringToFrontTimer = new Timer();
         m_bringToFrontTimer.Interval = 2000; // 2 seconds
         m_bringToFrontTimer.Tick += new EventHandler(OnTick);
         // OnTick is called once at once and then every 2000 ms while the form is open.
         OnTick(m_bringToFrontTimer, EventArgs.Empty);
         m_bringToFrontTimer.Start();

         GC.KeepAlive(this);
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(RegisterForm));
         this.copyToClipboardLinkLabel = new global::System.Windows.Forms.LinkLabel();
         this.idCodeTextBox = new global::System.Windows.Forms.TextBox();
         this.label3 = new global::System.Windows.Forms.Label();
         this.okButton = new global::System.Windows.Forms.Button();
         this.cancelButton = new global::System.Windows.Forms.Button();
         this.licenseTextBox = new global::System.Windows.Forms.TextBox();
         this.label2 = new global::System.Windows.Forms.Label();
         this.urlLinkLabel = new global::System.Windows.Forms.LinkLabel();
         this.label1 = new global::System.Windows.Forms.Label();
         this.labelWelcome = new global::System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // copyToClipboardLinkLabel
         // 
         resources.ApplyResources(this.copyToClipboardLinkLabel, "copyToClipboardLinkLabel");
         this.copyToClipboardLinkLabel.Name = "copyToClipboardLinkLabel";
         this.copyToClipboardLinkLabel.TabStop = true;
         this.copyToClipboardLinkLabel.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.copyToClipboardLinkLabel_LinkClicked);
         // 
         // idCodeTextBox
         // 
         resources.ApplyResources(this.idCodeTextBox, "idCodeTextBox");
         this.idCodeTextBox.BackColor = global::System.Drawing.SystemColors.Info;
         this.idCodeTextBox.Name = "idCodeTextBox";
         this.idCodeTextBox.ReadOnly = true;
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // okButton
         // 
         resources.ApplyResources(this.okButton, "okButton");
         this.okButton.Name = "okButton";
         this.okButton.UseVisualStyleBackColor = true;
         this.okButton.Click += new global::System.EventHandler(this.okButton_Click);
         // 
         // cancelButton
         // 
         resources.ApplyResources(this.cancelButton, "cancelButton");
         this.cancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.UseVisualStyleBackColor = true;
         this.cancelButton.Click += new global::System.EventHandler(this.cancelButton_Click);
         // 
         // licenseTextBox
         // 
         resources.ApplyResources(this.licenseTextBox, "licenseTextBox");
         this.licenseTextBox.Name = "licenseTextBox";
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // urlLinkLabel
         // 
         resources.ApplyResources(this.urlLinkLabel, "urlLinkLabel");
         this.urlLinkLabel.Name = "urlLinkLabel";
         this.urlLinkLabel.TabStop = true;
         this.urlLinkLabel.Tag = "http://www.vendor.example/fr/Contact/Demande-De-Code.html";
         this.urlLinkLabel.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.urlLinkLabel_LinkClicked);
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // labelWelcome
         // 
         resources.ApplyResources(this.labelWelcome, "labelWelcome");
         this.labelWelcome.Name = "labelWelcome";
         // 
         // RegisterForm
         // 
         this.AcceptButton = this.okButton;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.cancelButton;
         this.ControlBox = false;
         this.Controls.Add(this.labelWelcome);
         this.Controls.Add(this.copyToClipboardLinkLabel);
         this.Controls.Add(this.idCodeTextBox);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.okButton);
         this.Controls.Add(this.cancelButton);
         this.Controls.Add(this.licenseTextBox);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.urlLinkLabel);
         this.Controls.Add(this.label1);
         this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.MaximizeBox = false;
         this.Name = "RegisterForm";
         this.TopMost = true;
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      private void urlLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
         // Opens the request URL built in the constructor, with the package, code and OS as
         // parameters.
         global::System.Diagnostics.Process.Start(urlLinkLabel.Tag as string);
         GC.KeepAlive(this);
      }

      private void copyToClipboardLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
         // Copies all three identification lines, not just the code.
         Clipboard.SetText(idCodeTextBox.Text);
         GC.KeepAlive(this);
      }

      private void okButton_Click(object sender, global::System.EventArgs e) {
         string newLicense = licenseTextBox.Text;

         // Only the text after the last '_' and before the first '-' that follows is kept. Line
         // breaks and spaces are then removed. For example, "X_AB CD-12" gives "ABCD".
         int index = newLicense.LastIndexOf('_');
         if( index > -1 )
            newLicense = newLicense.Substring(index+1);

         index = newLicense.IndexOf('-');
         if( index > -1 )
            newLicense = newLicense.Substring(0, index);

         newLicense = newLicense.Replace("\r", "");
         newLicense = newLicense.Replace("\n", "");
         newLicense = newLicense.Replace(" ", "");
         // The result is ignored. CheckNewLicense itself either closes the form or sets
         // DialogResult to None to keep it open.
         CheckNewLicense(newLicense);
      }

      protected override void Dispose(bool disposing) {
         if( disposing ) {
            // The finally block makes sure base.Dispose runs even if disposing the components
            // throws.
            try {
               this.OnDispose();
            }
            finally {
               base.Dispose(disposing);
            }
         }
         else {
            base.Dispose(disposing);
         }
      }
   }
}
