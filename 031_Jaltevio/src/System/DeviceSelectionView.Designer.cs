namespace Jaltevio.System
{
    partial class DeviceSelectionView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.m_labelDevice = new global::System.Windows.Forms.Label();
            this.m_comboDevice = new EnumerableComboBox();
            this.SuspendLayout();
            // 
            // m_labelDevice
            // 
            this.m_labelDevice.AutoSize = true;
            this.m_labelDevice.Location = new global::System.Drawing.Point(0, 3);
            this.m_labelDevice.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_labelDevice.Name = "m_labelDevice";
            this.m_labelDevice.Size = new global::System.Drawing.Size(44, 15);
            this.m_labelDevice.TabIndex = 0;
            this.m_labelDevice.Text = "Device";
            // 
            // m_comboDevice
            // 
            this.m_comboDevice.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboDevice.AutoPopulate = false;
            this.m_comboDevice.AutoSelectFirstItem = false;
            this.m_comboDevice.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboDevice.Enumerable = null;
            this.m_comboDevice.FormattingEnabled = true;
            this.m_comboDevice.Location = new global::System.Drawing.Point(84, 0);
            this.m_comboDevice.Name = "m_comboDevice";
            this.m_comboDevice.Size = new global::System.Drawing.Size(243, 21);
            this.m_comboDevice.TabIndex = 1;
            this.m_comboDevice.SelectedValueChanged += new global::System.EventHandler(this.OnComboDeviceSelectedValueChanged);
            // 
            // DeviceSelectionView
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_comboDevice);
            this.Controls.Add(this.m_labelDevice);
            this.Name = "DeviceSelectionView";
            this.Size = new global::System.Drawing.Size(327, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private global::System.Windows.Forms.Label m_labelDevice;
        private EnumerableComboBox m_comboDevice;
    }
}
