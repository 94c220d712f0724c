/*
 * Dialog that asks for a name for a new device configuration and, optionally, an existing
 * configuration to copy from. The constructor builds a private collection for the device and binds
 * it to the copy-from combo box. Each edit of the name is checked against the localized names in
 * that collection, and a match is shown through the error provider. Return and Escape set
 * DialogResult and hide the form, and the caller then reads ConfigurationName and CopyFrom.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Jaltevio.System;

namespace Jaltevio.Images.Capture
{
	public class DeviceConfigurationCreationDialog : Form
	{
		#region Members
        DeviceConfigurationCollection m_configurations;
		#endregion

		#region Controls
		private Button m_buttonCreate;
		private Button m_buttonCancel;
		private TextBox m_textBoxDeviceConfigurationName;
		private Label m_labelDeviceStateName;
        private ErrorProvider m_errorProvider;
        private EnumerableComboBox m_comboBoxCopyFrom;
        private Label m_labelCopyFrom;
		#endregion

		#region Constructors
        public DeviceConfigurationCreationDialog(DeviceConfigurationCollection configurations, DeviceConfiguration currentConfiguration, IDevice device)
		{
			InitializeComponent();
            // A fresh collection is used so that adding the none entry leaves the caller's
            // collection unchanged.
            m_configurations = new DeviceConfigurationCollection(device);
            // With no existing configurations no none entry is added, so index 0 of the combo box
            // is not a placeholder in that case.
            if (configurations.Count > 0)
            {
                // The none entry is a copy of the current configuration, renamed so that the user
                // can choose to copy nothing.
                DeviceConfiguration noneConfiguration = new DeviceConfiguration(currentConfiguration);
                noneConfiguration.Name = new LIString("DeviceConfigurationCreationDialog.< None >");
                m_configurations.Add(noneConfiguration);
                foreach (DeviceConfiguration configuration in configurations)
                    m_configurations.Add(configuration);
            }

            m_comboBoxCopyFrom.Enumerable = m_configurations;
		}
		#endregion

		#region Properties
        public string ConfigurationName
		{
			get 
            {
                return m_textBoxDeviceConfigurationName.Text;
            }
		}
        public DeviceConfiguration CopyFrom
        {
            get
            {
                // Index 0 is the none entry and maps to null. For example, index 2 returns the
                // second configuration from the caller's collection.
                return m_comboBoxCopyFrom.SelectedIndex != 0
                    ? m_comboBoxCopyFrom.SelectedValue as DeviceConfiguration
                    : null;
            }
        }
		#endregion

		#region Operations
        public void SetError(string error)
        {
            m_errorProvider.SetError(m_textBoxDeviceConfigurationName, error);
        }
		#endregion

		#region Event Handlers
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				DialogResult = DialogResult.Cancel;
				this.Hide();
			}
			else if (keyData == Keys.Return)
			{
				// Return closes the dialog with OK only while the Create button is enabled.
				if (m_buttonCreate.Enabled == true)
				{
					DialogResult = DialogResult.OK;
					this.Hide();
				}
			}
			// The base handler still runs after Escape or Return have been handled here.
			return base.ProcessCmdKey(ref msg, keyData);
		}
		#endregion

		#region Control Event Handlers
		private void OnLoad(Object sender, EventArgs e)
		{
			m_textBoxDeviceConfigurationName.Focus();
			m_textBoxDeviceConfigurationName.SelectAll();
		}
		private void OnTextBoxDeviceStateNameTextChanged(object sender, EventArgs e)
		{
            // The error is cleared first so that it disappears as soon as the name becomes unique
            // again.
            SetError(null);

            // The loop also compares against the none entry, so typing its localized name is
            // flagged as a duplicate too.
            foreach (DeviceConfiguration configuration in m_configurations)
            {
                if (configuration.Name.LocalizedString == m_textBoxDeviceConfigurationName.Text)
                {
                    SetError(Library.LocalizedString("DeviceConfigurationCreationDialog.Name already used"));
                }
            }
		}
		#endregion

		#region Disposal

        private global::System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion

		#region Windows Form Designer Generated Code

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(DeviceConfigurationCreationDialog));
            this.m_buttonCreate = new global::System.Windows.Forms.Button();
            this.m_buttonCancel = new global::System.Windows.Forms.Button();
            this.m_textBoxDeviceConfigurationName = new global::System.Windows.Forms.TextBox();
            this.m_labelDeviceStateName = new global::System.Windows.Forms.Label();
            this.m_errorProvider = new global::System.Windows.Forms.ErrorProvider(this.components);
            this.m_labelCopyFrom = new global::System.Windows.Forms.Label();
            this.m_comboBoxCopyFrom = new Jaltevio.System.EnumerableComboBox();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_buttonCreate
            // 
            this.m_buttonCreate.AccessibleDescription = null;
            this.m_buttonCreate.AccessibleName = null;
            resources.ApplyResources(this.m_buttonCreate, "m_buttonCreate");
            this.m_buttonCreate.BackgroundImage = null;
            this.m_buttonCreate.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.m_errorProvider.SetError(this.m_buttonCreate, resources.GetString("m_buttonCreate.Error"));
            this.m_buttonCreate.Font = null;
            this.m_errorProvider.SetIconAlignment(this.m_buttonCreate, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonCreate.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_buttonCreate, ((int)(resources.GetObject("m_buttonCreate.IconPadding"))));
            this.m_buttonCreate.Name = "m_buttonCreate";
            this.m_buttonCreate.UseVisualStyleBackColor = true;
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.AccessibleDescription = null;
            this.m_buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.BackgroundImage = null;
            this.m_buttonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.m_errorProvider.SetError(this.m_buttonCancel, resources.GetString("m_buttonCancel.Error"));
            this.m_buttonCancel.Font = null;
            this.m_errorProvider.SetIconAlignment(this.m_buttonCancel, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonCancel.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_buttonCancel, ((int)(resources.GetObject("m_buttonCancel.IconPadding"))));
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // m_textBoxDeviceConfigurationName
            // 
            this.m_textBoxDeviceConfigurationName.AccessibleDescription = null;
            this.m_textBoxDeviceConfigurationName.AccessibleName = null;
            resources.ApplyResources(this.m_textBoxDeviceConfigurationName, "m_textBoxDeviceConfigurationName");
            this.m_textBoxDeviceConfigurationName.BackgroundImage = null;
            this.m_errorProvider.SetError(this.m_textBoxDeviceConfigurationName, resources.GetString("m_textBoxDeviceConfigurationName.Error"));
            this.m_textBoxDeviceConfigurationName.Font = null;
            this.m_errorProvider.SetIconAlignment(this.m_textBoxDeviceConfigurationName, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textBoxDeviceConfigurationName.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_textBoxDeviceConfigurationName, ((int)(resources.GetObject("m_textBoxDeviceConfigurationName.IconPadding"))));
            this.m_textBoxDeviceConfigurationName.Name = "m_textBoxDeviceConfigurationName";
            this.m_textBoxDeviceConfigurationName.TextChanged += new global::System.EventHandler(this.OnTextBoxDeviceStateNameTextChanged);
            // 
            // m_labelDeviceStateName
            // 
            this.m_labelDeviceStateName.AccessibleDescription = null;
            this.m_labelDeviceStateName.AccessibleName = null;
            resources.ApplyResources(this.m_labelDeviceStateName, "m_labelDeviceStateName");
            this.m_errorProvider.SetError(this.m_labelDeviceStateName, resources.GetString("m_labelDeviceStateName.Error"));
            this.m_labelDeviceStateName.Font = null;
            this.m_errorProvider.SetIconAlignment(this.m_labelDeviceStateName, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelDeviceStateName.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_labelDeviceStateName, ((int)(resources.GetObject("m_labelDeviceStateName.IconPadding"))));
            this.m_labelDeviceStateName.Name = "m_labelDeviceStateName";
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.ContainerControl = this;
            resources.ApplyResources(this.m_errorProvider, "m_errorProvider");
            // 
            // m_labelCopyFrom
            // 
            this.m_labelCopyFrom.AccessibleDescription = null;
            this.m_labelCopyFrom.AccessibleName = null;
            resources.ApplyResources(this.m_labelCopyFrom, "m_labelCopyFrom");
            this.m_errorProvider.SetError(this.m_labelCopyFrom, resources.GetString("m_labelCopyFrom.Error"));
            this.m_labelCopyFrom.Font = null;
            this.m_errorProvider.SetIconAlignment(this.m_labelCopyFrom, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelCopyFrom.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_labelCopyFrom, ((int)(resources.GetObject("m_labelCopyFrom.IconPadding"))));
            this.m_labelCopyFrom.Name = "m_labelCopyFrom";
            // 
            // m_comboBoxCopyFrom
            // 
            this.m_comboBoxCopyFrom.AccessibleDescription = null;
            this.m_comboBoxCopyFrom.AccessibleName = null;
            resources.ApplyResources(this.m_comboBoxCopyFrom, "m_comboBoxCopyFrom");
            this.m_comboBoxCopyFrom.AutoPopulate = false;
            this.m_comboBoxCopyFrom.BackgroundImage = null;
            this.m_comboBoxCopyFrom.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxCopyFrom.Enumerable = null;
            this.m_errorProvider.SetError(this.m_comboBoxCopyFrom, resources.GetString("m_comboBoxCopyFrom.Error"));
            this.m_comboBoxCopyFrom.Font = null;
            this.m_comboBoxCopyFrom.FormattingEnabled = true;
            this.m_errorProvider.SetIconAlignment(this.m_comboBoxCopyFrom, ((global::System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_comboBoxCopyFrom.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_comboBoxCopyFrom, ((int)(resources.GetObject("m_comboBoxCopyFrom.IconPadding"))));
            this.m_comboBoxCopyFrom.Name = "m_comboBoxCopyFrom";
            // 
            // DeviceConfigurationCreationDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_comboBoxCopyFrom);
            this.Controls.Add(this.m_labelCopyFrom);
            this.Controls.Add(this.m_textBoxDeviceConfigurationName);
            this.Controls.Add(this.m_labelDeviceStateName);
            this.Controls.Add(this.m_buttonCreate);
            this.Controls.Add(this.m_buttonCancel);
            this.Font = null;
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceConfigurationCreationDialog";
            this.ShowIcon = false;
            this.TopMost = true;
            this.Load += new global::System.EventHandler(this.OnLoad);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
