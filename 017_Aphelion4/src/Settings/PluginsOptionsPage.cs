/*
 * Lets the user edit the list of plugin libraries, while hiding the built-in extension DLLs.
 * UpdateContent builds a working list and a snapshot of it, then hands the working list to a
 * file-name editor. Apply compares the working list with the snapshot and passes only the removals
 * and additions to Application.Settings.Plugins.Libraries. Extension DLLs are never in either
 * list, so Apply never touches them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using Jaltevio.System;
using Jaltevio.Windows;
using Aphelion4.Properties;
using System.IO;
using Aphelion4;

namespace Aphelion4.Settings
{
    [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
    public class PluginsOptionsPage : UserControl, IOptionsPage
    {
        /// <summary>
        /// Working list shown in the editor. It is rebuilt on each UpdateContent.
        /// </summary>
        private List<string> m_pluginNames;
        /// <summary>
        /// Snapshot taken at UpdateContent, used as the baseline for the difference computed in
        /// Apply.
        /// </summary>
        private List<string> m_initialPluginNames;

        public LIString PageName
        {
            get { return m_pageName; }
        }

        public System.Drawing.Image Image
        {
            get { return Resources.settings_plugins48; }
        }

        public bool IsAdministratorOnly
        {
            get { return false; }
        }

        public bool AdministratorMode
        {
            set { m_administratorMode = value; }
        }
        
        public void UpdateContent()
        {
            // Extension names are lowercased and given ".dll", so "Foo" becomes "foo.dll". Library
            // entries are lowercased too, so the match ignores case.
            string[] extensionDLLs = ExtensionsView.DLLNames.Select(s => s.ToLower() + ".dll").ToArray();
            m_pluginNames = Application.Settings.Plugins.Libraries.Where(s => !extensionDLLs.Contains(s.ToLower())).ToList(); 
            // ToList makes a separate copy, so the snapshot is not affected when the working list
            // is edited.
            m_initialPluginNames = m_pluginNames.ToList();
            m_pluginsEditor.FileNames = m_pluginNames;
            m_pluginsEditor.OpenFileDialog.Filter = Jaltevio.Library.LocalizedString("Settings.Plugins.ds.DLLs and scripts (*.dll,*.cs,*.vb,*.py)|*.dll;*.cs;*.vb;*.py");
            this.Enabled = m_administratorMode;
        }

        public void Apply()
        {
            // Except is set-based, so duplicates collapse. For example, a snapshot {a, b} and a
            // current list {b, c} remove a and add c.
            List<string> removedPluginNames = m_initialPluginNames.Except(m_pluginNames).ToList();
            List<string> addedPluginNames = m_pluginNames.Except(m_initialPluginNames).ToList();

            foreach (string removedName in removedPluginNames)
            {
                Application.Settings.Plugins.Libraries.Remove(removedName);
            }

            foreach (string addedName in addedPluginNames)
            {
                Application.Settings.Plugins.Libraries.Add(addedName);
            }
        }

        /// <summary>
        /// Pending edits stay only in the working list, which the next UpdateContent discards and
        /// rebuilds.
        /// </summary>
        public void Cancel()
        { }

        public PluginsOptionsPage()
        {
            InitializeComponent();
            // The initial folder is a "Plugins" directory three levels above the executable's
            // folder; if the tree is shallower, the dialog keeps its default folder.
            DirectoryInfo pluginsRoot = new DirectoryInfo(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
            // The loop stops early at a drive root. For example, C:\x\y\z\bin climbs to z, then y,
            // then x, giving C:\x\Plugins.
            for (int i = 0; i < 3 && pluginsRoot != null; i++)
                pluginsRoot = pluginsRoot.Parent;
            if (pluginsRoot != null)
                m_pluginsEditor.OpenFileDialog.InitialDirectory = pluginsRoot.FullName + @"\Plugins";
            Aphelion4.Helper.SetHelp(this, "Documentation.Settings.Options.Plugins");
        }

        readonly private LIString m_pageName = new LIString("OptionsPage.Plugins");
        private bool m_administratorMode = false;

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The blank collection set by the designer is replaced by the working list in
        /// UpdateContent.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginsOptionsPage));
            Jaltevio.System.StringCollection stringCollection1 = new Jaltevio.System.StringCollection();
            this.m_pluginsEditor = new Jaltevio.Windows.FileNameCollectionEditor();
            this.m_labelStartupScripts = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_pluginsEditor
            // 
            this.m_pluginsEditor.AccessibleDescription = null;
            this.m_pluginsEditor.AccessibleName = null;
            resources.ApplyResources(this.m_pluginsEditor, "m_pluginsEditor");
            this.m_pluginsEditor.BackgroundImage = null;
            stringCollection1.ItemName = "Item";
            stringCollection1.ItemsName = "Items";
            this.m_pluginsEditor.FileNames = stringCollection1;
            this.m_pluginsEditor.Font = null;
            this.m_pluginsEditor.Name = "m_pluginsEditor";
            // 
            // m_labelStartupScripts
            // 
            this.m_labelStartupScripts.AccessibleDescription = null;
            this.m_labelStartupScripts.AccessibleName = null;
            resources.ApplyResources(this.m_labelStartupScripts, "m_labelStartupScripts");
            this.m_labelStartupScripts.Font = null;
            this.m_labelStartupScripts.Name = "m_labelStartupScripts";
            // 
            // PluginsOptionsPage
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.m_labelStartupScripts);
            this.Controls.Add(this.m_pluginsEditor);
            this.Font = null;
            this.Name = "PluginsOptionsPage";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Jaltevio.Windows.FileNameCollectionEditor m_pluginsEditor;
        private System.Windows.Forms.Label m_labelStartupScripts;

        #endregion
    }
}
