namespace Aphelion4.Controls
{
    partial class MultiFieldsZoneView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiFieldsZoneView));
            this.m_BtnReset = new System.Windows.Forms.Button();
            this.m_BtnPolyPt = new System.Windows.Forms.Button();
            this.m_BtnFocusOnlyPt = new System.Windows.Forms.Button();
            this.m_BtnStartNewPoly = new System.Windows.Forms.Button();
            this.m_PnlPolyPt = new System.Windows.Forms.Panel();
            this.m_CheckBoxIsFocus = new System.Windows.Forms.CheckBox();
            this.m_LblPointsNb = new System.Windows.Forms.Label();
            this.m_BtnBack = new System.Windows.Forms.Button();
            this.m_PnlColRows = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_NumUDRows = new System.Windows.Forms.NumericUpDown();
            this.m_NumUDCols = new System.Windows.Forms.NumericUpDown();
            this.m_BtnSetPt = new System.Windows.Forms.Button();
            this.m_CBoxDefMethod = new Jaltevio.System.EnumComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_PnlPolyPt.SuspendLayout();
            this.m_PnlColRows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumUDRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumUDCols)).BeginInit();
            this.SuspendLayout();
            // 
            // m_BtnReset
            // 
            resources.ApplyResources(this.m_BtnReset, "m_BtnReset");
            this.m_BtnReset.Name = "m_BtnReset";
            this.m_BtnReset.UseVisualStyleBackColor = true;
            this.m_BtnReset.Click += new System.EventHandler(this.OnButtonCancelClick);
            // 
            // m_BtnPolyPt
            // 
            resources.ApplyResources(this.m_BtnPolyPt, "m_BtnPolyPt");
            this.m_BtnPolyPt.Name = "m_BtnPolyPt";
            this.m_BtnPolyPt.UseVisualStyleBackColor = true;
            this.m_BtnPolyPt.Click += new System.EventHandler(this.OnButtonPolygonClick);
            // 
            // m_BtnFocusOnlyPt
            // 
            resources.ApplyResources(this.m_BtnFocusOnlyPt, "m_BtnFocusOnlyPt");
            this.m_BtnFocusOnlyPt.Name = "m_BtnFocusOnlyPt";
            this.m_BtnFocusOnlyPt.UseVisualStyleBackColor = true;
            this.m_BtnFocusOnlyPt.Click += new System.EventHandler(this.OnButtonFocusOnlyClick);
            // 
            // m_BtnStartNewPoly
            // 
            resources.ApplyResources(this.m_BtnStartNewPoly, "m_BtnStartNewPoly");
            this.m_BtnStartNewPoly.Name = "m_BtnStartNewPoly";
            this.m_BtnStartNewPoly.UseVisualStyleBackColor = true;
            this.m_BtnStartNewPoly.Click += new System.EventHandler(this.OnButtonStartNewPolygonClick);
            // 
            // m_PnlPolyPt
            // 
            resources.ApplyResources(this.m_PnlPolyPt, "m_PnlPolyPt");
            this.m_PnlPolyPt.Controls.Add(this.m_CheckBoxIsFocus);
            this.m_PnlPolyPt.Controls.Add(this.m_LblPointsNb);
            this.m_PnlPolyPt.Controls.Add(this.m_BtnPolyPt);
            this.m_PnlPolyPt.Controls.Add(this.m_BtnFocusOnlyPt);
            this.m_PnlPolyPt.Controls.Add(this.m_BtnStartNewPoly);
            this.m_PnlPolyPt.Controls.Add(this.m_BtnBack);
            this.m_PnlPolyPt.Name = "m_PnlPolyPt";
            // 
            // m_CheckBoxIsFocus
            // 
            resources.ApplyResources(this.m_CheckBoxIsFocus, "m_CheckBoxIsFocus");
            this.m_CheckBoxIsFocus.Name = "m_CheckBoxIsFocus";
            this.m_CheckBoxIsFocus.UseVisualStyleBackColor = true;
            // 
            // m_LblPointsNb
            // 
            resources.ApplyResources(this.m_LblPointsNb, "m_LblPointsNb");
            this.m_LblPointsNb.Name = "m_LblPointsNb";
            // 
            // m_BtnBack
            // 
            resources.ApplyResources(this.m_BtnBack, "m_BtnBack");
            this.m_BtnBack.Name = "m_BtnBack";
            this.m_BtnBack.UseVisualStyleBackColor = true;
            this.m_BtnBack.Click += new System.EventHandler(this.OnButtonBackClick);
            // 
            // m_PnlColRows
            // 
            resources.ApplyResources(this.m_PnlColRows, "m_PnlColRows");
            this.m_PnlColRows.Controls.Add(this.label3);
            this.m_PnlColRows.Controls.Add(this.label2);
            this.m_PnlColRows.Controls.Add(this.label1);
            this.m_PnlColRows.Controls.Add(this.m_NumUDRows);
            this.m_PnlColRows.Controls.Add(this.m_NumUDCols);
            this.m_PnlColRows.Controls.Add(this.m_BtnSetPt);
            this.m_PnlColRows.Name = "m_PnlColRows";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_NumUDRows
            // 
            resources.ApplyResources(this.m_NumUDRows, "m_NumUDRows");
            this.m_NumUDRows.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_NumUDRows.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NumUDRows.Name = "m_NumUDRows";
            this.m_NumUDRows.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NumUDRows.ValueChanged += new System.EventHandler(this.OnNumericUpDownRowCountValueChanged);
            // 
            // m_NumUDCols
            // 
            resources.ApplyResources(this.m_NumUDCols, "m_NumUDCols");
            this.m_NumUDCols.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_NumUDCols.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NumUDCols.Name = "m_NumUDCols";
            this.m_NumUDCols.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_NumUDCols.ValueChanged += new System.EventHandler(this.OnNumericUpDownColumnCountValueChanged);
            // 
            // m_BtnSetPt
            // 
            resources.ApplyResources(this.m_BtnSetPt, "m_BtnSetPt");
            this.m_BtnSetPt.Name = "m_BtnSetPt";
            this.m_BtnSetPt.UseVisualStyleBackColor = true;
            this.m_BtnSetPt.Click += new System.EventHandler(this.OnButtonSetUpperLeftClick);
            // 
            // m_CBoxDefMethod
            // 
            resources.ApplyResources(this.m_CBoxDefMethod, "m_CBoxDefMethod");
            this.m_CBoxDefMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CBoxDefMethod.FormattingEnabled = true;
            this.m_CBoxDefMethod.Name = "m_CBoxDefMethod";
            this.m_CBoxDefMethod.Type = null;
            this.m_CBoxDefMethod.SelectedValueChanged += new System.EventHandler(this.CBoxDefMethod_SelectedValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // MultiFieldsZoneView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.m_CBoxDefMethod);
            this.Controls.Add(this.m_BtnReset);
            this.Controls.Add(this.m_PnlPolyPt);
            this.Controls.Add(this.m_PnlColRows);
            this.Name = "MultiFieldsZoneView";
            this.m_PnlPolyPt.ResumeLayout(false);
            this.m_PnlPolyPt.PerformLayout();
            this.m_PnlColRows.ResumeLayout(false);
            this.m_PnlColRows.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumUDRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumUDCols)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_BtnReset;
        private System.Windows.Forms.Button m_BtnPolyPt;
        private System.Windows.Forms.Button m_BtnFocusOnlyPt;
        private System.Windows.Forms.Button m_BtnStartNewPoly;
        private System.Windows.Forms.Panel m_PnlPolyPt;
        private System.Windows.Forms.Panel m_PnlColRows;
        private System.Windows.Forms.NumericUpDown m_NumUDRows;
        private System.Windows.Forms.NumericUpDown m_NumUDCols;
        private System.Windows.Forms.Button m_BtnSetPt;
        private System.Windows.Forms.Button m_BtnBack;
        private Jaltevio.System.EnumComboBox m_CBoxDefMethod;
        private System.Windows.Forms.Label m_LblPointsNb;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox m_CheckBoxIsFocus;
    }
}
