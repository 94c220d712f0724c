/*
 * Loads CPython once per process and builds the module scopes that scripts run in. Initialize
 * chooses the Python DLL, using PythonDLLPath if it is set or else the registry search in
 * getPythonDLLPath, then starts the engine and releases the GIL. The static m_initialized flag
 * makes later calls return at once. CreateScope calls Initialize, makes a fresh scope, binds the
 * logger and window objects into it and runs a prologue that redirects sys.stdout and sys.stderr
 * and extends sys.path. Code then runs in that scope through ExecuteCommand, and each method that
 * touches Python takes the GIL itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;

using Python.Runtime;

namespace Jaltevio.Scripting.Python
{
    public class CPythonEngine
    {
        /// <summary>
        /// Gets/sets the Python version used.
        /// </summary>
        public static string PythonVersion
        {
            // This is read only by Initialize, and only when no DLL path is set, so changing it
            // after the engine has started has no effect.
            get => m_pythonVersion;
            set => m_pythonVersion = value;
        }

        /// <summary>
        /// Gets/sets the custom path Python DLL.
        /// </summary>
        public static string PythonDLLPath
        {
            // This takes precedence over PythonVersion, and any non-blank value goes to the
            // runtime as it is. Like the version, it only matters before the first Initialize.
            get => m_pythonDLLPath;
            set => m_pythonDLLPath = value;
        }


        internal static PyModule CreateScope(object control, object outLogger, object errorLogger, string scriptPath)
        {
            // The engine must be running before Py.GIL() can be taken, so Initialize comes first.
            Initialize();
            using (Py.GIL())
            {
                var scope = Py.CreateScope();
                initializeScope(scope, control, outLogger, errorLogger, scriptPath);
                // The scope is returned from inside the using block, so the GIL is released once
                // the return value is captured. Callers must take the GIL again before they use
                // the scope.
                return scope;
            }
        }

        internal static void Initialize()
        {
            if (!m_initialized)
            {
                // Runtime.PythonDLL must be set before PythonEngine.Initialize loads the library.
                // A blank custom path falls back to the registry search, which throws when no
                // Python is registered.
                Runtime.PythonDLL = (!string.IsNullOrWhiteSpace(m_pythonDLLPath) ? m_pythonDLLPath : getPythonDLLPath(m_pythonVersion));
                PythonEngine.Initialize();
                // BeginAllowThreads releases the GIL held by the initializing thread, so later
                // Py.GIL() blocks on any thread can acquire it.
                PythonEngine.BeginAllowThreads();
                m_initialized = true;
            }
        }

        private static void initializeScope(PyModule scope, object control, object outLogger, object errorLogger, string scriptPath)
        {
            // These variables are bound before the prologue runs because its code refers to
            // OutLogger, ErrLogger and ScriptDirectory by name.
            SetVariable("OutLogger", outLogger, scope);
            SetVariable("ErrLogger", errorLogger, scope);
            string args = "";
            // The script's folder goes on sys.path only when a script path is given, so the script
            // can import modules that sit beside it.
            if (!string.IsNullOrWhiteSpace(scriptPath))
            {
                SetVariable("ScriptDirectory", Path.GetDirectoryName(scriptPath), scope);
                args = "sys.path.append(ScriptDirectory)\n";
            }
            SetVariable("ThisWindow", control, scope);
            // The python_lib folder beside the application executable is added to sys.path for
            // every scope.
            string pythonLibPath = Path.GetDirectoryName(global::System.Windows.Forms.Application.ExecutablePath) + "\\python_lib";
            // Assigning the loggers to sys.stdout and sys.stderr makes Python's output call their
            // write and flush methods. Setting __name__ to '__main__' lets a script's main guard
            // run. Backslashes are doubled because the path is placed inside a Python string
            // literal.
            string commandToInitializeScope = ""
                + "import sys\n"
                + "from io import StringIO\n"
                + "sys.stdout = OutLogger\n"
                + "sys.stdout.flush()\n"
                + "sys.stderr = ErrLogger\n"
                + "sys.stderr.flush()\n"
                + "__name__ = '__main__'\n"
                + "sys.path.append(\"" + pythonLibPath.Replace("\\", "\\\\") + "\")\n"
                + args
                ;
            ExecuteCommand(commandToInitializeScope, scriptPath, scope);
        }

        public static void SetVariable(string name, object value, PyModule scope)
        {
            using (Py.GIL())
            {
                // ToPython wraps the .NET object, so Python code can call its members directly, as
                // the prologue does with the loggers.
                scope.Set(name, value.ToPython());
            }
        }

        public static void ExecuteCommand(string command, string scriptPath, PyModule scope)
        {
            using (Py.GIL())
            {
                // RunFlagType.File compiles the text as a whole module, so scripts with many
                // statements work, and scriptPath labels any tracebacks. A syntax error raises
                // PythonException here, before anything runs.
                var compiledCode = PythonEngine.Compile(command, scriptPath, RunFlagType.File);
                scope.Execute(compiledCode);
            }
        }
        /// <summary>
        /// Returns the path of the Python DLL found in the registry, for the requested version or else the highest one.
        /// </summary>
        /// <param name="version">The specific version to look for</param>
        private static string getPythonDLLPath(string version = "")
        {
            // The hives are searched in this order. If a version appears in more than one,
            // versions.Add throws on the repeat and the empty catch keeps the first path found.
            string[] keys = new string[]
            {
                @"HKLM\SOFTWARE\Python\PythonCore\",
                @"HKCU\SOFTWARE\Python\PythonCore\",
                @"HKLM\SOFTWARE\Wow6432Node\Python\PythonCore\"
            };
            Dictionary<string, string> versions = new Dictionary<string, string>();
            foreach (string key in keys)
            {
                // The first four characters pick the hive, and the text after the backslash is the
                // subkey path.
                string rootKeyS = key.Substring(0, 4);
                string keyName = key.Substring(5);
                Microsoft.Win32.RegistryKey rootKey = Microsoft.Win32.Registry.LocalMachine;
                if (rootKeyS == "HKLM") rootKey = Microsoft.Win32.Registry.LocalMachine;
                else if (rootKeyS == "HKCU") rootKey = Microsoft.Win32.Registry.CurrentUser;
                Microsoft.Win32.RegistryKey regKey = rootKey.OpenSubKey(keyName);
                if (regKey != null)
                {
                    foreach (string subKeyName in regKey.GetSubKeyNames())
                    {
                        Microsoft.Win32.RegistryKey subKey = regKey.OpenSubKey(subKeyName);
                        if (subKey != null)
                        {
                            try
                            {
                                // A version subkey that lacks InstallPath or ExecutablePath throws
                                // here, and the catch skips it.
                                string InstallPath = subKey.OpenSubKey("InstallPath").GetValue("ExecutablePath").ToString();
                                if (InstallPath != null && InstallPath != "")
                                {
                                    versions.Add(subKeyName.ToString(), InstallPath);
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            if (versions.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(version) && versions.ContainsKey(version))
                {
                    // The DLL is taken to sit beside the executable and is named from the version
                    // without dots, so "3.11" gives Python311.dll.
                    return Path.GetDirectoryName(versions[version]) + "\\Python" + version.Replace(".","") + ".dll";
                }
                else
                {
                    // The search starts at 1.0, so only a key that parses above 1.0 can be chosen.
                    // Version compares numerically, so 3.11 beats 3.9, which a string comparison
                    // would not do.
                    global::System.Version biggestVersion = new Version("1.0");
                    string biggestVersionString = "";
                    string biggestVersionKey = "";
                    foreach (KeyValuePair<string, string> KeyValues in versions)
                    {
                        // Keys such as "3.11-32" are cut at the hyphen so they parse as Version; a
                        // key that still fails to parse is skipped.
                        int hyphenLocation = KeyValues.Key.IndexOf("-");
                        string keyValue = (hyphenLocation > 0
                            ? KeyValues.Key.Substring(0, hyphenLocation)
                            : KeyValues.Key);
                        global::System.Version currentVersion;
                        if (!global::System.Version.TryParse(keyValue, out currentVersion)) continue;
                        if (currentVersion > biggestVersion)
                        {
                            biggestVersion = currentVersion;
                            biggestVersionString = keyValue;
                            biggestVersionKey = KeyValues.Key;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(version))
                    {
                        global::System.Windows.Forms.MessageBox.Show("Python version " + version + " was not found. Using version " + biggestVersionString + " instead.");
                    }
                    // A key such as "3.11-32" is looked up in full but named from its trimmed
                    // form, giving Python311.dll.
                    return Path.GetDirectoryName(versions[biggestVersionKey]) + "\\Python" + biggestVersionString.Replace(".", "") + ".dll";
                }
            }
            else
               throw new Exception("Python was not found on your system");
        }

        private static string m_pythonVersion;
        private static string m_pythonDLLPath;
        private static bool m_initialized = false;

    }
}
