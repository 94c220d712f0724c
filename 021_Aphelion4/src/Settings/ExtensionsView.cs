/*
 * Builds a settings page listing optional extensions from a fixed table, with one row per
 * extension showing a checkbox, a name label and a license status. UpdateContent rebuilds one
 * bordered panel per table row, using IsLicensed (native license calls) for the status and
 * IsLoaded and IsInPluginsList for the loaded text and the initial check. Checkbox changes go out
 * through the OnCheckedChanged delegate with that row's library names. The static
 * SelectAvailableExtensions, SelectExtension and IsSelected add to, remove from or query a Plugins
 * object's Libraries list by matching file names. Rows are addressed by their index in the table,
 * which each control keeps in its Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aphelion4;
using System.Reflection;

namespace Aphelion4.Settings
{
    public class ExtensionsView : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Receives a row's library names and the checkbox's new state; it is invoked only when a
        /// delegate has been assigned, so with no listener, clicks change nothing else.
        /// </summary>
        public OnCheckedChangedDelegate OnCheckedChanged;
        public delegate void OnCheckedChangedDelegate(string[] pluginNames, bool isChecked);

        /// <summary>
        /// Each row holds, by position: [0] the display name, also the suffix of its localization
        /// key; [1] the license code read by IsLicensed; [2] a library name, an array of names or
        /// null; [3] a help section for a link label, or null; [4] null or the index of another row
        /// whose license deselects this one in SelectAvailableExtensions.
        /// </summary>
        private static object[] m_extensions = {
            new object[] { "Color Segmentation",           56, "Jaltevio.Color",                              null, null },
            new object[] { "AVI Camera Emulation Driver",  -1, "Jaltevio.Driver.AVI",                           null, null, },
            new object[] { "DirectShow Camera Driver",      1, "Jaltevio.Driver.DirectShow",                   null, 6 },
            new object[] { "IEEE1394 Generic Camera Driver",2, "Jaltevio.Driver.IEEE1394",                     null, null },
            new object[] { "IEEE1394 AVT Camera Driver",    68,"Jaltevio.Driver.IEEE1394.AVT",                 null, null },
            new object[] { "UEye Camera Driver",            67,"Jaltevio.Driver.UEye",                         null, null },
            new object[] { "Falcon Camera Driver",          66,"Jaltevio.Driver.Falcon",                       null, null },
            new object[] { "Lumenera Camera Driver",        3, "Jaltevio.Driver.Lumenera",                     null, null },
            new object[] { "Allied Vision Camera Driver",   72,"Jaltevio.Driver.AlliedVision",                 null, null },
            new object[] { "Peak Camera Driver",            79,"Jaltevio.Driver.Peak",                         null, null },
            new object[] { "JPEG 2000 Support",             80,"Jaltevio.JP2",                                 null, null },
            new object[] { "DICOM Support",                 73,"Jaltevio.DICOM",                               null, null },
            new object[] { "TensorFlow Deep Learning",      75,"Jaltevio.TensorFlow",                          null, null },
        };

        /// <summary>
        /// Verifies license
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Jaltevio.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int _Dummy(int i);

        /// <summary>
        /// Verifies license
        /// </summary>
        /// <returns>
        /// ret = 1 - successfull registration 
        /// ret = 0 - unsuccessfull registration
        /// </returns>
        [System.Runtime.InteropServices.DllImport("Jaltevio.Registration.DA.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int Initialized();

        /// <summary>
        /// Stays null unless designer components are added; Dispose only disposes it when it is
        /// set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ExtensionsView()
        {
            InitializeComponent();
            // Lets the control grow to fit the stacked panels that UpdateContent adds, each 25
            // pixels high.
            AutoSize = true;
            // Any assembly loaded into the application domain triggers a repaint request through
            // OnCurrentDomainAssemblyLoad.
            AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(OnCurrentDomainAssemblyLoad);
        }
        /// <summary>
        /// Flattens column [2] of every row into one array: a null adds nothing, an array adds all
        /// its names and a string adds itself, so the current table yields 13 names.
        /// </summary>
        public static string[] DLLNames { get { return m_extensions.Cast<object[]>().SelectMany(e => e[2] == null ? new string[0] : (e[2] is string[] ? e[2] as string[] : new string[] { e[2] as string })).ToArray(); } }

        private void OnCurrentDomainAssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            Invalidate();
        }
        /// <summary>
        /// A row without a library counts as loaded; for an array only the first name is checked,
        /// as a DLL beside the executable, e.g. Jaltevio.JP2 becomes the executable's folder plus
        /// \Jaltevio.JP2.dll.
        /// </summary>
        private bool IsLoaded(object assemblyNames)
        {
            if (assemblyNames == null) return true;
            string name = assemblyNames is string[] ? (assemblyNames as string[])[0] : (assemblyNames as string);
            Assembly assembly = null;
            return Aphelion4.Helper.IsLoaded(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\" + name + ".dll", ref assembly);
        }
        private bool IsInPluginsList(object assemblyNames)
        {
            // Matching is by file name, case-insensitive, so "Jaltevio.Driver.IEEE1394" does not
            // match a "Jaltevio.Driver.IEEE1394.AVT.dll" entry.
            if (assemblyNames == null) return true;
            // Only the first name of an array is matched, and the list read here is
            // Application.DefaultSettings.Plugins, while IsSelected(string) reads
            // Application.Settings.Plugins.
            string name = assemblyNames is string[] ? (assemblyNames as string[])[0] : (assemblyNames as string);
            foreach (string n in Application.DefaultSettings.Plugins.Libraries)
                if (IsLibrary(n, name)) return true;
            return false;
        }
        /// <summary>
        /// Rebuilds from scratch: existing panels are removed, then one 25-pixel panel per row is
        /// stacked at y = index × 25, so the third row (index 2) sits at y 50.
        /// </summary>
        internal void UpdateContent()
        {
            Controls.Clear();
            int extension = 0;
            int height = 25;
            foreach (object[] e in m_extensions)
            {
                Panel panel = new Panel();
                CheckBox checkBox = new CheckBox();
                // Rows with a help section get a clickable LinkLabel wired to OnLinkClicked; the
                // others get a plain Label, and both share the same layout.
                Label label = e[3] != null ? (Label)new LinkLabel() : new Label();
                Label label2 = new Label();
                checkBox.Text = "";
                label.Text = Jaltevio.Library.LocalizedString("ExtensionsView." + e[0] as string);
                bool l = IsLicensed(e);
                // Three outcomes: not licensed, licensed, or licensed with the row's DLL already
                // loaded; a licensed row without a library shows as loaded.
                label2.Text = l ? (IsLoaded(e[2]) ? Jaltevio.Library.LocalizedString("ExtensionsView.Licensed (loaded)") : Jaltevio.Library.LocalizedString("ExtensionsView.Licensed")) : Jaltevio.Library.LocalizedString("ExtensionsView.Not Licensed");
                checkBox.AutoSize = true;
                label.AutoSize = true;
                label.Tag = extension;
                label2.AutoSize = true;
                // Unlicensed rows and rows without a library cannot be toggled, and an unlicensed
                // row shows unchecked whatever the plugins list holds.
                checkBox.Enabled = l && e[2] != null;
                checkBox.Checked = l && IsInPluginsList(e[2]);
                checkBox.Tag = extension;
                // The handler is attached after Checked is set, so setting the initial state does
                // not call OnCheckedChanged.
                checkBox.CheckedChanged += new EventHandler(OnCheckBoxCheckedChanged);
                // extension is incremented only after the position is computed, so the Tag values
                // set above and each row's offset both follow table order.
                panel.Location = new System.Drawing.Point(0, 0 + extension++ * height);
                // Width is taken at rebuild time; the left-right anchor then stretches the panel
                // along with the control.
                panel.Size = new System.Drawing.Size(Width, height);
                panel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
                panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                checkBox.Location = new System.Drawing.Point(2, 3);
                label.Location = new System.Drawing.Point(20, 0);
                label2.Location = new System.Drawing.Point(250, 0);
                if (label is LinkLabel) (label as LinkLabel).LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkClicked);
                Controls.Add(panel);
                panel.Controls.AddRange(new Control[] { checkBox, label, label2 });
            }
        }
        /// <summary>
        /// For every row with a library, licensed rows are added to plugins and unlicensed ones
        /// removed.
        /// </summary>
        internal static void SelectAvailableExtensions(Plugins plugins)
        {
            foreach (object[]  e in m_extensions)
                if (e[2] != null)
                {
                    bool l = IsLicensed(e);
                    // Column [4] is a row index: the DirectShow row holds 6, the Falcon row's
                    // index, so DirectShow is deselected whenever the Falcon row is also licensed.
                    if (l && e[4] != null && IsLicensed(m_extensions[(int)e[4]] as object[])) l = false; // take first 
                    foreach (string  p in PluginNames(e))
                        SelectExtension(plugins, p, l);
                }
        }

        /// <summary>
        /// Adding skips names already listed under the same file name. Removal drops only the first
        /// entry with that file name, so duplicates need repeated calls.
        /// </summary>
        internal static void SelectExtension(Plugins plugins, string pluginName, bool select)
        {
            // The entry is stored with '.dll' appended, e.g. 'Jaltevio.Color' is added as
            // 'Jaltevio.Color.dll', which IsLibrary still matches later.
            if (select) { if (!IsSelected(plugins, pluginName)) plugins.Libraries.Add(pluginName + ".dll"); }
            else
            {
                string found = null;
                foreach (string s in plugins.Libraries)
                    if (IsLibrary(s, pluginName))
                    {
                        found = s;
                        break;
                    }
                // found stays null when no entry matches, and the list is then left unchanged.
                if (!String.IsNullOrEmpty(found))
                    plugins.Libraries.Remove(found);
            }
        }

        /// <summary>
        /// Same case-insensitive file name rule as IsInPluginsList.
        /// </summary>
        internal static bool IsSelected(Plugins plugins, string pluginName)
        {
            // Returns on the first match; an empty list gives false.
            foreach (string s in plugins.Libraries)
                if (IsLibrary(s, pluginName))
                    return true;
            return false;
        }

        /// <summary>
        /// Only the file-name part of library is compared, with or without the '.dll' suffix, so
        /// both 'C:\Plugins\Jaltevio.JP2.dll' and 'Jaltevio.JP2' match the plugin name
        /// 'Jaltevio.JP2'.
        /// </summary>
        private static bool IsLibrary(string library, string pluginName)
        {
            string fileName = System.IO.Path.GetFileName(library);
            return String.Equals(fileName, pluginName + ".dll", StringComparison.OrdinalIgnoreCase) || String.Equals(fileName, pluginName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Queries the live Application.Settings plugin list.
        /// </summary>
        internal static bool IsSelected(string pluginName)
        {
            return IsSelected(Application.Settings.Plugins, pluginName);
        }

        /// <summary>
        /// Code -2 defers to the registration library's Initialized, which must return 1; code -1
        /// is licensed without any native call; any other code goes to _Dummy and counts when the
        /// result is nonzero. Any exception, such as a failed native load or a failed cast, yields
        /// false.
        /// </summary>
        private static bool IsLicensed(object[] extension)
        {
            try
            {
                int ret = (int)extension[1];
                if (ret == -2)
                {
                    return Initialized() == 1;
                }
                else if (ret == -1) return true;
                return _Dummy((int)extension[1]) != 0;
            }
            catch { }
            return false;
        }

        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            // The checkbox Tag holds the row index set in UpdateContent, which selects that row's
            // library names.
            if (OnCheckedChanged != null)
                OnCheckedChanged(PluginNames(m_extensions[(int)checkBox.Tag] as object[]), checkBox.Checked);
        }
        /// <summary>
        /// A lone string, or null, is wrapped in a one-element array, so callers always get an
        /// array to iterate.
        /// </summary>
        private static string[] PluginNames(object[] extension)
        {
            if (!(extension[2] is string[])) return new string[] { extension[2] as string };
            return extension[2] as string[];
        }
        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Control control = sender as LinkLabel;
            // Tag holds the row index; only rows with a non-null column [3] get a LinkLabel wired
            // to this handler, so section is set here.
            string section = (m_extensions[(int)control.Tag] as object[])[3] as string;
            string helpFile = Application.HelpFile;
            // Sections containing 'Documentation.SDK' open the SDK help file and all others the
            // main help file, with the localized section passed as the help keyword.
            if (section.Contains("Documentation.SDK")) helpFile = Application.SDKHelpFileName;

            Help.ShowHelp((Control)Application.MainForm, helpFile, Jaltevio.Library.LocalizedString(section));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ExtensionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExtensionsView";
            this.Size = new System.Drawing.Size(192, 180);
            this.ResumeLayout(false);

        }
    }
}
