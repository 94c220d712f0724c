/*
 * Builds the advanced options page by generating C# source for a class with one read-only property
 * for each visible settings item, compiling it in memory, and showing an instance of it in a
 * property grid. Each generated getter calls Application.Settings.Get<T>() with the item's own
 * type, so every row is fetched from the settings when the grid reads it. If compilation reports
 * any entry that is not a warning, the grid shows Application.Settings itself instead. All of this
 * happens in the constructor, and the IOptionsPage methods are empty.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.CodeDom.Compiler;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using System.Reflection;

namespace Aphelion4.Settings
{
    public class AdvancedOptionsPage : UserControl, IOptionsPage
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PropertyGrid m_propertyGrid;
        LIString m_pageName = new LIString("OptionsPage.Advanced");


        #region Initialization

        /// <summary>
        /// Source template for the generated class. The doubled braces are String.Format escapes
        /// that become single braces, and {0} receives the concatenated property blocks.
        /// </summary>
        string m_dynamicSettingsStr = @"
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Jaltevio.System;

namespace Aphelion4.Settings
{{
	class DynamicSettings
	{{
		{0}
	}}
}}
";

        /// <summary>
        /// Template for one property: {0} and {1} feed the grid's Description and Category
        /// attributes, {2} is the item's full type name used both as the property type and as the
        /// Get&lt;T&gt; argument, and {3} is the property name. ReadOnly(true) stops the grid from
        /// replacing the item itself.
        /// </summary>
        string m_propertyFormatStr = @"
[Description(""{0}""), Category(""{1}""), ReadOnly(true)]
public {2} {3}
{{
	get {{ return Application.Settings.Get<{2}>(); }}
}}";

        /// <summary>
        /// Constructor
        /// </summary>
        public AdvancedOptionsPage()
        {
            // Has to run first so that m_propertyGrid exists before SelectedObject is set at the
            // end of the constructor.
            InitializeComponent();

            // Help
            Aphelion4.Helper.SetHelp(new Control[] { this }, "Documentation.Settings.Options.Advanced");

            // Generate the dynamic class to display the general settings
            string str = "";
            // Items with Visible false get no property, so they appear neither in the generated
            // class nor in the grid.
            foreach (ISettingsCollectionItem item in Application.Settings.Items)
            {
                if (item.Visible)
                    str += String.Format(m_propertyFormatStr,
                        item.Description.LocalizedString,
                        item.Category.LocalizedString,
                        item.GetType().FullName,
                        Jaltevio.Library.LocalizedString(item.GetType().FullName));
            }

            // Initialize parameters
            CompilerParameters parames = new CompilerParameters();
            parames.GenerateExecutable = false;
            // The assembly is built and loaded in memory and reached through
            // results.CompiledAssembly, with no output file kept.
            parames.GenerateInMemory = true;

            // Add all application referenced assemblies to the ones to use to build the dynamic class
            foreach (System.Reflection.Assembly plugin in System.AppDomain.CurrentDomain.GetAssemblies())
            {
                // Every assembly loaded in the current domain is referenced, so the generated code
                // can name any settings item type, including plugin types. Assemblies whose
                // Location throws are skipped by the empty catch.
                try
                {
                    parames.ReferencedAssemblies.Add(plugin.Location);
                }
                catch { }
            }

            // Compile class from source code
            CompilerResults results = CodeDomProvider.CreateProvider("cs").CompileAssemblyFromSource(parames, new String[] { String.Format(m_dynamicSettingsStr, str) });
            bool isError = results.Errors.Count > 0;
            // Warnings alone leave isError false after the loop, because only an entry with
            // IsWarning false sets it. For example, two warnings and no errors still lead to the
            // compiled class being used.
            if (results.Errors.Count > 0)
            {
                isError = false;

                // Check if the error list contains any error. Warning are not considered as critical
                foreach (CompilerError error in results.Errors)
                {
                    if (error.IsWarning)
                        continue;
                    else
                    {
                        isError = true;
                        break;
                    }
                }
            }

            // Fill page with the generic settings or the dynamic class
            if (isError)
            {
                // Fallback: the grid edits the whole settings collection directly.
                m_propertyGrid.SelectedObject = Application.Settings;
            }
            else
            {
                foreach (System.Reflection.Module module in results.CompiledAssembly.GetModules())
                {
                    foreach (Type type in module.GetTypes())
                    {
                        // Only the generated type is instantiated. Activator can create it because
                        // the template declares no constructor, so it has the default
                        // parameterless one.
                        if (type.Name == "DynamicSettings")
                            m_propertyGrid.SelectedObject = Activator.CreateInstance(type);
                    }
                }
            }
        }

        #endregion


        #region Public properties

        public LIString PageName { get { return m_pageName; } }

        public Image Image { get { return Aphelion4.Properties.Resources.AdvancedOptions; } }

        public bool IsAdministratorOnly { get { return true; } }

        bool m_administratorMode = false;
        public bool AdministratorMode { set { m_administratorMode = value; } }

        public PropertyGrid PropertyGrid { get { return m_propertyGrid; } }

        #endregion


        #region Methods

        /// <summary>
        /// UpdateContent
        /// </summary>
        public void UpdateContent()
        {
        }

        /// <summary>
        /// Apply
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>
        /// Cancel
        /// </summary>
        public void Cancel()
        {
        }

        #endregion


        #region Clean up

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when there is one, then lets the base class release
            // the child controls, including the grid.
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
            this.m_propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            //
            // m_propertyGrid
            //
            this.m_propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.m_propertyGrid.Name = "m_propertyGrid";
            this.m_propertyGrid.Size = new System.Drawing.Size(285, 293);
            this.m_propertyGrid.TabIndex = 0;
            //
            // AdvancedOptions
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_propertyGrid);
            this.Name = "AdvancedOptions";
            this.Size = new System.Drawing.Size(285, 293);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
