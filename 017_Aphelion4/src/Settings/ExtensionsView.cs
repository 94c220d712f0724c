/*
 * Shows one row per known extension with its license state, a check box that selects its plugin
 * libraries and, where a documentation key exists, a help link. All rows come from the static
 * m_extensions table, whose entries hold a display name, a license check code, the library name or
 * names, a documentation key and an optional index of another row. IsLicensed turns the check code
 * into a yes or no through native calls; UpdateContent builds the rows from it, and
 * SelectAvailableExtensions uses it to add or remove library file names in a Plugins list through
 * SelectExtension. Check box changes are not stored here but passed out through the
 * OnCheckedChanged delegate with the row's library names.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Linq;

using Jaltevio;
using Jaltevio.Drawing;

namespace Aphelion4.Settings
{
	/// <summary>
	/// Install plugins or check licenses
	/// </summary>
	public class ExtensionsView : UserControl
	{
        /// <summary>
        /// Receives the library names of one table row and the new check state of its box.
        /// </summary>
        public delegate void OnCheckedChangedDelegate(string[] pluginNames, bool isChecked);

        /// <summary>
        /// Public delegate field, invoked from OnCheckBoxCheckedChanged only when set; with no
        /// subscriber, toggling a check box has no effect outside the control.
        /// </summary>
        public OnCheckedChangedDelegate OnCheckedChanged;

        /// <summary>
        /// Native entry called by IsLicensed for every row whose check code is neither -1 nor -2,
        /// passing that code; a nonzero return counts as licensed.
        /// </summary>
        [DllImport(@"Jaltevio_.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int _Dummy(int i);

        /// <summary>
        /// Native entry used only for rows with check code -2; a return of 1 counts as licensed.
        /// </summary>
        [DllImport(@"Jaltevio_.Registration.DA.dll", CallingConvention = CallingConvention.Cdecl, 
            EntryPoint = "Initialized")]
        private static extern int Initialized();

        #region Private fields

        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Flattens column 2 of every row into one array: null adds nothing, a string array adds
        /// all its names and a single string adds one name, so the BasicScript row contributes two
        /// names and rows with no library contribute none.
        /// </summary>
        public static string[] DLLNames => m_extensions.Cast<object[]>().SelectMany(e => 
            e[2] == null ? new string[0] : e[2] is string[] ? e[2] as string[] : new string[] { e[2] as string }).ToArray();

        /// <summary>
        /// Each row is { name, check code, library name or names, documentation key, other row
        /// index }. Row order matters: UpdateContent and the event handlers find a row by its
        /// position, and column 4 holds such a position, as in the DirectShow row whose 24 points
        /// at the Lumenera Camera Driver row.
        /// </summary>
        private static object[] m_extensions = new object[]
        {
            new object[] { "3D Image Processing", 0, null, 
                "Documentation.3DImageProcessing", null },
            new object[] { "3D Image Display", 28, "Jaltevio_.vtk", 
                "Documentation.VisualizationWindow3D", null },
            new object[] { "3D Skeletons", 47, null, "Documentation.SDK.3DSkeletons", null },

            new object[] { "Classification", -1, "Jaltevio.Classification", null, null },
            new object[] { "Fuzzy Logic Classification", 52, null, 
                "Documentation.FLClassification", null },
            new object[] { "Neural Networks Classification", 51, null, 
                "Documentation.NNClassification", null },
            new object[] { "Random Forest Classification", 63, null, 
                null, null },
            new object[] { "Image Registration", 53, "Jaltevio_.Registration", 
                "Documentation.SDK.Register", null },
            new object[] { "Image Registration (DA)", -2, "Jaltevio_.Registration.DA", 
                "Documentation.SDK.Register", null },
            new object[] { "MultiFocus (sharpness)", 27, null, 
                "Documentation.SDK.MultiFocus", null },
            new object[] { "MultiFocus (residues)", 54, null, 
                "Documentation.SDK.MultiFocus", null },
            new object[] { "Color Segmentation", 56, "Jaltevio_.Color", null, null },
            new object[] { "Kriging", 40, "Jaltevio.Kriging", null, null },
            new object[] { "Vessels Detection", 59, "Jaltevio.Vessels", null, null },
            new object[] { "Multi Field Capture", 60, "Jaltevio.MultiFieldCapture", null, null },

            new object[] { "BasicScript", -1, new string[] 
                { "Jaltevio.Scripting.BasicScript", "Jaltevio.Scripting.BasicScript.2" }, 
                "Documentation.BasicScript", null },
            new object[] { "C#", -1, "Jaltevio.Scripting.CSharp", "Documentation.C#", null },
            new object[] { "Python", -1, "Jaltevio.Scripting.Python", "Documentation.Python", null },

            new object[] { "AVI Camera Emulation Driver", -1, "Jaltevio.Driver.AVI", null, null },
            new object[] { "DirectShow Camera Driver", 1, "Jaltevio_.Driver.DirectShow", null, 24 },
            new object[] { "IEEE1394 Generic Camera Driver", 2, "Jaltevio_.Driver.IEEE1394", null, null },
            new object[] { "IEEE1394 AVT Camera Driver", 68, "Jaltevio_.Driver.IEEE1394.AVT", null, null },
            new object[] { "UEye Camera Driver", 67, "Jaltevio_.Driver.UEye", null, null },
            new object[] { "Falcon Camera Driver", 66, "Jaltevio_.Driver.Falcon", null, null },
            new object[] { "Lumenera Camera Driver", 3, "Jaltevio_.Driver.Lumenera", null, null },
            new object[] { "Allied Vision Camera Driver", 72, "Jaltevio_.Driver.AlliedVision", null, null },
            new object[] { "Peak Camera Driver", 79, "Jaltevio_.Driver.Peak", null, null },

            new object[] { "JPEG 2000 Support", 80, "Jaltevio_.JP2", null, null },
            new object[] { "DICOM Support", 73, "Jaltevio_.DICOM", null, null },
            new object[] { "TensorFlow Deep Learning", 75, "Jaltevio_.TensorFlow", null, null },

            new object[] { "ProScan Stage Controller", 65, "Jaltevio.Driver.ProScan", null, null },
            new object[] { "Tango Stage Controller", 64, "Jaltevio.Driver.Tango", null, null },

            new object[] { "PointClouds", 81, "Jaltevio.PointClouds", null, null }
        };

        #region Public properties & constructors

        public ExtensionsView()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

            // The control grows to fit the stacked row panels that UpdateContent adds.
            AutoSize = true;

            // Any assembly loaded into the application domain triggers a repaint of this control.
            AppDomain.CurrentDomain.AssemblyLoad += OnCurrentDomainAssemblyLoad;
		}

        #endregion

        #region Assembly events

        private void OnCurrentDomainAssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            Invalidate();
        }

        #endregion

        #region Check/uncheck items

        /// <summary>
        /// A row with no library counts as loaded. For a name list only the first name is tried, as
        /// a DLL of that name in the executable's directory, and the answer comes from
        /// Helper.IsLoaded for that path.
        /// </summary>
        private bool IsLoaded(object assemblyNames)
        {
            if (assemblyNames == null)
                return true;

            string assemblyName = assemblyNames is string[] ? 
                ((string[])assemblyNames)[0] : (string)assemblyNames;

            Assembly assembly = null;

            return Aphelion4.Helper.IsLoaded(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + 
                "\\" + assemblyName + ".dll", ref assembly);
        }

        /// <summary>
        /// Rows without a library count as selected. Matching is by file name, case-insensitive,
        /// so "Jaltevio_.Driver.IEEE1394" does not match a listed
        /// "Jaltevio_.Driver.IEEE1394.AVT.dll".
        /// </summary>
        private bool IsInPluginsList(object assemblyNames)
        {
            if (assemblyNames == null)
                return true;

            // For rows with several libraries only the first name is compared.
            string assemblyName = assemblyNames is string[] ? 
                ((string[])assemblyNames)[0] : (string)assemblyNames;

            foreach (string library in Application.DefaultSettings.Plugins.Libraries)
            {
                if (IsLibrary(library, assemblyName))
                    return true;
            }

            return false;
        }

        #endregion

        #region Update content 

        /// <summary>
        /// Rebuilds the whole view: existing child controls are removed and one bordered panel per
        /// table row is added, stacked 25 pixels apart, so row 3 starts at y = 75; the row index is
        /// also stored as the Tag that the handlers use to find the row again.
        /// </summary>
        internal void UpdateContent()
        {
            Controls.Clear();

            int index = 0;
            int space = 25;

            foreach (object[] extension in m_extensions)
            {
                bool licensed = IsLicensed(extension);

                Panel panel = new Panel();
                CheckBox checkBox = new CheckBox();
                // Only rows with a documentation key get a clickable title, which is why
                // OnLinkClicked can read column 3 as its help key.
                Label titleLabel = extension[3] != null ? new LinkLabel() : new Label();
                Label valueLabel = new Label();

                checkBox.Text = "";
                titleLabel.Text = Library.LocalizedString("ExtensionsView." + (string)extension[0]);
                // Three states: not licensed, licensed, or licensed with its first library already
                // loaded; a licensed row without a library always shows as loaded.
                valueLabel.Text = licensed ? 
                    (IsLoaded(extension[2]) ? 
                        Library.LocalizedString("ExtensionsView.Licensed (loaded)") : 
                        Library.LocalizedString("ExtensionsView.Licensed")) :
                    Library.LocalizedString("ExtensionsView.Not Licensed");

                checkBox.AutoSize = true;
                titleLabel.AutoSize = true;
                titleLabel.Tag = index;
                valueLabel.AutoSize = true;

                // Rows without a library can never be toggled; a licensed one still shows checked
                // because IsInPluginsList treats a missing library as present.
                checkBox.Enabled = licensed && extension[2] != null; 
                checkBox.Checked = licensed && IsInPluginsList(extension[2]);

                checkBox.Tag = index;
                // The handler is attached after Checked is set, so setting the initial state does
                // not raise OnCheckedChanged.
                checkBox.CheckedChanged += OnCheckBoxCheckedChanged;

                panel.Location = new Point(0, index * space);
                // Panels take the control's current width and then stretch with it through the
                // left and right anchors.
                panel.Size = new Size(Width, space);
                panel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                panel.BorderStyle = BorderStyle.Fixed3D;

                checkBox.Location = new Point(2, 3);
                titleLabel.Location = new Point(20, 0);
                valueLabel.Location = new Point(250, 0);
                if (titleLabel is LinkLabel)
                {
                    (titleLabel as LinkLabel).LinkClicked += OnLinkClicked;
                }

                Controls.Add(panel);
                panel.Controls.AddRange(
                    new Control[] { checkBox, titleLabel, valueLabel }
                    );

                index++;
            }
        }

        #endregion

        #region Check/uncheck items

        /// <summary>
        /// Rows without a library are skipped. The others are selected when licensed, unless column
        /// 4 names another row that is also licensed; for example the DirectShow row (column 4 =
        /// 24) is removed from the list whenever the Lumenera Camera Driver row is licensed.
        /// Libraries of unlicensed rows are removed.
        /// </summary>
        internal static void SelectAvailableExtensions(Plugins plugins)
        {
            foreach (object[] extension in m_extensions)
            {
                if (extension[2] == null)
                {
                    continue;
                }

                bool selected = IsLicensed(extension);

                if (selected && extension[4] != null && 
                    IsLicensed((object[])m_extensions[(int)extension[4]]))
                {
                    selected = false;
                }

                foreach (string pluginName in PluginNames(extension))
                {
                    SelectExtension(plugins, pluginName, selected);
                }
            }
        }

        /// <summary>
        /// Adding is skipped when a library with that name is already listed, which keeps
        /// duplicates out. Removing drops only the first matching library.
        /// </summary>
        internal static void SelectExtension(Plugins plugins, string pluginName, bool select)
        {
            if (select)
            {
                if (!IsSelected(plugins, pluginName))
                {
                    // Stored as the name plus ".dll", so a name "A" is listed as "A.dll", which
                    // IsLibrary still matches against "A".
                    plugins.Libraries.Add(pluginName + ".dll");
                }
            }
            else
            {
                string s = null;

                // A duplicate entry left after this removal still makes IsSelected return true for
                // the name.
                foreach (string lib in plugins.Libraries)
                {
                    if (IsLibrary(lib, pluginName))
                    {
                        s = lib;
                        break;
                    }
                }

                if (!string.IsNullOrEmpty(s))
                    plugins.Libraries.Remove(s);
            }
        }

        internal static bool IsSelected(Plugins plugins, string pluginName)
        {
            foreach (string lib in plugins.Libraries)
            {
                if (IsLibrary(lib, pluginName))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Compares only the file name part of the listed path, ignoring case, against the plugin
        /// name with and without ".dll"; "plugins\A.DLL" matches "A", while "A.Extra.dll" does not.
        /// </summary>
        private static bool IsLibrary(string lib, string pluginName)
        {
            string fileName = Path.GetFileName(lib);
            return string.Equals(fileName, pluginName + ".dll", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(fileName, pluginName, StringComparison.OrdinalIgnoreCase);
        }

        internal static bool IsSelected(string pluginName)
        {
            // Checks against the live application settings rather than a Plugins object passed in.
            return IsSelected(Application.Settings.Plugins, pluginName);
        }

        #endregion

        /// <summary>
        /// Check code -1 means always licensed, -2 asks Initialized, and any other value is passed
        /// to _Dummy. Any exception, such as a native library that cannot be loaded or a column 1
        /// that is not an int, is swallowed and the row counts as unlicensed.
        /// </summary>
        private static bool IsLicensed(object[] extension)
        {
            try
            {
                int check = (int)extension[1];

                switch (check)
                {
                    case -2:
                        return Initialized() == 1;

                    case -1:
                        return true;

                    default:
                        return _Dummy((int)extension[1]) != 0;
                }
            }
            catch
            {
            }

            return false;
        }

        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // The Tag set in UpdateContent leads back to the table row, whose library names are
            // passed out together with the box's new state.
            CheckBox checkBox = sender as CheckBox;

            if (OnCheckedChanged != null)
            {
                OnCheckedChanged(PluginNames((object[])m_extensions[(int)checkBox.Tag]), 
                    checkBox.Checked);
            }
        }

        /// <summary>
        /// A single name is wrapped in a one-element array; a null column gives an array holding
        /// one null, which callers avoid by skipping rows without a library.
        /// </summary>
        private static string[] PluginNames(object[] extension) 
        {
            return extension[2] is string[] ? (string[])extension[2] : new string[] { (string)extension[2] };
        }

        /// <summary>
        /// Keys containing "Documentation.SDK" open the SDK help file instead of the main one; the
        /// localized key is passed to Help.ShowHelp as the keyword to look up.
        /// </summary>
        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel linkLabel = sender as LinkLabel;

            string key = (string)((object[])m_extensions[(int)linkLabel.Tag])[3];
            string helpFile = Application.HelpFile;

            if (key.Contains("Documentation.SDK"))
            {
                helpFile = Application.SDKHelpFileName;
            }

            Help.ShowHelp(Application.MainForm, helpFile, Library.LocalizedString(key));
        }

        #region Protected methods

        /// <summary>
        /// Disposes the designer components; the row panels are child controls and are disposed by
        /// the base class along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// This method is required for Windows.Forms Designer support. 
		/// Do not change the contents of this method with the code editor.
		/// </summary>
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

		#endregion

		#endregion
	}
}
