/*
 * Modal form that collects a text string, an alignment, an auto-scale flag and a font. Each public
 * property reads and writes its backing control directly, so callers set them before ShowDialog
 * and read them afterwards. The font lives in a separate FontDialog, and its name is shown in a
 * read-only text box. The OK button and the Enter key both end the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Jaltevio.Drawing;
using Jaltevio.System;

namespace Drawing
{
    public class TextDialog : Form
    {
        public string TextTyped
        {
            get { return m_textBox.Text; }
            set { m_textBox.Text = value; }
        }

        public bool TextAutoScale
        {
            get { return m_checkBoxAutoScale.Checked; }
            set { m_checkBoxAutoScale.Checked = value; }
        }

        public Font TextFont
        {
            get { return m_fontDialog.Font; }
            // The name box is refreshed here too, so it matches a font set by the caller.
            set { m_fontDialog.Font = value; m_textBoxFontName.Text = m_fontDialog.Font.Name; }
        }

        public AlignmentEnum Alignment
        {
            get { return (AlignmentEnum)m_comboBoxAlignment.SelectedValue; }
            set { m_comboBoxAlignment.SelectedValue = value; }
        }

        private FontDialog m_fontDialog = new FontDialog();

        public TextDialog()
        {
            InitializeComponent();
            // Set after InitializeComponent so the combo box lists the AlignmentEnum values that
            // the Alignment property casts SelectedValue to.
            m_comboBoxAlignment.Type = typeof(AlignmentEnum);
            // Lets the form see key presses before the focused control, so Enter typed in the text
            // box closes the dialog.
            KeyPreview = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.KeyChar == (char)Keys.Enter)
            {
                this.DialogResult = DialogResult.OK;
                this.Hide();
            }
        }

        private void m_buttonFont_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked; the name box is simply refreshed from whatever
            // font the FontDialog now holds.
            m_fontDialog.ShowDialog();
            m_textBoxFontName.Text = m_fontDialog.Font.Name;
        }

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
            this.m_textBox = new System.Windows.Forms.TextBox();
            this.m_checkBoxAutoScale = new System.Windows.Forms.CheckBox();
            this.m_buttonFont = new System.Windows.Forms.Button();
            this.m_buttonOK = new System.Windows.Forms.Button();
            this.m_labelAlignment = new System.Windows.Forms.Label();
            this.m_comboBoxAlignment = new Jaltevio.System.FlagsEnumComboBox();
            this.m_textBoxFontName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_textBox
            // 
            this.m_textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_textBox.Location = new System.Drawing.Point(9, 4);
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.Size = new System.Drawing.Size(269, 20);
            this.m_textBox.TabIndex = 0;
            // 
            // m_checkBoxAutoScale
            // 
            this.m_checkBoxAutoScale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_checkBoxAutoScale.AutoSize = true;
            this.m_checkBoxAutoScale.Location = new System.Drawing.Point(9, 97);
            this.m_checkBoxAutoScale.Name = "m_checkBoxAutoScale";
            this.m_checkBoxAutoScale.Size = new System.Drawing.Size(84, 19);
            this.m_checkBoxAutoScale.TabIndex = 1;
            this.m_checkBoxAutoScale.Text = "Auto Scale";
            this.m_checkBoxAutoScale.UseVisualStyleBackColor = true;
            // 
            // m_buttonFont
            // 
            this.m_buttonFont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_buttonFont.Location = new System.Drawing.Point(203, 65);
            this.m_buttonFont.Name = "m_buttonFont";
            this.m_buttonFont.Size = new System.Drawing.Size(75, 23);
            this.m_buttonFont.TabIndex = 2;
            this.m_buttonFont.Text = "Font";
            this.m_buttonFont.UseVisualStyleBackColor = true;
            this.m_buttonFont.Click += new System.EventHandler(this.m_buttonFont_Click);
            // 
            // m_buttonOK
            // 
            this.m_buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonOK.Location = new System.Drawing.Point(203, 124);
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.Size = new System.Drawing.Size(75, 23);
            this.m_buttonOK.TabIndex = 3;
            this.m_buttonOK.Text = "OK";
            this.m_buttonOK.UseVisualStyleBackColor = true;
            // 
            // m_labelAlignment
            // 
            this.m_labelAlignment.AutoSize = true;
            this.m_labelAlignment.Location = new System.Drawing.Point(5, 40);
            this.m_labelAlignment.Name = "m_labelAlignment";
            this.m_labelAlignment.Size = new System.Drawing.Size(62, 15);
            this.m_labelAlignment.TabIndex = 4;
            this.m_labelAlignment.Text = "Alignment";
            // 
            // m_comboBoxAlignment
            // 
            this.m_comboBoxAlignment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboBoxAlignment.CaseSensitive = false;
            this.m_comboBoxAlignment.CheckOnClick = false;
            this.m_comboBoxAlignment.DisplayMember = "";
            this.m_comboBoxAlignment.DropDownMaximumHeight = 0;
            this.m_comboBoxAlignment.DropDownMaximumWidth = 0;
            this.m_comboBoxAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxAlignment.FilterMode = Jaltevio.Windows.SmartComboBox.FilterModeEnum.None;
            this.m_comboBoxAlignment.HasCheckBoxes = true;
            this.m_comboBoxAlignment.HorizontalScrollbar = false;
            this.m_comboBoxAlignment.Location = new System.Drawing.Point(74, 37);
            this.m_comboBoxAlignment.Name = "m_comboBoxAlignment";
            this.m_comboBoxAlignment.Size = new System.Drawing.Size(204, 21);
            this.m_comboBoxAlignment.Sorted = false;
            this.m_comboBoxAlignment.TabIndex = 5;
            // 
            // m_textBoxFontName
            // 
            this.m_textBoxFontName.Location = new System.Drawing.Point(8, 67);
            this.m_textBoxFontName.Name = "m_textBoxFontName";
            this.m_textBoxFontName.ReadOnly = true;
            this.m_textBoxFontName.Size = new System.Drawing.Size(189, 20);
            this.m_textBoxFontName.TabIndex = 6;
            // 
            // TextDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 155);
            this.Controls.Add(this.m_textBoxFontName);
            this.Controls.Add(this.m_comboBoxAlignment);
            this.Controls.Add(this.m_labelAlignment);
            this.Controls.Add(this.m_buttonOK);
            this.Controls.Add(this.m_buttonFont);
            this.Controls.Add(this.m_checkBoxAutoScale);
            this.Controls.Add(this.m_textBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TextDialog";
            this.Text = "Enter Text";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private IContainer components;

        private TextBox m_textBox;
        private CheckBox m_checkBoxAutoScale;
        private Button m_buttonFont;
        private Button m_buttonOK;
        private Label m_labelAlignment;
        private FlagsEnumComboBox m_comboBoxAlignment;
        private TextBox m_textBoxFontName;
    }
}
