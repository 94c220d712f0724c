namespace Aphelion4.Settings
{
    partial class ShortcutsOptionsPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_treeView = new System.Windows.Forms.TreeView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lbl_shortWarning = new System.Windows.Forms.Label();
            this.lbl_cmdDescription = new System.Windows.Forms.Label();
            this.lbl_cmdName = new System.Windows.Forms.Label();
            this.cmb_usedShort = new System.Windows.Forms.ComboBox();
            this.lbl_usedShort = new System.Windows.Forms.Label();
            this.cmb_short = new System.Windows.Forms.ComboBox();
            this.btn_assign = new System.Windows.Forms.Button();
            this.btn_remove = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_newshort = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_reset = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txt_search = new System.Windows.Forms.TextBox();
            this.ckb_filterShortcut = new System.Windows.Forms.CheckBox();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_treeView
            // 
            this.m_treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_treeView.HideSelection = false;
            this.m_treeView.Location = new System.Drawing.Point(0, 0);
            this.m_treeView.Name = "m_treeView";
            this.m_treeView.Size = new System.Drawing.Size(350, 398);
            this.m_treeView.TabIndex = 1;
            this.m_treeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.m_treeView_BeforeSelect);
            this.m_treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_treeView_AfterSelect);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 27);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.m_treeView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lbl_shortWarning);
            this.splitContainer1.Panel2.Controls.Add(this.lbl_cmdDescription);
            this.splitContainer1.Panel2.Controls.Add(this.lbl_cmdName);
            this.splitContainer1.Panel2.Controls.Add(this.cmb_usedShort);
            this.splitContainer1.Panel2.Controls.Add(this.lbl_usedShort);
            this.splitContainer1.Panel2.Controls.Add(this.cmb_short);
            this.splitContainer1.Panel2.Controls.Add(this.btn_assign);
            this.splitContainer1.Panel2.Controls.Add(this.btn_remove);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.txt_newshort);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Enabled = false;
            this.splitContainer1.Size = new System.Drawing.Size(550, 398);
            this.splitContainer1.SplitterDistance = 350;
            this.splitContainer1.TabIndex = 2;
            // 
            // lbl_shortWarning
            // 
            this.lbl_shortWarning.ForeColor = System.Drawing.Color.Red;
            this.lbl_shortWarning.Location = new System.Drawing.Point(6, 218);
            this.lbl_shortWarning.Name = "lbl_shortWarning";
            this.lbl_shortWarning.Size = new System.Drawing.Size(183, 31);
            this.lbl_shortWarning.TabIndex = 12;
            this.lbl_shortWarning.Text = "The shortcuts may not work properly in overlapping cases";
            this.lbl_shortWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_shortWarning.Visible = false;
            // 
            // lbl_cmdDescription
            // 
            this.lbl_cmdDescription.Location = new System.Drawing.Point(6, 30);
            this.lbl_cmdDescription.Name = "lbl_cmdDescription";
            this.lbl_cmdDescription.Size = new System.Drawing.Size(174, 51);
            this.lbl_cmdDescription.TabIndex = 11;
            this.lbl_cmdDescription.Text = "...";
            // 
            // lbl_cmdName
            // 
            this.lbl_cmdName.AutoSize = true;
            this.lbl_cmdName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cmdName.Location = new System.Drawing.Point(6, 7);
            this.lbl_cmdName.Name = "lbl_cmdName";
            this.lbl_cmdName.Size = new System.Drawing.Size(93, 13);
            this.lbl_cmdName.TabIndex = 10;
            this.lbl_cmdName.Text = "CommandName";
            // 
            // cmb_usedShort
            // 
            this.cmb_usedShort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_usedShort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_usedShort.DropDownWidth = 400;
            this.cmb_usedShort.Enabled = false;
            this.cmb_usedShort.FormattingEnabled = true;
            this.cmb_usedShort.Location = new System.Drawing.Point(2, 194);
            this.cmb_usedShort.Name = "cmb_usedShort";
            this.cmb_usedShort.Size = new System.Drawing.Size(190, 21);
            this.cmb_usedShort.TabIndex = 9;
            // 
            // lbl_usedShort
            // 
            this.lbl_usedShort.AutoSize = true;
            this.lbl_usedShort.Enabled = false;
            this.lbl_usedShort.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_usedShort.Location = new System.Drawing.Point(3, 178);
            this.lbl_usedShort.Name = "lbl_usedShort";
            this.lbl_usedShort.Size = new System.Drawing.Size(130, 13);
            this.lbl_usedShort.TabIndex = 8;
            this.lbl_usedShort.Text = "Shortcut currently used by";
            // 
            // cmb_short
            // 
            this.cmb_short.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_short.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_short.FormattingEnabled = true;
            this.cmb_short.Location = new System.Drawing.Point(2, 97);
            this.cmb_short.Name = "cmb_short";
            this.cmb_short.Size = new System.Drawing.Size(162, 21);
            this.cmb_short.TabIndex = 7;
            // 
            // btn_assign
            // 
            this.btn_assign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_assign.Location = new System.Drawing.Point(169, 143);
            this.btn_assign.Name = "btn_assign";
            this.btn_assign.Size = new System.Drawing.Size(23, 23);
            this.btn_assign.TabIndex = 6;
            this.m_toolTip.SetToolTip(this.btn_assign, "Add");
            this.btn_assign.UseVisualStyleBackColor = true;
            this.btn_assign.Click += new System.EventHandler(this.btn_assign_Click);
            // 
            // btn_remove
            // 
            this.btn_remove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_remove.Location = new System.Drawing.Point(169, 96);
            this.btn_remove.Name = "btn_remove";
            this.btn_remove.Size = new System.Drawing.Size(23, 23);
            this.btn_remove.TabIndex = 5;
            this.m_toolTip.SetToolTip(this.btn_remove, "Remove");
            this.btn_remove.UseVisualStyleBackColor = true;
            this.btn_remove.Click += new System.EventHandler(this.btn_remove_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 130);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Add new shortcut";
            // 
            // txt_newshort
            // 
            this.txt_newshort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_newshort.Location = new System.Drawing.Point(2, 145);
            this.txt_newshort.Margin = new System.Windows.Forms.Padding(2);
            this.txt_newshort.Name = "txt_newshort";
            this.txt_newshort.ReadOnly = true;
            this.txt_newshort.ShortcutsEnabled = false;
            this.txt_newshort.Size = new System.Drawing.Size(162, 20);
            this.txt_newshort.TabIndex = 3;
            this.txt_newshort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_newShort_KeyDown);
            this.txt_newshort.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txt_newshort_PreviewKeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Shortcut";
            // 
            // btn_reset
            // 
            this.btn_reset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_reset.Location = new System.Drawing.Point(499, 2);
            this.btn_reset.Margin = new System.Windows.Forms.Padding(2);
            this.btn_reset.Name = "btn_reset";
            this.btn_reset.Size = new System.Drawing.Size(47, 23);
            this.btn_reset.TabIndex = 2;
            this.btn_reset.Text = "Reset";
            this.m_toolTip.SetToolTip(this.btn_reset, "Reset all shortcuts");
            this.btn_reset.UseVisualStyleBackColor = true;
            this.btn_reset.Click += new System.EventHandler(this.btn_reset_Click);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.txt_search);
            this.panel1.Controls.Add(this.ckb_filterShortcut);
            this.panel1.Controls.Add(this.btn_reset);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(550, 27);
            this.panel1.TabIndex = 4;
            // 
            // txt_search
            // 
            this.txt_search.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_search.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txt_search.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txt_search.Location = new System.Drawing.Point(3, 3);
            this.txt_search.Name = "txt_search";
            this.txt_search.Size = new System.Drawing.Size(266, 20);
            this.txt_search.TabIndex = 3;
            this.txt_search.Enter += new System.EventHandler(this.txt_search_Enter);
            this.txt_search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_search_KeyDown);
            this.txt_search.Leave += new System.EventHandler(this.txt_search_Leave);
            // 
            // ckb_filterShortcut
            // 
            this.ckb_filterShortcut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckb_filterShortcut.AutoSize = true;
            this.ckb_filterShortcut.Location = new System.Drawing.Point(300, 5);
            this.ckb_filterShortcut.Name = "ckb_filterShortcut";
            this.ckb_filterShortcut.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.ckb_filterShortcut.Size = new System.Drawing.Size(162, 17);
            this.ckb_filterShortcut.TabIndex = 2;
            this.ckb_filterShortcut.Text = "Only show current shortcuts";
            this.ckb_filterShortcut.UseVisualStyleBackColor = true;
            this.ckb_filterShortcut.CheckedChanged += new System.EventHandler(this.ckb_filterShortcut_CheckedChanged);
            // 
            // ShortcutsOptionsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Name = "ShortcutsOptionsPage";
            this.Size = new System.Drawing.Size(550, 425);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView m_treeView;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_newshort;
        private System.Windows.Forms.ComboBox cmb_short;
        private System.Windows.Forms.Button btn_assign;
        private System.Windows.Forms.Button btn_remove;
        private System.Windows.Forms.CheckBox ckb_filterShortcut;
        private System.Windows.Forms.ComboBox cmb_usedShort;
        private System.Windows.Forms.Label lbl_usedShort;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txt_search;
        private System.Windows.Forms.Button btn_reset;
        private System.Windows.Forms.ToolTip m_toolTip;
        private System.Windows.Forms.Label lbl_shortWarning;
        private System.Windows.Forms.Label lbl_cmdDescription;
        private System.Windows.Forms.Label lbl_cmdName;
    }
}
