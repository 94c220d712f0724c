/*
 * Options page that lists extensions in an ExtensionsView and enables or disables plugins in
 * Application.Settings.Plugins as soon as a box is checked or cleared. Because each change goes
 * straight into the settings, Apply and Cancel have nothing to do. UpdateContent enables the page
 * only in administrator mode and then refreshes the view, so AdministratorMode has to be set
 * before UpdateContent for it to take effect.
 */
using System.Windows.Forms;
using System.Drawing;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;

namespace Aphelion4.Settings
{
    public class ExtensionsOptionsPage : UserControl, IOptionsPage
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel m_panelHeader;
        private System.Windows.Forms.Label m_labelExtensionName;
        private System.Windows.Forms.Label m_labelExtensionStatus;
        LIString m_pageName = new LIString("OptionsPage.Extensions");
        private System.Windows.Forms.Panel m_panel;
        private ExtensionsView m_extensionView;

        #region Initialization

        /// <summary>
        /// Constructor
        /// </summary>
        public ExtensionsOptionsPage()
        {
            InitializeComponent();

            // Runs on every check change with all the affected plugin names and gives each the
            // same state. The change is not staged, so Cancel cannot undo it.
            m_extensionView.OnCheckedChanged = delegate(string[] pluginNames, bool isChecked)
            {
                foreach (string pluginName in pluginNames)
                    ExtensionsView.SelectExtension(Application.Settings.Plugins, pluginName, isChecked);
            };

            // Help
            Helper.SetHelp(new Control[] { this }, "Documentation.Settings.Options.Extensions");
        }

        #endregion


        #region IPropertyPage

        //----------------------------------------------------------------------
        public LIString PageName { get { return m_pageName; } }
        //----------------------------------------------------------------------
        public Image Image { get { return Aphelion4.Properties.Resources.Licenses_48; } }
        //----------------------------------------------------------------------
        public bool IsAdministratorOnly { get { return true; } }
        //----------------------------------------------------------------------
        bool m_administratorMode;
        /// <summary>
        /// Only stored here; it takes effect at the next UpdateContent.
        /// </summary>
        public bool AdministratorMode { set { m_administratorMode = value; } }
        //----------------------------------------------------------------------
        public void UpdateContent()
        {
            // m_administratorMode starts false, so the page stays disabled until AdministratorMode
            // is set to true and this method runs.
            this.Enabled = m_administratorMode;
            m_extensionView.UpdateContent();
        }
        //----------------------------------------------------------------------
        public void Apply()
        {
            // Useless for the moment since each check box is catched re-creating the extension list
        }
        //----------------------------------------------------------------------
        public void Cancel()
        {
            // Useless for the moment since each check box is catched re-creating the extension list
        }

        #endregion


        #region Clean up

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when there is one, then lets the base class release
            // the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionsOptionsPage));
            this.m_panelHeader = new System.Windows.Forms.Panel();
            this.m_labelExtensionName = new System.Windows.Forms.Label();
            this.m_labelExtensionStatus = new System.Windows.Forms.Label();
            this.m_panel = new System.Windows.Forms.Panel();
            this.m_extensionView = new Aphelion4.Settings.ExtensionsView();
            this.m_panelHeader.SuspendLayout();
            this.m_panel.SuspendLayout();
            this.SuspendLayout();
            //
            // m_panelHeader
            //
            this.m_panelHeader.AccessibleDescription = null;
            this.m_panelHeader.AccessibleName = null;
            resources.ApplyResources(this.m_panelHeader, "m_panelHeader");
            this.m_panelHeader.BackgroundImage = null;
            this.m_panelHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_panelHeader.Controls.Add(this.m_labelExtensionName);
            this.m_panelHeader.Controls.Add(this.m_labelExtensionStatus);
            this.m_panelHeader.Font = null;
            this.m_panelHeader.Name = "m_panelHeader";
            //
            // m_labelExtensionName
            //
            this.m_labelExtensionName.AccessibleDescription = null;
            this.m_labelExtensionName.AccessibleName = null;
            resources.ApplyResources(this.m_labelExtensionName, "m_labelExtensionName");
            this.m_labelExtensionName.Name = "m_labelExtensionName";
            //
            // m_labelExtensionStatus
            //
            this.m_labelExtensionStatus.AccessibleDescription = null;
            this.m_labelExtensionStatus.AccessibleName = null;
            resources.ApplyResources(this.m_labelExtensionStatus, "m_labelExtensionStatus");
            this.m_labelExtensionStatus.Name = "m_labelExtensionStatus";
            //
            // m_panel
            //
            this.m_panel.AccessibleDescription = null;
            this.m_panel.AccessibleName = null;
            resources.ApplyResources(this.m_panel, "m_panel");
            this.m_panel.BackgroundImage = null;
            this.m_panel.Controls.Add(this.m_extensionView);
            this.m_panel.Font = null;
            this.m_panel.Name = "m_panel";
            //
            // m_extensionView
            //
            this.m_extensionView.AccessibleDescription = null;
            this.m_extensionView.AccessibleName = null;
            resources.ApplyResources(this.m_extensionView, "m_extensionView");
            this.m_extensionView.BackgroundImage = null;
            this.m_extensionView.Font = null;
            this.m_extensionView.Name = "m_extensionView";
            //
            // ExtensionsOptionsPage
            //
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.m_panel);
            this.Controls.Add(this.m_panelHeader);
            this.Font = null;
            this.Name = "LicensesOptionsPage";
            this.m_panelHeader.ResumeLayout(false);
            this.m_panelHeader.PerformLayout();
            this.m_panel.ResumeLayout(false);
            this.m_panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
