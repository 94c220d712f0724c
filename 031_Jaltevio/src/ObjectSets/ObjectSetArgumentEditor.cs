/*
 * Provides the editor control for an object-set argument of a scriptable function: a drop-down of
 * the shared object-set collection, plus, for output arguments, a placeholder new object set
 * listed first and an options button. SetMethod must be called first; it reads the method's
 * attributes or the parameter name to choose output mode, and it subscribes to the method's
 * selection and to collection events. Changes to the collection, to a name or to focus only mark
 * the list stale; the list is rebuilt on the next paint or lookup. Value and the combo selection
 * push to each other through ValueChanged and SelectedIndexChanged, holding only weak references
 * to the sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jaltevio.Commands;
using Jaltevio.Drawing;
using Jaltevio.Windows;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace Jaltevio.ObjectSets {
  [Jaltevio.System.Editor(typeof(IObjectSet))]
  public class ObjectSetArgumentEditor : UserControl, Jaltevio.System.Functions.IArgumentEditor {
    public event EventHandler ValueChanged {
      // The weak delegate list is created on the first subscription, so m_valueChanged stays null
      // until someone listens.
      add    { if(m_valueChanged == null) m_valueChanged = new System.WeakMulticastDelegate(); m_valueChanged.Add(value); }
      remove { if(m_valueChanged != null) m_valueChanged.Remove(value); }
    }
    public object Value {
      get { return m_value == null ? null : m_value.Target; }
      set {
        IObjectSet oldObjectSet = this.Value                as IObjectSet;
        IObjectSet newObjectSet = value                     as IObjectSet;
        // An output editor never holds null: a null or non-object-set value becomes the
        // placeholder new object set.
        if(newObjectSet == null && m_isOutput) { newObjectSet = this.NewObjectSet; }
        if(newObjectSet == oldObjectSet) return;
        // This.Value still reads the old set here, so the name listener must be detached before
        // m_value is replaced.
        if(oldObjectSet != null && (this.Value as Jaltevio.System.IExtendedPropertiesContainer).ExtendedProperties.ContainsKey(m_namePropertyName)) { ((oldObjectSet as Jaltevio.System.IExtendedPropertiesContainer).ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents).PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnSelectedObjectSetNamePropertyChanged); }

        // If nothing else keeps the set alive, Value later reads back as null.
        m_value = newObjectSet == null ? null : new WeakReference(newObjectSet);

        // This.Value now reads the new set, so the listener is attached to the name of the set
        // just stored.
        if(newObjectSet != null && (this.Value as Jaltevio.System.IExtendedPropertiesContainer).ExtendedProperties.ContainsKey(m_namePropertyName)) { ((newObjectSet as Jaltevio.System.IExtendedPropertiesContainer).ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnSelectedObjectSetNamePropertyChanged); }
        // The constructor registered OnValueChanged, so this also moves the combo selection to the
        // new value.
        if(m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
      }
    }
    public void SetMethod(Jaltevio.System.Functions.FunctionView.Method method, int argIndex) {
      m_method = method;
      m_method.PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnMethodPropertyChanged);
      HandleEvents(m_method.Selected);

      // If the method carries NewObjectSetAllowedAttribute, m_isOutput ends as the Contains result
      // of the last attribute the loop visits.
      object[] newObjectSetAllowedAttributes = m_method.MethodInfo.GetCustomAttributes(typeof(NewObjectSetAllowedAttribute), false);
      if(newObjectSetAllowedAttributes.Length > 0) {//use NewObjectSetAllowedAttribute if it is defined
        foreach(NewObjectSetAllowedAttribute e in newObjectSetAllowedAttributes) m_isOutput = ((Jaltevio.System.NewObjectAllowedAttribute)e).Contains(argIndex);
      }
      else {//use argument name if attribute value is not set
        string name = method.Parameters[argIndex].Name;
        // Only the first three characters are compared: "outSet" gives "out" and is an output;
        // "ou" gives "ou" and is not; an empty name gives "" and is not.
        m_isOutput = name.Substring(0, global::System.Math.Min(3, name.Length)) == "out";
      }

      if(m_isOutput) {
        // The combo is narrowed to leave room for the button: with the designer sizes 120 - (24 +
        // 0) gives 96.
        m_comboBox.Width = this.Width - (m_buttonOptions.Width + m_buttonOptions.Margin.Left);
        m_buttonOptions.Visible = true;
        Value = NewObjectSet;
      }
    }



    /// <summary>
    /// The collection is static, so setting it changes the list for every editor.
    /// </summary>
    public static IObjectSetCollection ObjectSets {
      get  { return m_objectSets; }
      set  { m_objectSets = value; }
    }
    /// <summary>
    /// The collection is taken from the scripting application when there is one, else a fresh empty
    /// collection is used.
    /// </summary>
    static ObjectSetArgumentEditor() {
      m_namePropertyName = new Jaltevio.System.LIString("Property.Object.Name");
      if(Jaltevio.Library.ScriptableApplication != null) {
        m_objectSets = Jaltevio.Library.ScriptableApplication.ObjectSets;
      }
      else {//unittests and such
        m_objectSets = new ObjectSetCollection();
      }
    }

    private static IObjectSetCollection m_objectSets;
    private static Jaltevio.System.LIString m_namePropertyName;
    private ObjectSet m_newObjectSet = null;
    private bool m_isInvalidated = true;
    //we store in a weak reference because the collections also do it.
    //and so we make sure the command framework needs to store a strong reference to these objects(nice for undo/redo specially when there are no current other references)
    private WeakReference m_value;
    private NewObjectSetOptionsDialog m_newObjectSetOptionsDialog = null;
    private bool m_isOutput = false;
    private Jaltevio.System.Functions.FunctionView.Method m_method;
    private Jaltevio.System.WeakMulticastDelegate m_valueChanged;
    private Jaltevio.Windows.AutoSizeComboBox m_comboBox;
    private global::System.Windows.Forms.Button m_buttonOptions;
    private global::System.ComponentModel.IContainer components = null;

    public ObjectSetArgumentEditor() {
      InitializeComponent();
      ValueChanged += new global::System.EventHandler(OnValueChanged);
      m_comboBox.GotFocus += new EventHandler(OnComboBoxGotFocus);
    }
    private ObjectSet NewObjectSet {
      get {
        // The placeholder is created lazily with a localized key as its name; assigning through
        // the setter hooks its name events.
        if(m_newObjectSet == null) { ObjectSet value = new ObjectSet(); value.Name = new Jaltevio.System.LIString("ObjectSetArgumentEditor.<New ObjectSet>"); NewObjectSet = value; }
        return m_newObjectSet;
      }
      set {
        // Handlers are detached from the previous placeholder so it no longer drives this editor.
        if(m_newObjectSet != null) { (m_newObjectSet.ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents).PropertyChanging -= new Jaltevio.System.PropertyChangingEventHandler(OnNewObjectSetNamePropertyChanging); (m_newObjectSet.ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents).PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnNewObjectSetNamePropertyChanged); }
        m_newObjectSet = value;        
        // A new placeholder also clears the options dialog's check boxes, if the dialog exists.
        if(m_newObjectSet != null) { (m_newObjectSet.ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents).PropertyChanging += new Jaltevio.System.PropertyChangingEventHandler(OnNewObjectSetNamePropertyChanging); (m_newObjectSet.ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnNewObjectSetNamePropertyChanged); if(m_newObjectSetOptionsDialog != null) m_newObjectSetOptionsDialog.UncheckAll(); }
      }
    }

    /// <summary>
    /// When the placeholder's name is about to change and the options dialog holds a name, the
    /// incoming value is replaced by that name.
    /// </summary>
    private void OnNewObjectSetNamePropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e) {
      if(e.PropertyName == "Value") {
        if(this.NewObjectSetOptionsDialog.ObjectSetName != null) {
          e.NewValue = new Jaltevio.System.LIString(m_newObjectSetOptionsDialog.ObjectSetName, false);
        }
      }
    }
    /// <summary>
    /// Once the placeholder is renamed it is dropped; the next read of NewObjectSet builds a fresh
    /// one, and IsInvalidated then sees that item 0 no longer matches.
    /// </summary>
    private void OnNewObjectSetNamePropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e) {
      if(e.PropertyName == "Value") {
        NewObjectSet = null;
      }
    }

    /// <summary>
    /// The list is rebuilt, if stale, just before drawing.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e) {
      UpdateCombo();
      base.OnPaint(e);
    }

    //[private members]
    private void OnComboBoxGotFocus(object sender, EventArgs e) {
      Invalidate();
    }
    private void OnObjectSetsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e) {
      Invalidate();
    }
    private void OnSelectedObjectSetNamePropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e) {
      Invalidate();
    }

    /// <summary>
    /// Collection events are followed only while the method is selected; selecting it also clears
    /// the dialog's check boxes.
    /// </summary>
    private void OnMethodPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e) {
      if(e.PropertyName == "Selected") {
        HandleEvents(m_method.Selected);

        if(m_method.Selected) {
          if(m_newObjectSetOptionsDialog != null) m_newObjectSetOptionsDialog.UncheckAll();
        }
      }
    }

    private void OnValueChanged(object sender, EventArgs e) {
      // For a non-output editor, clearing the selection calls the Value setter again with null,
      // which returns at once because the value is unchanged.
      if(Value == null) m_comboBox.SelectedIndex = -1;
      else {
        object value = Value;//quick fix: so it doesn't get set to nulls by the selectedIndexChanged callback when the selection is changed temporarily by updateCombo
        UpdateCombo();//special case for undo/redo  
        m_comboBox.SelectedItem = FindItem(value);
      }
    }

    private bool IsInvalidated {
      get {
        // An output list is also stale when item 0 still holds a placeholder that has since been
        // replaced.
        if(m_isInvalidated) return true;
        else if(m_isOutput) { return (m_comboBox.Items[0] as Item).ObjectSet != NewObjectSet; }
        else return false;
      }
    }
    /// <summary>
    /// This sets the flag and requests a repaint, so OnPaint later calls UpdateCombo.
    /// </summary>
    private void Invalidate() { m_isInvalidated = true; base.Invalidate(); }

    private void HandleEvents(bool handle) {
      // A collection without ICollectionEvents is never watched, so its changes show only after
      // some other invalidation.
      if(m_objectSets is Jaltevio.System.Collections.ICollectionEvents) {//explicit interface
        if(handle) {
          (m_objectSets as Jaltevio.System.Collections.ICollectionEvents).ItemAdded += new Jaltevio.System.Collections.CollectionEventHandler(OnObjectSetsChanged);
          (m_objectSets as Jaltevio.System.Collections.ICollectionEvents).ItemRemoved += new Jaltevio.System.Collections.CollectionEventHandler(OnObjectSetsChanged);
          (m_objectSets as Jaltevio.System.Collections.ICollectionEvents).ItemChanged += new Jaltevio.System.Collections.CollectionEventHandler(OnObjectSetsChanged);
          (m_objectSets as Jaltevio.System.Collections.ICollectionEvents).Cleared += new Jaltevio.System.Collections.CollectionEventHandler(OnObjectSetsChanged);
          // Invalidating on subscribe picks up changes made while events were not followed.
          Invalidate();
        }
        else {
          (m_objectSets as Jaltevio.System.Collections.ICollectionEvents).ItemAdded -= new Jaltevio.System.Collections.CollectionEventHandler(OnObjectSetsChanged);
          (m_objectSets as Jaltevio.System.Collections.ICollectionEvents).ItemRemoved -= new Jaltevio.System.Collections.CollectionEventHandler(OnObjectSetsChanged);
          (m_objectSets as Jaltevio.System.Collections.ICollectionEvents).ItemChanged -= new Jaltevio.System.Collections.CollectionEventHandler(OnObjectSetsChanged);
          (m_objectSets as Jaltevio.System.Collections.ICollectionEvents).Cleared -= new Jaltevio.System.Collections.CollectionEventHandler(OnObjectSetsChanged);
        }
      }
    }

    private void UpdateCombo() {
      if(IsInvalidated) {
        // The flag is cleared before rebuilding, so re-entrant calls (Value = null below raises
        // ValueChanged, which calls UpdateCombo) find nothing to rebuild.
        m_isInvalidated = false;
        // The old selection is kept so it can be restored after the rebuild by matching its set.
        Item oldItem = m_comboBox.SelectedItem as Item;

        m_comboBox.Items.Clear();
        //always first?...but changing order(other then an new object is selected) screws up the Value setter(temporary if new object is automaticaly seletected)...(argh ok that explains the wierd paws...Invalidate() and UpdateCombo())
        if(m_isOutput) { m_comboBox.Items.Add(new Item(NewObjectSet, this.NewObjectSetOptionsDialog.ObjectSetName)); }
        foreach(IObjectSet e in m_objectSets) m_comboBox.Items.Add(new Item(e));

        if(oldItem != null) {
          Item newItem = FindItem(oldItem);
          // If the previously selected set is no longer listed, the value is cleared; an output
          // editor then falls back to the placeholder.
          if(newItem != null) m_comboBox.SelectedItem = newItem; else Value = null;//keep selection where it is
          // Index 0 is the placeholder only in output mode, which is also the only mode where the
          // button is visible.
          m_buttonOptions.Enabled = m_comboBox.SelectedIndex == 0;//options button
        }
      }
    }
    /// <summary>
    /// The list is rebuilt first, then items are matched by reference to their set; an absent value
    /// throws.
    /// </summary>
    private Item FindItem(object value) {
      UpdateCombo();
      foreach(Item e in m_comboBox.Items) {
        if(e.ObjectSet == value) return e;
      }
      throw new Exception(string.Format(Jaltevio.Library.LocalizedString("Item not found {0}"), value.ToString()));//programming error
    }
    /// <summary>
    /// Items are matched against the current items without rebuilding, and null is returned when
    /// the set is gone.
    /// </summary>
    private Item FindItem(Item oldItem) {
      foreach(Item e in m_comboBox.Items) {
        if(e.ObjectSet == oldItem.ObjectSet) return e;
      }
      return null;//new object?...
    }
    private void OnComboBoxSelectedIndexChanged(object sender, EventArgs e) {
      Item item = m_comboBox.SelectedItem as Item;
      // An empty selection pushes null, which an output editor turns into the placeholder.
      Value = item == null ? null : item.ObjectSet;
      m_buttonOptions.Enabled = m_comboBox.SelectedIndex == 0;//options button
    }
    //[/private members]
    private void OnButtonOptionsClick(object sender, EventArgs e) {
      // After OK the list is rebuilt so the placeholder label shows the new name.
      if(this.NewObjectSetOptionsDialog.ShowDialog(this) == DialogResult.OK) {
        Invalidate();
      }
      // Later shows place the dialog by its Location instead of the default start position.
      this.NewObjectSetOptionsDialog.StartPosition = FormStartPosition.Manual;
    }

    private void OnComboBoxKeyDown(object sender, KeyEventArgs e) {
      // Delete clears the selection; in output mode the Value setter turns this back into the
      // placeholder, so item 0 is selected again.
      if(e.KeyCode == Keys.Delete) m_comboBox.SelectedIndex = -1;
    }

    private NewObjectSetOptionsDialog NewObjectSetOptionsDialog {
      get {
        if(m_newObjectSetOptionsDialog == null) m_newObjectSetOptionsDialog = new NewObjectSetOptionsDialog();
        return m_newObjectSetOptionsDialog;
      }
    }
    /// <summary>
    /// Method and collection handlers are removed only if SetMethod was called.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if(disposing && (components != null)) {
        components.Dispose();
      }
      if(disposing && m_method != null) {
        m_method.PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnMethodPropertyChanged);
        HandleEvents(false);
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.m_comboBox = new Jaltevio.Windows.AutoSizeComboBox();
      this.m_buttonOptions = new global::System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // m_comboBox
      // 
      this.m_comboBox.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
            | global::System.Windows.Forms.AnchorStyles.Left)
            | global::System.Windows.Forms.AnchorStyles.Right)));
      this.m_comboBox.AutoCompleteMode = global::System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.m_comboBox.AutoCompleteSource = global::System.Windows.Forms.AutoCompleteSource.ListItems;
      this.m_comboBox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_comboBox.FormattingEnabled = true;
      this.m_comboBox.Location = new global::System.Drawing.Point(0, 0);
      this.m_comboBox.Margin = new global::System.Windows.Forms.Padding(0);
      this.m_comboBox.Name = "m_comboBox";
      this.m_comboBox.Size = new global::System.Drawing.Size(120, 21);
      this.m_comboBox.TabIndex = 0;
      this.m_comboBox.SelectedIndexChanged += new global::System.EventHandler(this.OnComboBoxSelectedIndexChanged);
      this.m_comboBox.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.OnComboBoxKeyDown);
      // 
      // m_buttonOptions
      // 
      this.m_buttonOptions.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
            | global::System.Windows.Forms.AnchorStyles.Right)));
      this.m_buttonOptions.Enabled = false;
      this.m_buttonOptions.Location = new global::System.Drawing.Point(97, 0);
      this.m_buttonOptions.Margin = new global::System.Windows.Forms.Padding(0);
      this.m_buttonOptions.Name = "m_buttonOptions";
      this.m_buttonOptions.Size = new global::System.Drawing.Size(24, 21);
      this.m_buttonOptions.TabIndex = 1;
      this.m_buttonOptions.Text = "...";
      this.m_buttonOptions.UseVisualStyleBackColor = true;
      this.m_buttonOptions.Visible = false;
      this.m_buttonOptions.Click += new global::System.EventHandler(this.OnButtonOptionsClick);
      // 
      // ObjectSetArgumentEditor
      // 
      this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = false;
      this.Controls.Add(this.m_buttonOptions);
      this.Controls.Add(this.m_comboBox);
      this.Name = "ImageEditor";
      this.Size = new global::System.Drawing.Size(120, 21);
      this.ResumeLayout(false);

    }

    #endregion

    //[Item]
    private class Item {
      /// <summary>
      /// Returns null once the set has been collected.
      /// </summary>
      public IObjectSet ObjectSet { get { return m_objectSet.Target as IObjectSet; } }
      /// <summary>
      /// A non-null name is wrapped in a localized format for the placeholder entry; null leaves
      /// the label to be computed in ToString.
      /// </summary>
      public Item(IObjectSet objectSet, string name) {
        m_objectSet = new WeakReference(objectSet);
        m_name = name != null ? string.Format(Jaltevio.Library.LocalizedString("ObjectSetArgumentEditor.NewObjectSet.<{0}>"), name) : null;
      }
      public Item(IObjectSet objectSet) : this(objectSet, null) { }

      /// <summary>
      /// A fixed placeholder label wins; otherwise the set's current name is used, then an unnamed
      /// label, then a deleted label once the set is gone.
      /// </summary>
      public override string ToString() {
        if(m_name != null) return m_name;
        else {
          IObjectSet objectSet = m_objectSet.Target as IObjectSet;
          if(objectSet != null) {
            Jaltevio.System.LIString name = Jaltevio.System.ExtendedPropertiesHelper.Name[m_objectSet.Target];
            return name != null ? name.LocalizedString : Jaltevio.Library.LocalizedString("ObjectSetEditor.Unnamed");
          }
          else {
            return Jaltevio.Library.LocalizedString("Object.[Deleted]");
          }
        }
      }
      /// <summary>
      /// Two items are equal when they refer to the same set, whatever their labels.
      /// </summary>
      public override bool Equals(object obj) {
        if((obj as Item) == null) return false;
        else return ObjectSet == (obj as Item).ObjectSet;
      }
      /// <summary>
      /// A constant hash keeps equal items hashing alike, at the cost of putting all items in one
      /// bucket.
      /// </summary>
      public override int GetHashCode() {
        return 0;
      }

      private WeakReference m_objectSet;
      internal string m_name;
    }
    //[/Item]
  }
}
