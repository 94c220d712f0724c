/*
 * Collects a project folder and name, returned as the raw text box contents. A browse button opens
 * a folder picker that starts at the typed folder when there is one. OK and Cancel set the dialog
 * result, and the entered values are not checked here.
 */
using System;
using System.Windows.Forms;

namespace Jaltevio.ClassifierBuilder
{
  internal class NewProjectDialog : Form
  {
    private Label m_labelFolder;
    private TextBox m_textBoxFolder;
    private Label m_labelName;
    private TextBox m_textBoxName;
    private Button m_buttonOK;
    private Button m_buttonCancel;
    private Button m_buttonBrowseFolder;
    private FolderBrowserDialog m_folderBrowserDialog;

    internal string ProjectFolder
    {
      get { return m_textBoxFolder.Text; }
    }

    internal string ProjectName
    {
      get { return m_textBoxName.Text; }
    }

    global::System.ComponentModel.IContainer components = null;


    internal NewProjectDialog()
    {
      InitializeComponent();
      Helper.SetHelp(this, "Help.ds.Documents/creatingaproject.htm");
      this.Icon = global::System.Drawing.Icon.FromHandle(Jaltevio.ClassifierBuilder.Properties.Resources.NewProject.GetHicon());
    }

    private void OnButtonBrowseFolderClick(object sender, EventArgs e)
    {
      // Only a non-empty path is given to the picker as its start, so an empty box leaves the
      // picker at its default location.
      if (!String.IsNullOrEmpty(m_textBoxFolder.Text)) m_folderBrowserDialog.SelectedPath = m_textBoxFolder.Text;

      // Cancelling the picker keeps whatever text is already typed.
      if (m_folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
      {
        m_textBoxFolder.Text = m_folderBrowserDialog.SelectedPath;
      }
    }

    #region Windows Form Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(NewProjectDialog));
      this.m_labelFolder = new global::System.Windows.Forms.Label();
      this.m_textBoxFolder = new global::System.Windows.Forms.TextBox();
      this.m_labelName = new global::System.Windows.Forms.Label();
      this.m_textBoxName = new global::System.Windows.Forms.TextBox();
      this.m_buttonOK = new global::System.Windows.Forms.Button();
      this.m_buttonCancel = new global::System.Windows.Forms.Button();
      this.m_buttonBrowseFolder = new global::System.Windows.Forms.Button();
      this.m_folderBrowserDialog = new global::System.Windows.Forms.FolderBrowserDialog();
      this.SuspendLayout();
      // 
      // m_labelFolder
      // 
      resources.ApplyResources(this.m_labelFolder, "m_labelFolder");
      this.m_labelFolder.Name = "m_labelFolder";
      // 
      // m_textBoxFolder
      // 
      resources.ApplyResources(this.m_textBoxFolder, "m_textBoxFolder");
      this.m_textBoxFolder.AutoCompleteMode = global::System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.m_textBoxFolder.AutoCompleteSource = global::System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
      this.m_textBoxFolder.Name = "m_textBoxFolder";
      // 
      // m_labelName
      // 
      resources.ApplyResources(this.m_labelName, "m_labelName");
      this.m_labelName.Name = "m_labelName";
      // 
      // m_textBoxName
      // 
      resources.ApplyResources(this.m_textBoxName, "m_textBoxName");
      this.m_textBoxName.Name = "m_textBoxName";
      // 
      // m_buttonOK
      // 
      resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
      this.m_buttonOK.DialogResult = global::System.Windows.Forms.DialogResult.OK;
      this.m_buttonOK.Name = "m_buttonOK";
      this.m_buttonOK.UseVisualStyleBackColor = true;
      // 
      // m_buttonCancel
      // 
      resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
      this.m_buttonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
      this.m_buttonCancel.Name = "m_buttonCancel";
      this.m_buttonCancel.UseVisualStyleBackColor = true;
      // 
      // m_buttonBrowseFolder
      // 
      resources.ApplyResources(this.m_buttonBrowseFolder, "m_buttonBrowseFolder");
      this.m_buttonBrowseFolder.Image = global::Jaltevio.ClassifierBuilder.Properties.Resources.open;
      this.m_buttonBrowseFolder.Name = "m_buttonBrowseFolder";
      this.m_buttonBrowseFolder.UseVisualStyleBackColor = true;
      this.m_buttonBrowseFolder.Click += new global::System.EventHandler(this.OnButtonBrowseFolderClick);
      // 
      // NewProjectDialog
      // 
      this.AcceptButton = this.m_buttonOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.m_buttonCancel;
      this.Controls.Add(this.m_buttonBrowseFolder);
      this.Controls.Add(this.m_buttonCancel);
      this.Controls.Add(this.m_buttonOK);
      this.Controls.Add(this.m_textBoxName);
      this.Controls.Add(this.m_labelName);
      this.Controls.Add(this.m_textBoxFolder);
      this.Controls.Add(this.m_labelFolder);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "NewProjectDialog";
      this.ShowInTaskbar = false;
      this.TopMost = true;
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
