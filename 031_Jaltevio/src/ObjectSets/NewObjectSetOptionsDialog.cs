/*
 * Dialog offering an optional name for a new object set, where a check box decides whether a name
 * is given at all. ShowDialog snapshots the check box and text into a restore collection before
 * showing and hands the dialog's outcome to that collection afterwards. Name edits are compared
 * with the localized names of the application's object sets and flagged by the error provider.
 */
using System.Windows.Forms;


using System.ComponentModel;

using System;


using Jaltevio.System;



namespace Jaltevio.ObjectSets
{
 using System = global::System;

 public class NewObjectSetOptionsDialog : Form
 {
  WeakReference m_objectSet = new WeakReference(null);
  PropertyRestoreCollection m_restoreCollection = new PropertyRestoreCollection();
  private System.Windows.Forms.TextBox m_textBoxName;
  private System.Windows.Forms.ErrorProvider m_errorProvider;
  private System.Windows.Forms.CheckBox m_checkBoxName;
  private System.Windows.Forms.Button m_buttonCancel;
  private System.Windows.Forms.Button m_buttonOK;

  public string ObjectSetName
  {
   // Null means no name was requested, whatever the text box holds.
   get { return m_checkBoxName.Checked ? m_textBoxName.Text : null; }
  }

  public new DialogResult ShowDialog(IWin32Window owner)
  {
   SaveState();
   DialogResult dialogResult = base.ShowDialog(owner);
   // The flag is true only when OK closed the dialog; RestoreState forwards it unchanged to the
   // restore collection's Clear.
   RestoreState(dialogResult == DialogResult.OK);
   return dialogResult;
  }

  public void UncheckAll()
  {
   m_checkBoxName.Checked = false;
  }
  #region Internal

  // Required designer variable.
  private System.ComponentModel.IContainer components = null;

  public NewObjectSetOptionsDialog()
  {
   // This call is required by the Windows.Forms Designer.
   InitializeComponent();
  }

  private void OnCheckBoxNameCheckedChanged(object sender, EventArgs e)
  {
   m_textBoxName.Enabled = m_checkBoxName.Checked;
   CheckName();
  }

  private void OnTextBoxNameTextChanged(object sender, EventArgs e)
  {
   CheckName();
  }

  private void CheckName()
  {
   // Without a scriptable application nothing is checked and the current error text stays.
   if (Library.ScriptableApplication == null) return;
   if (m_checkBoxName.Checked)
   {
    foreach (IObjectSet objectSet in Library.ScriptableApplication.ObjectSets)
    {
     // Exact string comparison; the first matching set sets the error and returns.
     if (ExtendedPropertiesHelper.Name[objectSet].LocalizedString == m_textBoxName.Text)
     {
      m_errorProvider.SetError(m_textBoxName, Library.LocalizedString("NewObjectSetOptionsDialog.ObjectSet Name already used"));
      return;
     }
    }
   }
   // Reached when the box is unchecked or no set matches; an empty string clears the marker.
   m_errorProvider.SetError(m_textBoxName, String.Empty);
  }

  private void SaveState()
  {
   // Both values are registered on each call to ShowDialog and released again by RestoreState.
   m_restoreCollection.Add(m_checkBoxName, "Checked");
   m_restoreCollection.Add(m_textBoxName, "Text");
  }

  private void RestoreState(bool cancelRestore)
  {
   m_restoreCollection.Clear(cancelRestore);
  }
  #endregion

  #region IDisposable Members

  protected override void Dispose(bool disposing)
  {
   if (disposing && (components != null))
   {
    components.Dispose();
   }
   base.Dispose(disposing);
  }
  #endregion

  #region Component Designer generated code
  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewObjectSetOptionsDialog));
            this.m_textBoxName = new System.Windows.Forms.TextBox();
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_checkBoxName = new System.Windows.Forms.CheckBox();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_textBoxName
            // 
            resources.ApplyResources(this.m_textBoxName, "m_textBoxName");
            this.m_textBoxName.Name = "m_textBoxName";
            this.m_textBoxName.TextChanged += new System.EventHandler(this.OnTextBoxNameTextChanged);
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.ContainerControl = this;
            // 
            // m_checkBoxName
            // 
            resources.ApplyResources(this.m_checkBoxName, "m_checkBoxName");
            this.m_checkBoxName.Name = "m_checkBoxName";
            this.m_checkBoxName.CheckedChanged += new System.EventHandler(this.OnCheckBoxNameCheckedChanged);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // m_buttonOK
            // 
            resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
            this.m_buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.UseVisualStyleBackColor = true;
            // 
            // NewObjectSetOptionsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_textBoxName);
            this.Controls.Add(this.m_checkBoxName);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewObjectSetOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

  }
  #endregion
 }
}
