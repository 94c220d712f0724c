/*
 * Dialog that collects a name and a data type for a new attribute of an object set, checking the
 * name as it is typed against the set's existing attributes. The object-set combo is filled from
 * the collection given to the constructor; a caller either fixes the set through ObjectSet, which
 * locks the combo, or lets the user pick one. The overridden ShowDialog runs the name check once
 * before showing, and AttributeName and SelectedDataType are read back afterwards.
 */
using System;

using System.Windows.Forms;
using System.ComponentModel;

using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
  using System = global::System;

  public class NewAttributeOptionsDialog : Form
  {
    /// <summary>
    /// Backing array for DataTypes; the same array becomes the type combo's item source.
    /// </summary>
    Type[] m_dataTypes;

    public IObjectSet ObjectSet
    {
      get { return m_objectSet.Target as IObjectSet; }
      set
      {
        m_objectSet.Target = value;
        // A given set is shown in a disabled simple box; null reopens the enabled drop-down list
        // so the user chooses.
        m_comboBoxObjectSet.DropDownStyle = value != null ? ComboBoxStyle.Simple : ComboBoxStyle.DropDownList;
        m_comboBoxObjectSet.Enabled = value == null;
        m_comboBoxObjectSet.SelectedValue = value;
      }
    }

    public Type[] DataTypes
    {
      get { return m_dataTypes; }
      set
      {
        m_dataTypes = value;
        m_comboBoxDataType.Enumerable = m_dataTypes;
        // With exactly one type the combo is a disabled simple box; the first entry is always
        // preselected, so the array needs at least one element.
        m_comboBoxDataType.DropDownStyle = m_dataTypes.Length == 1 ? ComboBoxStyle.Simple : ComboBoxStyle.DropDownList;
        m_comboBoxDataType.Enabled = m_dataTypes.Length > 1;
        m_comboBoxDataType.SelectedValue = m_dataTypes[0];
      }
    }

    public string AttributeName
    {
      get { return m_textBoxName.Text; }
    }

    public Type SelectedDataType
    {
      // Null when nothing is selected or the selection is not a Type.
      get { return m_comboBoxDataType.SelectedValue as Type; }
    }

    public new DialogResult ShowDialog(IWin32Window owner)
    {
      // The handler ignores its arguments, so nulls are passed.
      OnTextBoxNameTextChanged(null, null);
      return base.ShowDialog(owner);
    }

    #region Internal

    /// <summary>
    /// Weak, so the dialog does not hold the chosen object set; read back through ObjectSet.
    /// </summary>
    WeakReference m_objectSet = new WeakReference(null);
    Jaltevio.System.EnumerableComboBox m_comboBoxDataType;
    Label m_labelDataType;
    TextBox m_textBoxName;
    private ErrorProvider m_errorProvider;
    Label m_labelName;
    Button m_buttonCancel;
    Button m_buttonOK;

    Jaltevio.System.EnumerableComboBox m_comboBoxObjectSet;
    Label m_labelObjectSet;

    // Required designer variable.
    private System.ComponentModel.IContainer components = null;

    public NewAttributeOptionsDialog(IObjectSetCollection objectSets)
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      m_comboBoxObjectSet.Enumerable = objectSets;
    }

    private void OnComboBoxObjectSetSelectedIndexChanged(object sender, EventArgs e)
    {
      // The name box is usable only once a set is chosen, and the check reruns because a name can
      // be free in one set and taken in another.
      m_textBoxName.Enabled = m_comboBoxObjectSet.SelectedValue != null;
      m_objectSet.Target = m_comboBoxObjectSet.SelectedValue as IObjectSet;
      OnTextBoxNameTextChanged(null, null);
    }

    private void OnTextBoxNameTextChanged(object sender, EventArgs e)
    {
      // While the box is disabled, OK and the error marker are left as they are.
      if (!m_textBoxName.Enabled) return;
      // An empty name, or one already among the set's attribute keys, disables OK with a localized
      // error; otherwise OK is enabled and an empty string clears the marker.
      if (String.IsNullOrEmpty(m_textBoxName.Text))
      {
        m_buttonOK.Enabled = false;
        m_errorProvider.SetError(m_textBoxName, Library.LocalizedString("NewAttributeDialog.Specify a valid attribute name"));
      }
      else if ((m_objectSet.Target as IObjectSet).Attributes.ContainsKey(new LIString(m_textBoxName.Text, false)))
      {
        m_buttonOK.Enabled = false;
        m_errorProvider.SetError(m_textBoxName, Library.LocalizedString("NewAttributeDialog.Name already used"));
      }
      else
      {
        m_buttonOK.Enabled = true;
        m_errorProvider.SetError(m_textBoxName, "");
      }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewAttributeOptionsDialog));
            this.m_comboBoxDataType = new Jaltevio.System.EnumerableComboBox();
            this.m_labelDataType = new System.Windows.Forms.Label();
            this.m_textBoxName = new System.Windows.Forms.TextBox();
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_labelName = new System.Windows.Forms.Label();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonOK = new System.Windows.Forms.Button();
            this.m_comboBoxObjectSet = new Jaltevio.System.EnumerableComboBox();
            this.m_labelObjectSet = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_comboBoxDataType
            // 
            resources.ApplyResources(this.m_comboBoxDataType, "m_comboBoxDataType");
            this.m_comboBoxDataType.AutoPopulate = false;
            this.m_comboBoxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxDataType.Enumerable = null;
            this.m_comboBoxDataType.FormattingEnabled = true;
            this.m_comboBoxDataType.Name = "m_comboBoxDataType";
            // 
            // m_labelDataType
            // 
            resources.ApplyResources(this.m_labelDataType, "m_labelDataType");
            this.m_labelDataType.Name = "m_labelDataType";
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
            // m_labelName
            // 
            resources.ApplyResources(this.m_labelName, "m_labelName");
            this.m_labelName.Name = "m_labelName";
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
            // m_comboBoxObjectSet
            // 
            resources.ApplyResources(this.m_comboBoxObjectSet, "m_comboBoxObjectSet");
            this.m_comboBoxObjectSet.AutoPopulate = false;
            this.m_comboBoxObjectSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxObjectSet.Enumerable = null;
            this.m_comboBoxObjectSet.FormattingEnabled = true;
            this.m_comboBoxObjectSet.Name = "m_comboBoxObjectSet";
            this.m_comboBoxObjectSet.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxObjectSetSelectedIndexChanged);
            // 
            // m_labelObjectSet
            // 
            resources.ApplyResources(this.m_labelObjectSet, "m_labelObjectSet");
            this.m_labelObjectSet.Name = "m_labelObjectSet";
            // 
            // NewAttributeOptionsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_comboBoxObjectSet);
            this.Controls.Add(this.m_labelObjectSet);
            this.Controls.Add(this.m_comboBoxDataType);
            this.Controls.Add(this.m_labelDataType);
            this.Controls.Add(this.m_textBoxName);
            this.Controls.Add(this.m_labelName);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewAttributeOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion
  }
}
