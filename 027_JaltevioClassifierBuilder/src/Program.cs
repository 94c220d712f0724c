/*
 * Starts the desktop application. It sets the native library list and reads a culture from a
 * per-version config file under the common application data folder. It then initialises the
 * libraries, hooks UI-thread exceptions and translation requests, and runs the main form until it
 * closes. An exception anywhere in startup or the run goes to the library exception handler. In
 * every case the process ends by killing itself.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Threading;
using System.Reflection;
using Jaltevio.Properties;
using System.Diagnostics;
using System.Xml.XPath;
using System.Xml;

using Library = Jaltevio.Library;

namespace Jaltevio.ClassifierBuilder
{
  internal static class Program
  {
    private static MainForm m_mainForm;

    [DllImport("Jaltevio_.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    private static extern void SetApplicationCode(string s, int i);

    internal static MainForm MainForm
    {
      get { return m_mainForm; }
    }

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      // The list has to be in place before Library.Initialize, which runs later in Main.
      Library.Libraries = new string[] { "Jaltevio_.Core.dll", "Jaltevio_.IP.dll", "Jaltevio_.OP.dll", "Jaltevio_.GFL.dll", "Jaltevio_.NeuralNetworks.dll", "Jaltevio_.FuzzyLogic.dll" };

      try
      {
        // set the app culture from the config file
        XPathDocument doc = new XPathDocument(LicenseFileName);
        XPathNavigator nav = doc.CreateNavigator();
        // A missing file or a missing Language element makes this throw, and the outer catch then
        // skips the rest of startup.
        using (XmlReader xr = nav.SelectSingleNode("/Settings/Item/Identification/Language").ReadSubtree())
        {
          // MoveToContent puts the reader on the Language element so its Culture attribute can be
          // read.
          xr.MoveToContent();
          string s = xr.GetAttribute("Culture");
          // An empty or absent Culture leaves the thread's default cultures unchanged.
          if (!String.IsNullOrEmpty(s))
          {
            global::System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(s);
            global::System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(s);
          }
        }

        // adjust licensing
        SetApplicationCode("00002", 1178965976);

        Library.Initialize();
        Jaltevio.Core.Two.Library.Initialize();
        // A failure while initialising the random forest library is swallowed, so the application
        // still starts without it.
        try
        {
          Classification.RandomForest.Library.Initialize();
        }
        catch { }
        
        // This catches unhandled exceptions raised on the UI thread while Application.Run is
        // active.
        global::System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(OnThreadException);
        Library.Translator.TranslationRequested += new Jaltevio.System.Localization.TranslationRequestedEventHandler(OnTranslationRequested);

        global::System.Windows.Forms.Application.EnableVisualStyles();
        global::System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
        m_mainForm = new MainForm();
        global::System.Windows.Forms.Application.Run(m_mainForm);

        Classification.RandomForest.Library.Terminate();
        Library.Terminate();
      }
      catch (Exception ex)
      {
        Library.ExceptionHandler.HandleException(ex);
      }

      Process.GetCurrentProcess().Kill();
    }

    internal static Version AssemblyVersion
    {
      get
      {
        Version v = Assembly.GetExecutingAssembly().GetName().Version;
        return new Version(v.Major, v.Minor, v.Build);
      }
    }

    private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
    {
      Library.ExceptionHandler.HandleException(e.Exception);
    }

    private static void OnTranslationRequested(object sender, Jaltevio.System.Localization.ITranslationRequestedEventArgs e)
    {
      // Text that another handler has already translated is left alone.
      if (e.Translated) return;
      // The empty translation set here can still be replaced, because the resource lookup below
      // runs for this text too.
      if (e.Text.Contains("BlobConnectivity"))
      {
        e.Translation = "";
        e.Translated = true;
      }

      // Resource keys hold newlines as a backslash followed by n. The text is escaped for the
      // lookup and the found string is unescaped.
      string s = Jaltevio.ClassifierBuilder.Properties.Resources.ResourceManager.GetString(e.Text.Replace("\n", "\\n"));
      if (s != null)
      {
        e.Translation = s.Replace("\\n", "\n");
        e.Translated = true;
      }
    }

    private static string LicenseFileName
    {
      get
      {
        // For version 1.2.3 the file is read from the "1.2.3" subfolder, so each build version has
        // its own config.
        string s = AssemblyVersion.ToString(3);
        string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\JALTEVIO\Aphelion Dev\" + s;
        return folder + @"\AphelionDev.config";
      }
    }
  }
}
