/*
 * Shows an object set's name, file and object count, and lets the user rename it. Typing re-checks
 * the name against other sets, recomputes Modified from the stored name and raises change events.
 * ApplyChanges writes the name back and reloads the controls. The set is held through a weak
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jaltevio.Drawing;
using Jaltevio.Windows;

namespace Jaltevio.ObjectSets {
  public class ObjectSetGeneralPropertiesView : UserControl, Jaltevio.System.IPropertyChangeEvents {
    public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging {
      add    { if(m_propertyChanging == null) m_propertyChanging = new System.WeakMulticastDelegate(); m_propertyChanging.Add(value); }
      remove { if(m_propertyChanging != null) m_propertyChanging.Remove(value); }
    }
    public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged {
      add    { if(m_propertyChanged == null) m_propertyChanged = new System.WeakMulticastDelegate(); m_propertyChanged.Add(value); }
      remove { if(m_propertyChanged != null) m_propertyChanged.Remove(value); }
    }
    public bool Modified {
      get { return m_modified;  }
      set {
        // After the helper call the Apply button follows m_modified, so it is enabled only while
        // there are unapplied edits.
        Jaltevio.System.PropertyChangeEventsHelper.Assign<bool>(this, "Modified", "m_modified", value, m_propertyChanging, m_propertyChanged);
        m_buttonApply.Enabled = m_modified;
      }
    }
    public bool ButtonApplyVisible { get { return m_buttonApply.Visible; } set { m_buttonApply.Visible = value; } }
    /// <summary>
    /// Only the name is written; reloading and recomputing afterwards usually leaves Modified
    /// false.
    /// </summary>
    public void ApplyChanges() {
      if(Modified) {
        IObjectSet objectSet = m_objectSet.Target as IObjectSet;
        if(NameModified()) Jaltevio.System.ExtendedPropertiesHelper.Name[objectSet] = new Jaltevio.System.LIString(m_textBoxName.Text, false);
        UpdateControls();
        UpdateModified();
      }
    }

    /// <summary>
    /// TextChanged is hooked after the first fill, so loading the stored name does not run the name
    /// check or mark the view modified.
    /// </summary>
    public ObjectSetGeneralPropertiesView(IObjectSet objectSet) {
      InitializeComponent();
      m_objectSet.Target = objectSet;
      UpdateControls();
      m_textBoxName.TextChanged += new EventHandler(OnTextBoxNameTextChanged);
    }
    /// <summary>
    /// The drawable is cast to IAttribute to reach its set; this form also shows the Apply button.
    /// </summary>
    public ObjectSetGeneralPropertiesView(Jaltevio.Drawing.IDrawable drawable) : this(((IAttribute)drawable).ObjectSet) {
      m_buttonApply.Visible = true;
    }

    private void OnTextBoxNameTextChanged(object sender, EventArgs e) {
      CheckName();
      UpdateModified();
    }
    private void OnButtonApplyClick(object sender, EventArgs e) {
      ApplyChanges();
    }

    private void Reset() {
      UpdateControls();
      UpdateModified();
    }
    private void UpdateControls() {
      IObjectSet objectSet = m_objectSet.Target as IObjectSet;
      Jaltevio.System.LIString name = Jaltevio.System.ExtendedPropertiesHelper.Name[objectSet];
      m_textBoxName.Text = name != null ? name.LocalizedString : "";
      m_textBoxFile.Text = (objectSet as Jaltevio.IO.ISaveable).FileName;
      // Places the caret near the end so a long path shows its end: length 40 gives 39, while an
      // empty path gives 0.
      m_textBoxFile.SelectionStart = global::System.Math.Max(0, m_textBoxFile.Text.Length - 1);
      m_textBoxFile.ScrollToCaret();
      m_textBoxObjectCount.Text = objectSet.Objects.Count.ToString();
    }
    /// <summary>
    /// Duplicates are compared by localized name, skipping this set, with unnamed sets counted as
    /// "". The error is only displayed and does not block Apply.
    /// </summary>
    private void CheckName() {
      if(Jaltevio.Library.ScriptableApplication == null) return;
      foreach(IObjectSet e in Jaltevio.Library.ScriptableApplication.ObjectSets) {
        if(e == m_objectSet.Target) continue;
        Jaltevio.System.LIString name = Jaltevio.System.ExtendedPropertiesHelper.Name[e];
        if((name != null ? name.LocalizedString : "") == m_textBoxName.Text) { m_errorProvider.SetError(m_textBoxName, Jaltevio.Library.LocalizedString("ObjectSetGeneralPropertiesView.ObjectSet Name already used")); return; }
      }
      m_errorProvider.SetError(m_textBoxName, "");
    }

    /// <summary>
    /// An unnamed set counts as "", so an empty text box on an unnamed set is not a modification.
    /// </summary>
    private bool NameModified() {
      Jaltevio.System.LIString name = Jaltevio.System.ExtendedPropertiesHelper.Name[m_objectSet.Target];
      return m_textBoxName.Text != (name != null ? name.LocalizedString : "");
    }
    private void UpdateModified() {
      Modified = NameModified();
    }

    protected override void Dispose(bool disposing) {
      if(disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ObjectSetGeneralPropertiesView));
      this.m_textBoxObjectCount = new global::System.Windows.Forms.TextBox();
      this.m_labelObjectCount = new global::System.Windows.Forms.Label();
      this.m_textBoxFile = new global::System.Windows.Forms.TextBox();
      this.m_labelFile = new global::System.Windows.Forms.Label();
      this.m_textBoxName = new global::System.Windows.Forms.TextBox();
      this.m_labelName = new global::System.Windows.Forms.Label();
      this.m_buttonApply = new global::System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // m_textBoxObjectCount
      // 
      resources.ApplyResources(this.m_textBoxObjectCount, "m_textBoxObjectCount");
      this.m_textBoxObjectCount.Name = "m_textBoxObjectCount";
      this.m_textBoxObjectCount.ReadOnly = true;
      this.m_textBoxObjectCount.TabStop = false;
      // 
      // m_labelObjectCount
      // 
      resources.ApplyResources(this.m_labelObjectCount, "m_labelObjectCount");
      this.m_labelObjectCount.Name = "m_labelObjectCount";
      // 
      // m_textBoxFile
      // 
      resources.ApplyResources(this.m_textBoxFile, "m_textBoxFile");
      this.m_textBoxFile.Name = "m_textBoxFile";
      this.m_textBoxFile.ReadOnly = true;
      this.m_textBoxFile.TabStop = false;
      // 
      // m_labelFile
      // 
      resources.ApplyResources(this.m_labelFile, "m_labelFile");
      this.m_labelFile.Name = "m_labelFile";
      // 
      // m_textBoxName
      // 
      resources.ApplyResources(this.m_textBoxName, "m_textBoxName");
      this.m_textBoxName.Name = "m_textBoxName";
      // 
      // m_labelName
      // 
      resources.ApplyResources(this.m_labelName, "m_labelName");
      this.m_labelName.Name = "m_labelName";
      // 
      // m_buttonApply
      // 
      resources.ApplyResources(this.m_buttonApply, "m_buttonApply");
      this.m_buttonApply.Name = "m_buttonApply";
      this.m_buttonApply.UseVisualStyleBackColor = true;
      this.m_buttonApply.Click += new global::System.EventHandler(this.OnButtonApplyClick);
      // 
      // ObjectSetGeneralPropertiesView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_buttonApply);
      this.Controls.Add(this.m_textBoxObjectCount);
      this.Controls.Add(this.m_labelObjectCount);
      this.Controls.Add(this.m_textBoxFile);
      this.Controls.Add(this.m_labelFile);
      this.Controls.Add(this.m_textBoxName);
      this.Controls.Add(this.m_labelName);
      this.Name = "ObjectSetGeneralPropertiesView";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    /// <summary>
    /// Starts with a null target so the constructor can set Target.
    /// </summary>
    private WeakReference m_objectSet = new WeakReference(null);
    private ErrorProvider m_errorProvider = new ErrorProvider();
    private bool m_modified = false;
    private Jaltevio.System.WeakMulticastDelegate m_propertyChanging;
    private Jaltevio.System.WeakMulticastDelegate m_propertyChanged;
    private TextBox m_textBoxObjectCount;
    private Label m_labelObjectCount;
    private TextBox m_textBoxFile;
    private Label m_labelFile;
    private TextBox m_textBoxName;
    private Label m_labelName;
    private Button m_buttonApply;
    private global::System.ComponentModel.IContainer components = null;
  }
}
