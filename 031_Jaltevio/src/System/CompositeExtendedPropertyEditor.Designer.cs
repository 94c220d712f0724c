namespace Jaltevio.System
{
  partial class CompositeExtendedPropertyEditor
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
      this.SuspendLayout();
      // 
      // CompositeExtendedPropertyEditor
      // 
      this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.Name = "CompositeExtendedPropertyEditor";
      this.ResumeLayout(false);

    }

    #endregion
  }
}
