/*
 * User control that lists one object set's attributes in a tree and shows, for the selected
 * attribute, its data type and, for shape sets, its resolution. Edits are held back: resolution
 * picks go into a pending map keyed by attribute name, and Delete only strikes through tree nodes.
 * ApplyChanges writes both kinds of change to the set, rebuilds the tree and clears Modified,
 * which enables the Apply button and raises property-change events. The resolution combo lists a
 * "none" entry plus the application's first resolution collection and is rebuilt when that
 * collection changes.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;

using Jaltevio.Geometry;
using Jaltevio.Measurements;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.ObjectSets
{
  using System = global::System;

  public class ObjectSetAttributesPropertiesView : UserControl, IPropertyChangeEvents
  {
    public event PropertyChangingEventHandler PropertyChanging
    {
      add
      {
        // Created on the first subscription.
        m_propertyChanging = m_propertyChanging ?? new WeakMulticastDelegate();
        m_propertyChanging.Add(value);
      }
      remove
      {
        if (m_propertyChanging != null)
          m_propertyChanging.Remove(value);
      }
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        m_propertyChanged = m_propertyChanged ?? new WeakMulticastDelegate();
        m_propertyChanged.Add(value);
      }
      remove
      {
        if (m_propertyChanged != null)
          m_propertyChanged.Remove(value);
      }
    }

    public bool Modified
    {
      get { return m_modified; }
      set
      {
        // The Apply button reads m_modified after the helper call, so it follows whatever value
        // the helper stored.
        PropertyChangeEventsHelper.Assign(this, "Modified", "m_modified", value, m_propertyChanging, m_propertyChanged);
        m_buttonApply.Enabled = m_modified;
      }
    }

    public bool ButtonApplyVisible
    {
      get { return m_buttonApply.Visible; }
      set { m_buttonApply.Visible = value; }
    }

    public void ApplyChanges()
    {
      if (Modified)
      {
        IObjectSet objectSet = m_objectSet.Target as IObjectSet;
        if (ResolutionModified())
        {
          // Pending entries equal to the "none" sentinel are written as null, leaving the shape
          // set without a resolution.
          foreach (LIString name in m_modifiedResolutions.Keys)
          {
            (objectSet.Attributes[name] as IShapeSet).Resolution = m_modifiedResolutions[name] == (IResolution)m_resolutionNone ? null : m_modifiedResolutions[name];
          }
          m_modifiedResolutions.Clear();
        }
        if (m_attributeDeleted)
        {
          // Struck-through nodes are those marked by Delete; their attributes are removed by name
          // and the tree is rebuilt from what remains.
          foreach (Node node in m_treeControl.Nodes)
          {
            if (node.NodeFont.Strikeout)
            {
              objectSet.Attributes.Remove((node.Tag as IAttribute).Name);
            }
          }
          UpdateTree();
          m_attributeDeleted = false;
        }
        Modified = false;
      }
    }
    #region Internal

    WeakReference m_objectSet = new WeakReference(null);
    WeakReference m_attribute = new WeakReference(null);

    ResolutionCollection m_resolutions;
    /// <summary>
    /// Sentinel for "no resolution", so the combo always has a non-null choice; mapped back to null
    /// when applied.
    /// </summary>
    Resolution m_resolutionNone;

    /// <summary>
    /// Pending resolution per attribute name; an entry exists only while it differs from the
    /// attribute's current resolution.
    /// </summary>
    System.Collections.Generic.Dictionary<LIString, IResolution> m_modifiedResolutions = new System.Collections.Generic.Dictionary<LIString, IResolution>();

    LIString m_selectedAttribute;

    /// <summary>
    /// Set by Delete when at least one node is selected, and cleared only in ApplyChanges after the
    /// removals.
    /// </summary>
    bool m_attributeDeleted = false;

    bool m_modified = false;

    WeakMulticastDelegate m_propertyChanging;
    WeakMulticastDelegate m_propertyChanged;

    private TreeControl m_treeControl;
    private Label m_labelTypeTitle;
    private Label m_labelType;
    private Label m_labelResolution;
    private TextBox m_textBoxResolution;
    private EnumerableComboBox m_comboBoxResolution;

    private Button m_buttonApply;
    private SplitContainer m_splitContainer;

    // Required designer variable.
    private System.ComponentModel.IContainer components = null;

    public ObjectSetAttributesPropertiesView(IObjectSet objectSet, LIString selectedAttribute)
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      m_selectedAttribute = selectedAttribute;
      m_resolutionNone = new Resolution();
      m_resolutionNone.SetName(new LIString("Resolution.None"));
      m_treeControl.BackColor = this.BackColor;
      m_objectSet.Target = objectSet;
      m_treeControl.AfterSelect += new NodeEventHandler(OnTreeControlAfterSelect);
      m_treeControl.KeyDown += new KeyEventHandler(OnTreeControlKeyDown);
      // Only the first resolution collection is used; with none, m_resolutions stays null and
      // UpdateControls shows the read-only text box instead of the combo.
      IResolutionCollection[] resolutionCollections = Library.Application.Get<IResolutionCollection>(true);
      if (resolutionCollections != null && resolutionCollections.Length != 0)
      {
        m_resolutions = new ResolutionCollection();
        // The sentinel always comes first, ahead of the collection's own resolutions.
        m_resolutions.Add(m_resolutionNone);
        foreach (IResolution resolution in resolutionCollections[0])
        {
          m_resolutions.Add(resolution);
        }
        m_comboBoxResolution.AutoPopulate = true;
        m_comboBoxResolution.Enumerable = m_resolutions;
        // The collection's add, remove and clear events all rebuild the list through
        // OnResolutionsChanged.
        m_comboBoxResolution.SelectedValueChanged += new EventHandler(OnComboBoxResolutionSelectedValueChanged);
        (resolutionCollections[0] as ICollectionEvents).ItemAdded += new CollectionEventHandler(OnResolutionsChanged);
        (resolutionCollections[0] as ICollectionEvents).ItemRemoved += new CollectionEventHandler(OnResolutionsChanged);
        (resolutionCollections[0] as ICollectionEvents).Cleared += new CollectionEventHandler(OnResolutionsChanged);
      }
      UpdateTree();
    }

    void OnResolutionsChanged(object sender, ICollectionEventArgs e)
    {
      object selectedValue = m_comboBoxResolution.SelectedValue;
      // The combo is detached while the list is refilled, then reattached; the earlier selection
      // is restored, or the sentinel if there was none.
      m_comboBoxResolution.Enumerable = null;
      m_resolutions.Clear();
      m_resolutions.Add(m_resolutionNone);
      foreach (IResolution resolution in sender as IResolutionCollection)
      {
        m_resolutions.Add(resolution);
      }
      m_comboBoxResolution.Enumerable = m_resolutions;
      m_comboBoxResolution.SelectedValue = selectedValue == null ? m_resolutionNone : selectedValue;
    }

    public ObjectSetAttributesPropertiesView(IObjectSet objectSet)
      : this(objectSet, null)
    {
    }

    /// <summary>
    /// The drawable must be an attribute; the tree shows only that attribute and the Apply button
    /// is made visible.
    /// </summary>
    public ObjectSetAttributesPropertiesView(Jaltevio.Drawing.IDrawable drawable)
      : this((drawable as IAttribute).ObjectSet, (drawable as IAttribute).Name)
    {
      m_buttonApply.Visible = true;
    }

    void OnTreeControlAfterSelect(TreeControl tc, NodeEventArgs e)
    {
      UpdateControls(e.Node.Tag as IAttribute);
    }

    void OnTreeControlKeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Delete)
      {
        foreach (Node node in m_treeControl.SelectedNodes)
        {
          // Only marked here; the attributes stay in the set until ApplyChanges.
          node.NodeFont = new System.Drawing.Font(node.NodeFont, System.Drawing.FontStyle.Strikeout);
          m_attributeDeleted = true;
        }
        UpdateModified();
      }
    }

    void OnComboBoxResolutionSelectedValueChanged(object sender, EventArgs e)
    {
      IAttribute attribute = m_attribute.Target as IAttribute;
      if (!(attribute is IShapeSet) || m_comboBoxResolution.SelectedValue == null) return;
      Resolution currentResolution = (attribute as IShapeSet).Resolution as Resolution;
      if (currentResolution == null) currentResolution = m_resolutionNone;
      // Example: a shape set with no resolution is compared as the sentinel; picking R records R
      // as pending and sets Modified, and picking "none" again removes the entry, so Modified
      // falls back unless a deletion is pending.
      if (!m_comboBoxResolution.SelectedValue.Equals(currentResolution))
      {
        m_modifiedResolutions[attribute.Name] = m_comboBoxResolution.SelectedValue as IResolution;
      }
      else
      {
        if (m_modifiedResolutions.ContainsKey(attribute.Name))
        {
          m_modifiedResolutions.Remove(attribute.Name);
        }
      }
      UpdateModified();
    }

    void OnButtonApplyClick(object sender, EventArgs e)
    {
      ApplyChanges();
    }

    void UpdateTree()
    {
      IObjectSet objectSet = m_objectSet.Target as IObjectSet;
      m_treeControl.Nodes.Clear();
      List<Node> nodes = new List<Node>();
      foreach (IAttribute attribute in objectSet.Attributes.Values)
      {
        // An attribute whose name value is "Key" is never listed.
        if (attribute.Name.Value == "Key")
        {
          continue;
        }
        if (m_selectedAttribute != null && attribute.Name != m_selectedAttribute)
        {
          continue;
        }
        Node node = new Node(attribute.Name.LocalizedString);
        node.Tag = attribute;
        nodes.Add(node);
      }
      // Sorted by displayed localized text; the first node becomes selected, and an empty list
      // leaves nothing selected.
      nodes.Sort(delegate(Node n1, Node n2) { return n1.Text.CompareTo(n2.Text); });
      if (nodes.Count > 0)
      {
        foreach (Node node in nodes)
        {
          m_treeControl.Nodes.Add(node);
        }
        m_treeControl.SelectedNode = m_treeControl.Nodes[0];
      }
    }

    void UpdateControls(IAttribute attribute)
    {
      m_attribute.Target = attribute;
      m_labelType.Text = attribute.DataType.FullName.ToString();
      bool isShape = attribute is IShapeSet;
      m_labelResolution.Visible = isShape;
      // Shape sets show the combo when resolutions are available, otherwise the read-only text
      // box.
      m_textBoxResolution.Visible = isShape && m_resolutions == null;
      m_comboBoxResolution.Visible = isShape && m_resolutions != null;
      if (isShape)
      {
        // A pending choice takes precedence over the stored resolution, so reselecting an
        // attribute shows its unsaved value.
        IResolution resolution = m_modifiedResolutions.ContainsKey(attribute.Name) ? m_modifiedResolutions[attribute.Name] : (attribute as IShapeSet).Resolution;
        // Formatted with "G6"; a null resolution shows empty text in the box and the sentinel in
        // the combo.
        m_textBoxResolution.Text = resolution != null ? (resolution as Resolution).ToString("G6", null) : "";
        m_comboBoxResolution.SelectedValue = resolution ?? (IResolution)m_resolutionNone;
      }
    }

    void UpdateModified()
    {
      // True while any deletion or pending resolution exists.
      Modified = m_attributeDeleted || ResolutionModified();
    }

    bool ResolutionModified()
    {
      return m_modifiedResolutions.Count > 0;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectSetAttributesPropertiesView));
            this.m_treeControl = new Crownwood.DotNetMagic.Controls.TreeControl();
            this.m_labelTypeTitle = new System.Windows.Forms.Label();
            this.m_labelType = new System.Windows.Forms.Label();
            this.m_labelResolution = new System.Windows.Forms.Label();
            this.m_textBoxResolution = new System.Windows.Forms.TextBox();
            this.m_comboBoxResolution = new Jaltevio.System.EnumerableComboBox();
            this.m_buttonApply = new System.Windows.Forms.Button();
            this.m_splitContainer = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).BeginInit();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_treeControl
            // 
            resources.ApplyResources(this.m_treeControl, "m_treeControl");
            this.m_treeControl.FocusNode = null;
            this.m_treeControl.HorizontalScrollbar = Crownwood.DotNetMagic.Controls.ScrollVisibility.Auto;
            this.m_treeControl.HotBackColor = System.Drawing.Color.Empty;
            this.m_treeControl.HotForeColor = System.Drawing.Color.Empty;
            this.m_treeControl.LabelEdit = false;
            this.m_treeControl.LineVisibility = Crownwood.DotNetMagic.Controls.LineBoxVisibility.Everywhere;
            this.m_treeControl.Name = "m_treeControl";
            this.m_treeControl.SelectedNode = null;
            this.m_treeControl.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            // 
            // m_labelTypeTitle
            // 
            resources.ApplyResources(this.m_labelTypeTitle, "m_labelTypeTitle");
            this.m_labelTypeTitle.Name = "m_labelTypeTitle";
            // 
            // m_labelType
            // 
            resources.ApplyResources(this.m_labelType, "m_labelType");
            this.m_labelType.Name = "m_labelType";
            // 
            // m_labelResolution
            // 
            resources.ApplyResources(this.m_labelResolution, "m_labelResolution");
            this.m_labelResolution.Name = "m_labelResolution";
            // 
            // m_textBoxResolution
            // 
            resources.ApplyResources(this.m_textBoxResolution, "m_textBoxResolution");
            this.m_textBoxResolution.Name = "m_textBoxResolution";
            this.m_textBoxResolution.ReadOnly = true;
            // 
            // m_comboBoxResolution
            // 
            resources.ApplyResources(this.m_comboBoxResolution, "m_comboBoxResolution");
            this.m_comboBoxResolution.AutoPopulate = false;
            this.m_comboBoxResolution.AutoSelectFirstItem = true;
            this.m_comboBoxResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxResolution.Enumerable = null;
            this.m_comboBoxResolution.FormattingEnabled = true;
            this.m_comboBoxResolution.Name = "m_comboBoxResolution";
            // 
            // m_buttonApply
            // 
            resources.ApplyResources(this.m_buttonApply, "m_buttonApply");
            this.m_buttonApply.Name = "m_buttonApply";
            this.m_buttonApply.UseVisualStyleBackColor = true;
            this.m_buttonApply.Click += new System.EventHandler(this.OnButtonApplyClick);
            // 
            // m_splitContainer
            // 
            resources.ApplyResources(this.m_splitContainer, "m_splitContainer");
            this.m_splitContainer.Name = "m_splitContainer";
            // 
            // m_splitContainer.Panel1
            // 
            this.m_splitContainer.Panel1.Controls.Add(this.m_treeControl);
            // 
            // m_splitContainer.Panel2
            // 
            this.m_splitContainer.Panel2.Controls.Add(this.m_buttonApply);
            this.m_splitContainer.Panel2.Controls.Add(this.m_comboBoxResolution);
            this.m_splitContainer.Panel2.Controls.Add(this.m_textBoxResolution);
            this.m_splitContainer.Panel2.Controls.Add(this.m_labelTypeTitle);
            this.m_splitContainer.Panel2.Controls.Add(this.m_labelResolution);
            this.m_splitContainer.Panel2.Controls.Add(this.m_labelType);
            // 
            // ObjectSetAttributesPropertiesView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splitContainer);
            this.Name = "ObjectSetAttributesPropertiesView";
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).EndInit();
            this.m_splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

    }
    #endregion
  }
}
