using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio.ObjectSets;
using Jaltevio.IO;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.Math;
using Jaltevio.Windows;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Options page dealing with start-up scripts
    /// </summary>
    public class StartupOptionsPage : UserControl, IOptionsPage
    {
       

        /// <summary>
        /// The key is resolved through the localization layer, not shown as is.
        /// </summary>
        private LIString m_pageName = new LIString("OptionsPage.Startup");

        /// <summary>
        /// Gets the name of the page.
        /// </summary>
        /// <value>The name of the page.</value>
        public LIString PageName
        {
            get { return m_pageName; }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <value>The image.</value>
        public System.Drawing.Image Image
        {
            get { return Aphelion4.Properties.Resources.settings_startup48; }
        }


        /// <summary>
        /// Determines whether this instance is administrator only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is administrator only; otherwise, <c>false</c>.
        /// </value>
        public bool IsAdministratorOnly
        {
            get { return false; }
        }


         /// <summary>
         /// Defaults to false, so the page stays disabled until the host sets AdministratorMode.
         /// </summary>
         private bool m_administratorMode = false;

        /// <summary>
        /// Sets a value indicating whether [administrator mode].
        /// </summary>
        /// <value><c>true</c> if [administrator mode]; otherwise, <c>false</c>.</value>
        public bool AdministratorMode
        {
            set { m_administratorMode = value; }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="StartupOptionsPage"/> class.
        /// </summary>
        public StartupOptionsPage()
        {
            InitializeComponent();
            Aphelion4.Helper.SetHelp(this, "Documentation.Settings.Options.Startup");
        }

        /// <summary>
        /// Updates the content.
        /// </summary>
        public void UpdateContent()
        {
            // The editor gets the settings collection itself, so edits in the page change the
            // settings directly. Apply and Cancel therefore have nothing to do.
            m_startupScriptsEditor.FileNames = Application.Settings.Startup.Scripts;
            // A filter string is description and patterns joined by '|', and patterns are split by
            // ';'.
            m_startupScriptsEditor.OpenFileDialog.Filter = Library.LocalizedString("Settings.Startup.ds.Script Files (*.apm, *.cs, *.vb, *.py)|*.apm;*.cs;*.vb;*.py");

            // Runs on every refresh, so a change to AdministratorMode only shows after the next
            // UpdateContent.
            this.Enabled = m_administratorMode;
        }

        private void OnStartupScriptsEditor_EditClicked(object sender, EventArgs e)
        {
            // Assumes the sender is a TextBox. Any other sender makes 'as' return null and Text
            // throws.
            string path = (sender as TextBox).Text;

            Application.Project.OpenFile(path);
        }

        /// <summary>
        /// Applies this instance.
        /// </summary>
        public void Apply()
        {
        }


        /// <summary>
        /// Cancels this instance.
        /// </summary>
        public void Cancel()
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only set by the designer when the page holds components that need it,
            // so it may be null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Aphelion4.Settings.StartupOptionsPage));
            Jaltevio.System.StringCollection stringCollection1 = new Jaltevio.System.StringCollection();
            this.m_startupScriptsEditor = new Jaltevio.Windows.FileNameCollectionEditor();
            this.m_labelStartupScripts = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_startupScriptsEditor
            // 
            resources.ApplyResources(this.m_startupScriptsEditor, "m_startupScriptsEditor");
            this.m_startupScriptsEditor.CheckFileExists = true;
            stringCollection1.ItemName = "Item";
            stringCollection1.ItemsName = "Items";
            this.m_startupScriptsEditor.FileNames = stringCollection1;
            this.m_startupScriptsEditor.HasEditButton = true;
            this.m_startupScriptsEditor.Name = "m_startupScriptsEditor";
            this.m_startupScriptsEditor.EditClicked += new System.EventHandler(this.OnStartupScriptsEditor_EditClicked);
            // 
            // m_labelStartupScripts
            // 
            resources.ApplyResources(this.m_labelStartupScripts, "m_labelStartupScripts");
            this.m_labelStartupScripts.Name = "m_labelStartupScripts";
            // 
            // StartupOptionsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_labelStartupScripts);
            this.Controls.Add(this.m_startupScriptsEditor);
            this.Name = "StartupOptionsPage";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private FileNameCollectionEditor m_startupScriptsEditor;
        private System.Windows.Forms.Label m_labelStartupScripts;
    }
}
