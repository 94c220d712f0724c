namespace Aphelion4.Controls.Importation.ThreeD
{
    partial class ManualRegistrationDialog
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualRegistrationDialog));
            this.m_panelfirstPic = new System.Windows.Forms.Panel();
            this.m_buttonPrevious = new System.Windows.Forms.Button();
            this.m_buttonNext = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_labelCurrTrans = new System.Windows.Forms.Label();
            this.m_panelSecondPic = new System.Windows.Forms.Panel();
            this.m_toolTipCorr = new System.Windows.Forms.ToolTip(this.components);
            this.m_checkBoxAutoAdjust = new System.Windows.Forms.CheckBox();
            this.m_CBoxROI = new System.Windows.Forms.ComboBox();
            this.m_CheckBoxSynchZoom = new System.Windows.Forms.CheckBox();
            this.m_richTxtBoxInfo = new System.Windows.Forms.RichTextBox();
            this.m_labelSliceLeft = new System.Windows.Forms.Label();
            this.m_sliceCountLbl = new System.Windows.Forms.Label();
            this.m_splitContainer = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).BeginInit();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panelfirstPic
            // 
            resources.ApplyResources(this.m_panelfirstPic, "m_panelfirstPic");
            this.m_panelfirstPic.Name = "m_panelfirstPic";
            this.m_toolTipCorr.SetToolTip(this.m_panelfirstPic, resources.GetString("m_panelfirstPic.ToolTip"));
            // 
            // m_buttonPrevious
            // 
            resources.ApplyResources(this.m_buttonPrevious, "m_buttonPrevious");
            this.m_buttonPrevious.Name = "m_buttonPrevious";
            this.m_toolTipCorr.SetToolTip(this.m_buttonPrevious, resources.GetString("m_buttonPrevious.ToolTip"));
            this.m_buttonPrevious.UseVisualStyleBackColor = true;
            this.m_buttonPrevious.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // m_buttonNext
            // 
            resources.ApplyResources(this.m_buttonNext, "m_buttonNext");
            this.m_buttonNext.Name = "m_buttonNext";
            this.m_toolTipCorr.SetToolTip(this.m_buttonNext, resources.GetString("m_buttonNext.ToolTip"));
            this.m_buttonNext.UseVisualStyleBackColor = true;
            this.m_buttonNext.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_toolTipCorr.SetToolTip(this.m_buttonCancel, resources.GetString("m_buttonCancel.ToolTip"));
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            this.m_buttonCancel.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_toolTipCorr.SetToolTip(this.m_buttonOk, resources.GetString("m_buttonOk.ToolTip"));
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // m_labelCurrTrans
            // 
            resources.ApplyResources(this.m_labelCurrTrans, "m_labelCurrTrans");
            this.m_labelCurrTrans.Name = "m_labelCurrTrans";
            this.m_toolTipCorr.SetToolTip(this.m_labelCurrTrans, resources.GetString("m_labelCurrTrans.ToolTip"));
            // 
            // m_panelSecondPic
            // 
            resources.ApplyResources(this.m_panelSecondPic, "m_panelSecondPic");
            this.m_panelSecondPic.Name = "m_panelSecondPic";
            this.m_toolTipCorr.SetToolTip(this.m_panelSecondPic, resources.GetString("m_panelSecondPic.ToolTip"));
            // 
            // m_checkBoxAutoAdjust
            // 
            resources.ApplyResources(this.m_checkBoxAutoAdjust, "m_checkBoxAutoAdjust");
            this.m_checkBoxAutoAdjust.Name = "m_checkBoxAutoAdjust";
            this.m_toolTipCorr.SetToolTip(this.m_checkBoxAutoAdjust, resources.GetString("m_checkBoxAutoAdjust.ToolTip"));
            this.m_checkBoxAutoAdjust.UseVisualStyleBackColor = true;
            // 
            // m_CBoxROI
            // 
            resources.ApplyResources(this.m_CBoxROI, "m_CBoxROI");
            this.m_CBoxROI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CBoxROI.FormattingEnabled = true;
            this.m_CBoxROI.Name = "m_CBoxROI";
            this.m_toolTipCorr.SetToolTip(this.m_CBoxROI, resources.GetString("m_CBoxROI.ToolTip"));
            this.m_CBoxROI.SelectedIndexChanged += new System.EventHandler(this.roiCBox_SelectedIndexChanged);
            // 
            // m_CheckBoxSynchZoom
            // 
            resources.ApplyResources(this.m_CheckBoxSynchZoom, "m_CheckBoxSynchZoom");
            this.m_CheckBoxSynchZoom.Checked = true;
            this.m_CheckBoxSynchZoom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_CheckBoxSynchZoom.Name = "m_CheckBoxSynchZoom";
            this.m_toolTipCorr.SetToolTip(this.m_CheckBoxSynchZoom, resources.GetString("m_CheckBoxSynchZoom.ToolTip"));
            this.m_CheckBoxSynchZoom.UseVisualStyleBackColor = true;
            this.m_CheckBoxSynchZoom.CheckedChanged += new System.EventHandler(this.zoomSymChecked_CheckedChanged);
            // 
            // m_richTxtBoxInfo
            // 
            resources.ApplyResources(this.m_richTxtBoxInfo, "m_richTxtBoxInfo");
            this.m_richTxtBoxInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_richTxtBoxInfo.Name = "m_richTxtBoxInfo";
            this.m_richTxtBoxInfo.ReadOnly = true;
            this.m_toolTipCorr.SetToolTip(this.m_richTxtBoxInfo, resources.GetString("m_richTxtBoxInfo.ToolTip"));
            // 
            // m_labelSliceLeft
            // 
            resources.ApplyResources(this.m_labelSliceLeft, "m_labelSliceLeft");
            this.m_labelSliceLeft.Name = "m_labelSliceLeft";
            this.m_toolTipCorr.SetToolTip(this.m_labelSliceLeft, resources.GetString("m_labelSliceLeft.ToolTip"));
            // 
            // m_sliceCountLbl
            // 
            resources.ApplyResources(this.m_sliceCountLbl, "m_sliceCountLbl");
            this.m_sliceCountLbl.Name = "m_sliceCountLbl";
            this.m_toolTipCorr.SetToolTip(this.m_sliceCountLbl, resources.GetString("m_sliceCountLbl.ToolTip"));
            // 
            // m_splitContainer
            // 
            resources.ApplyResources(this.m_splitContainer, "m_splitContainer");
            this.m_splitContainer.Name = "m_splitContainer";
            // 
            // m_splitContainer.Panel1
            // 
            resources.ApplyResources(this.m_splitContainer.Panel1, "m_splitContainer.Panel1");
            this.m_splitContainer.Panel1.Controls.Add(this.m_panelfirstPic);
            this.m_toolTipCorr.SetToolTip(this.m_splitContainer.Panel1, resources.GetString("m_splitContainer.Panel1.ToolTip"));
            // 
            // m_splitContainer.Panel2
            // 
            resources.ApplyResources(this.m_splitContainer.Panel2, "m_splitContainer.Panel2");
            this.m_splitContainer.Panel2.Controls.Add(this.m_panelSecondPic);
            this.m_toolTipCorr.SetToolTip(this.m_splitContainer.Panel2, resources.GetString("m_splitContainer.Panel2.ToolTip"));
            this.m_splitContainer.TabStop = false;
            this.m_toolTipCorr.SetToolTip(this.m_splitContainer, resources.GetString("m_splitContainer.ToolTip"));
            // 
            // ManualRegistrationDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splitContainer);
            this.Controls.Add(this.m_sliceCountLbl);
            this.Controls.Add(this.m_labelSliceLeft);
            this.Controls.Add(this.m_richTxtBoxInfo);
            this.Controls.Add(this.m_CheckBoxSynchZoom);
            this.Controls.Add(this.m_CBoxROI);
            this.Controls.Add(this.m_checkBoxAutoAdjust);
            this.Controls.Add(this.m_labelCurrTrans);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.m_buttonNext);
            this.Controls.Add(this.m_buttonPrevious);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManualRegistrationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.m_toolTipCorr.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).EndInit();
            this.m_splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel m_panelfirstPic;
        private System.Windows.Forms.Button m_buttonPrevious;
        private System.Windows.Forms.Button m_buttonNext;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.Label m_labelCurrTrans;
        private System.Windows.Forms.Panel m_panelSecondPic;
        private System.Windows.Forms.ToolTip m_toolTipCorr;
        private System.Windows.Forms.CheckBox m_checkBoxAutoAdjust;
        private System.Windows.Forms.ComboBox m_CBoxROI;
        private System.Windows.Forms.CheckBox m_CheckBoxSynchZoom;
        private System.Windows.Forms.RichTextBox m_richTxtBoxInfo;
        private System.Windows.Forms.Label m_labelSliceLeft;
        private System.Windows.Forms.Label m_sliceCountLbl;
        private System.Windows.Forms.SplitContainer m_splitContainer;

    }
}
