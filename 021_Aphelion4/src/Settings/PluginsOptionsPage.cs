/*
 * Lets the user edit the external plugin list in a file-name editor shown as a page of the options
 * dialog. UpdateContent copies Plugins.Libraries, leaves out the DLLs that belong to extensions,
 * and keeps a snapshot of that list. Apply later compares the edited list with the snapshot and
 * applies only the removals and additions to the settings. The page is listed for every user, but
 * the editor is enabled only if AdministratorMode was set to true before UpdateContent ran.
 */
using Jaltevio;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Aphelion4.File;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Plugins options page.
    /// </summary>
    public class PluginsOptionsPage : UserControl, IOptionsPage
    {
        /// <summary>
        /// Defaults to false, so the page stays disabled unless the caller sets AdministratorMode.
        /// </summary>
        private bool m_administratorMode;

        #region Public

        LIString m_pageName = new LIString("OptionsPage.Plugins");

        /// <summary>
        /// Page name displayed in OptionsDialog.
        /// </summary>
        public LIString PageName
        {
            get
            {
                return m_pageName;
            }
        }

        /// <summary>
        /// Page image displayed in OptionsDialog.
        /// </summary>
        public Image Image
        {
            get
            {
                return Properties.Resources.settings_plugins48;
            }
        }

        /// <summary>
        /// Flag indicating whether this page is only displayed
        /// when Administrator is logged in.
        /// </summary>
        public bool IsAdministratorOnly
        {
            get
            {
                // The page is listed even in simple user mode; Enabled controls editing instead.
                return false;
            }
        }

        public bool AdministratorMode
        {
            set
            {
                m_administratorMode = value;
            }
        }
        #endregion // Public

        #region Page methods

        /// <summary>
        /// Page content update (called when page is displayed).
        /// </summary>
        public void UpdateContent()

        {
            // Extension names become lower-case file names; for example, "Reader" becomes
            // "reader.dll".
            string[] extensionDLLs = ExtensionsView.DLLNames.Select(s => s.ToLower() + ".dll").ToArray();

            // The whole entry is compared, so only entries stored as bare file names are hidden:
            // "READER.DLL" is left out, but "C:\x\reader.dll" stays in the list.
            m_pluginNames = Application.Settings.Plugins.Libraries.Where(s => !extensionDLLs.Contains(s.ToLower())).ToList();

            // A separate copy is taken before the editor gets the list, so Apply can tell what
            // changed.
            m_initialPluginNames = m_pluginNames.ToList();
            m_pluginsEditor.FileNames = m_pluginNames;
            m_pluginsEditor.OpenFileDialog.Filter =
                 Jaltevio.Library.LocalizedString("Settings.Plugins.ds.DLLs and scripts (*.dll,*.cs,*.vb,*.py)|*.dll;*.cs;*.vb;*.py");
            // Non-administrators can see the list but cannot change it.
            Enabled = m_administratorMode;
        }

        List<string> m_pluginNames;
        List<string>  m_initialPluginNames;

        /// <summary>
        /// Apply all modifications.
        /// </summary>
        public void Apply()
        {
            // Except works on distinct values, so a duplicated path counts only once. For example,
            // a snapshot of [a, b] and a current list of [b, c] remove a and add c.
            var removedFiles = Enumerable.Except(m_initialPluginNames, m_pluginNames).ToList();
            var addedFiles = Enumerable.Except(m_pluginNames, m_initialPluginNames).ToList();
            
            // The extension DLLs hidden by UpdateContent are in neither list, so they are never
            // removed here.
            foreach (string p in removedFiles)
                Application.Settings.Plugins.Libraries.Remove(p);

            foreach (string p in addedFiles)
                Application.Settings.Plugins.Libraries.Add(p);
        }

        /// <summary>
        /// Cancel all modifications.
        /// </summary>
        public void Cancel()
        {

        }

        #endregion

        #region Constructors

        public PluginsOptionsPage()
        {
            InitializeComponent();

            // Goes three levels above the executable's folder, so C:\a\b\c\d\app.exe gives
            // C:\a\Plugins. It needs at least three parent folders; otherwise the dialog keeps its default folder.
            System.IO.DirectoryInfo pluginsRoot = new System.IO.DirectoryInfo(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
            for (int i = 0; i < 3 && pluginsRoot != null; i++)
                pluginsRoot = pluginsRoot.Parent;
            if (pluginsRoot != null)
                m_pluginsEditor.OpenFileDialog.InitialDirectory = pluginsRoot.FullName + "\\Plugins";
            Helper.SetHelp(this, "Documentation.Settings.Options.Plugins");
        }

        #endregion // Constructors

        #region Windows.Forms.Designer

        private IContainer components;
        private Jaltevio.Windows.FileNameCollectionEditor m_pluginsEditor;
        private Label m_labelStartupScripts;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PluginsOptionsPage));
            Jaltevio.System.StringCollection fileNames = new Jaltevio.System.StringCollection();
            m_pluginsEditor = new Jaltevio.Windows.FileNameCollectionEditor();
            m_labelStartupScripts = new Label();
            SuspendLayout();
            // 
            // m_pluginsEditor
            // 
            m_pluginsEditor.AccessibleDescription = null;
            m_pluginsEditor.AccessibleName = null;
            resources.ApplyResources(m_pluginsEditor, "m_pluginsEditor");
            m_pluginsEditor.BackgroundImage = null;
            fileNames.ItemName = "Item";
            fileNames.ItemsName = "Items";
            m_pluginsEditor.FileNames = fileNames;
            m_pluginsEditor.Font = null;
            m_pluginsEditor.Name = "m_pluginsEditor";
            // 
            // m_labelStartupScripts
            // 
            m_labelStartupScripts.AccessibleDescription = null;
            m_labelStartupScripts.AccessibleName = null;
            resources.ApplyResources(m_labelStartupScripts, "m_labelStartupScripts");
            m_labelStartupScripts.Font = null;
            m_labelStartupScripts.Name = "m_labelStartupScripts";
            // 
            // PluginsOptionsPage
            // 
            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = null;
            Controls.Add(m_labelStartupScripts);
            Controls.Add(m_pluginsEditor);
            Font = null;
            Name = "PluginsOptionsPage";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
