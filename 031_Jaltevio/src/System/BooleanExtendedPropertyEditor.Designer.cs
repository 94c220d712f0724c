namespace Jaltevio.System
{
  partial class BooleanExtendedPropertyEditor
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private global::System.ComponentModel.IContainer components = null;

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
      this.m_radioTrue = new global::System.Windows.Forms.RadioButton();
      this.m_radioFalse = new global::System.Windows.Forms.RadioButton();
      this.m_pictureBox = new global::System.Windows.Forms.PictureBox();
      this.m_tableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
      this.m_tableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_radioTrue
      // 
      this.m_radioTrue.AutoSize = true;
      this.m_radioTrue.CheckAlign = global::System.Drawing.ContentAlignment.MiddleRight;
      this.m_radioTrue.Location = new global::System.Drawing.Point(0, 3);
      this.m_radioTrue.Margin = new global::System.Windows.Forms.Padding(0, 3, 6, 3);
      this.m_radioTrue.Name = "m_radioTrue";
      this.m_radioTrue.Size = new global::System.Drawing.Size(50, 19);
      this.m_radioTrue.TabIndex = 0;
      this.m_radioTrue.TabStop = true;
      this.m_radioTrue.Text = "True";
      this.m_radioTrue.UseVisualStyleBackColor = true;
      this.m_radioTrue.CheckedChanged += new global::System.EventHandler(this.OnRadios_CheckedChanged);
      // 
      // m_radioFalse
      // 
      this.m_radioFalse.AutoSize = true;
      this.m_radioFalse.Location = new global::System.Drawing.Point(62, 3);
      this.m_radioFalse.Margin = new global::System.Windows.Forms.Padding(6, 3, 3, 3);
      this.m_radioFalse.Name = "m_radioFalse";
      this.m_radioFalse.Size = new global::System.Drawing.Size(55, 19);
      this.m_radioFalse.TabIndex = 1;
      this.m_radioFalse.TabStop = true;
      this.m_radioFalse.Text = "False";
      this.m_radioFalse.UseVisualStyleBackColor = true;
      this.m_radioFalse.CheckedChanged += new global::System.EventHandler(this.OnRadios_CheckedChanged);
      // 
      // m_pictureBox
      // 
      this.m_pictureBox.Location = new global::System.Drawing.Point(0, 2);
      this.m_pictureBox.Margin = new global::System.Windows.Forms.Padding(0);
      this.m_pictureBox.Name = "m_pictureBox";
      this.m_pictureBox.Size = new global::System.Drawing.Size(16, 20);
      this.m_pictureBox.TabIndex = 11;
      this.m_pictureBox.TabStop = false;
      // 
      // m_tableLayoutPanel
      // 
      this.m_tableLayoutPanel.AutoSize = true;
      this.m_tableLayoutPanel.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.m_tableLayoutPanel.ColumnCount = 2;
      this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
      this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
      this.m_tableLayoutPanel.Controls.Add(this.m_radioTrue, 0, 0);
      this.m_tableLayoutPanel.Controls.Add(this.m_radioFalse, 1, 0);
      this.m_tableLayoutPanel.Location = new global::System.Drawing.Point(0, -3);
      this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
      this.m_tableLayoutPanel.RowCount = 1;
      this.m_tableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tableLayoutPanel.Size = new global::System.Drawing.Size(120, 25);
      this.m_tableLayoutPanel.TabIndex = 12;
      // 
      // BooleanExtendedPropertyEditor
      // 
      this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_pictureBox);
      this.Controls.Add(this.m_tableLayoutPanel);
      this.Margin = new global::System.Windows.Forms.Padding(0);
      this.Name = "BooleanExtendedPropertyEditor";
      this.Size = new global::System.Drawing.Size(207, 21);
      ((global::System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
      this.m_tableLayoutPanel.ResumeLayout(false);
      this.m_tableLayoutPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private global::System.Windows.Forms.RadioButton m_radioTrue;
    private global::System.Windows.Forms.RadioButton m_radioFalse;
    private global::System.Windows.Forms.PictureBox m_pictureBox;
    private global::System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
  }
}
