namespace Jaltevio.Images.ThreeD
{
    public partial class SurfaceMapViewerPropertiesView
    {
        private global::System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            // Suspending unhooks the static image collection's events, which would otherwise still
            // call this panel on later changes; the viewer's event is unhooked too.
            if(disposing)
            {
                SuspendUpdate = true;
                var viewer = m_viewer.Target as Jaltevio.System.IPropertyChangeEvents;
                if(viewer != null) viewer.PropertyChanged -= OnViewerPropertyChanged;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
        	this.m_labelTexture = new global::System.Windows.Forms.Label();
        	this.m_comboBoxTexture = new global::System.Windows.Forms.ComboBox();
        	this.m_labelLocation = new global::System.Windows.Forms.Label();
        	this.m_labelX = new global::System.Windows.Forms.Label();
        	this.m_numericUpDownX = new global::System.Windows.Forms.NumericUpDown();
        	this.m_numericUpDownY = new global::System.Windows.Forms.NumericUpDown();
        	this.m_labelY = new global::System.Windows.Forms.Label();
        	this.m_numericUpDownZ = new global::System.Windows.Forms.NumericUpDown();
        	this.m_labelZ = new global::System.Windows.Forms.Label();
        	((global::System.ComponentModel.ISupportInitialize) (this.m_numericUpDownX)).BeginInit();
        	((global::System.ComponentModel.ISupportInitialize) (this.m_numericUpDownY)).BeginInit();
        	((global::System.ComponentModel.ISupportInitialize) (this.m_numericUpDownZ)).BeginInit();
        	this.SuspendLayout();
        	// 
        	// m_labelTexture
        	// 
        	this.m_labelTexture.AutoSize = true;
        	this.m_labelTexture.Location = new global::System.Drawing.Point(10, 15);
        	this.m_labelTexture.Name = "m_labelTexture";
        	this.m_labelTexture.Size = new global::System.Drawing.Size(48, 15);
        	this.m_labelTexture.TabIndex = 0;
        	this.m_labelTexture.Text = "Texture";
        	// 
        	// m_comboBoxTexture
        	// 
        	this.m_comboBoxTexture.FormattingEnabled = true;
        	this.m_comboBoxTexture.Location = new global::System.Drawing.Point(92, 15);
        	this.m_comboBoxTexture.Name = "m_comboBoxTexture";
        	this.m_comboBoxTexture.Size = new global::System.Drawing.Size(171, 21);
        	this.m_comboBoxTexture.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.m_comboBoxTexture.TabIndex = 1;
        	// 
        	// m_labelLocation
        	// 
        	this.m_labelLocation.AutoSize = true;
        	this.m_labelLocation.Location = new global::System.Drawing.Point(10, 51);
        	this.m_labelLocation.Name = "m_labelLocation";
        	this.m_labelLocation.Size = new global::System.Drawing.Size(54, 15);
        	this.m_labelLocation.TabIndex = 2;
        	this.m_labelLocation.Text = "Location";
        	// 
        	// m_labelX
        	// 
        	this.m_labelX.AutoSize = true;
        	this.m_labelX.Location = new global::System.Drawing.Point(43, 77);
        	this.m_labelX.Name = "m_labelX";
        	this.m_labelX.Size = new global::System.Drawing.Size(15, 15);
        	this.m_labelX.TabIndex = 3;
        	this.m_labelX.Text = "X";
        	// 
        	// m_numericUpDownX
        	// 
        	this.m_numericUpDownX.Location = new global::System.Drawing.Point(92, 75);
        	this.m_numericUpDownX.Name = "m_numericUpDownX";
        	this.m_numericUpDownX.Size = new global::System.Drawing.Size(85, 20);
        	this.m_numericUpDownX.TabIndex = 4;
        	// 
        	// m_numericUpDownY
        	// 
        	this.m_numericUpDownY.Location = new global::System.Drawing.Point(92, 101);
        	this.m_numericUpDownY.Name = "m_numericUpDownY";
        	this.m_numericUpDownY.Size = new global::System.Drawing.Size(85, 20);
        	this.m_numericUpDownY.TabIndex = 6;
        	// 
        	// m_labelY
        	// 
        	this.m_labelY.AutoSize = true;
        	this.m_labelY.Location = new global::System.Drawing.Point(43, 103);
        	this.m_labelY.Name = "m_labelY";
        	this.m_labelY.Size = new global::System.Drawing.Size(14, 15);
        	this.m_labelY.TabIndex = 5;
        	this.m_labelY.Text = "Y";
        	// 
        	// m_numericUpDownZ
        	// 
        	this.m_numericUpDownZ.Location = new global::System.Drawing.Point(92, 127);
        	this.m_numericUpDownZ.Name = "m_numericUpDownZ";
        	this.m_numericUpDownZ.Size = new global::System.Drawing.Size(85, 20);
        	this.m_numericUpDownZ.TabIndex = 8;
        	// 
        	// m_labelZ
        	// 
        	this.m_labelZ.AutoSize = true;
        	this.m_labelZ.Location = new global::System.Drawing.Point(43, 129);
        	this.m_labelZ.Name = "m_labelZ";
        	this.m_labelZ.Size = new global::System.Drawing.Size(14, 15);
        	this.m_labelZ.TabIndex = 7;
        	this.m_labelZ.Text = "Z";
        	// 
        	// SurfaceMapViewerPropertiesView
        	// 
        	this.Controls.Add(this.m_numericUpDownZ);
        	this.Controls.Add(this.m_labelZ);
        	this.Controls.Add(this.m_numericUpDownY);
        	this.Controls.Add(this.m_labelY);
        	this.Controls.Add(this.m_numericUpDownX);
        	this.Controls.Add(this.m_labelX);
        	this.Controls.Add(this.m_labelLocation);
        	this.Controls.Add(this.m_comboBoxTexture);
        	this.Controls.Add(this.m_labelTexture);
        	this.Name = "SurfaceMapViewerPropertiesView";
        	this.Size = new global::System.Drawing.Size(282, 335);
        	((global::System.ComponentModel.ISupportInitialize) (this.m_numericUpDownX)).EndInit();
        	((global::System.ComponentModel.ISupportInitialize) (this.m_numericUpDownY)).EndInit();
        	((global::System.ComponentModel.ISupportInitialize) (this.m_numericUpDownZ)).EndInit();
        	this.ResumeLayout(false);
        	this.PerformLayout();

        }

        #endregion
        private global::System.Windows.Forms.Label m_labelTexture;
        private global::System.Windows.Forms.ComboBox m_comboBoxTexture;
        private global::System.Windows.Forms.Label m_labelLocation;
        private global::System.Windows.Forms.Label m_labelX;
        private global::System.Windows.Forms.NumericUpDown m_numericUpDownX;
        private global::System.Windows.Forms.NumericUpDown m_numericUpDownY;
        private global::System.Windows.Forms.Label m_labelY;
        private global::System.Windows.Forms.NumericUpDown m_numericUpDownZ;
        private global::System.Windows.Forms.Label m_labelZ;
    }
}
