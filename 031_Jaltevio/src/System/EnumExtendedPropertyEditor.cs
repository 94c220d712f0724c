/*
 * Edits an enum-valued extended property through a drop-down list and, when the property is also
 * an IDeviceControl, through a hover menu of On/Off and OnePush commands. SetExtendedProperty,
 * reached from the constructor or through the ExtendedProperty setter, fills the combo from the
 * enum's values, decides which menu items show and subscribes to the property's change events.
 * User picks flow from OnCombo_SelectedIndexChanged into the property, and property changes flow
 * back through OnExtendedProperty_PropertyChanged, with m_fromExtendedProperty blocking the echo.
 * RefreshControl ties the combo's and OnePush's enabled state to the On/Off check.
 */
namespace Jaltevio.System
{
  using global::System;
  using global::System.Windows.Forms;
  using Jaltevio.Commands;
  using Jaltevio.Windows;

  /// <summary>
  /// Editor for an enumerated extended property: the combo writes the property, property changes
  /// update the combo, and a hover menu toggles the On state or sets OnePush for a one-push
  /// adjustment.
  /// </summary>
  public class EnumExtendedPropertyEditor : UserControl, IExtendedPropertyEditor, IPropertyChangeEvents
  {
    /// <summary>
    /// The key it localizes is the enum's full type name, a dot and the value name, the same form
    /// EnumComboBox uses.
    /// </summary>
    private class EnumWrapper
    {
      internal object m_value;

      public EnumWrapper(object value)
      {
        m_value = value;
      }

      public override string ToString()
      {
        return new LIString(m_value.GetType().FullName + "." + m_value.ToString()).LocalizedString;
      }
    }

    /// <summary>
    /// Initialize adds these two commands to m_menu and hooks their Executing events to OnOnOff and
    /// OnOnePush.
    /// </summary>
    public class CommandCollection : Jaltevio.Commands.CommandCollection
    {
      private Command m_onOff = new Command(new LIString("Command.EnumControl.OnOff", true), 
                                            new Jaltevio.Windows.InputEvent("Menu.System.EnumExtendedPropertyEditor.OnOff"));

      private Command m_onePush = new Command(new LIString("Command.EnumControl.OnePush", true), 
                                              new Jaltevio.Windows.InputEvent("Menu.System.EnumExtendedPropertyEditor.OnePush"));

      public CommandCollection()
      {
        Add(m_onOff);
        Add(m_onePush);
      }

      public Command OnOff
      {
        get { return m_onOff; }
      }

      public Command OnePush
      {
        get { return m_onePush; }
      }
    }

    public class ControlMenu : Jaltevio.Windows.ContextMenu
    {
      public ControlMenu() : base(new LIString("Menu.System.EnumExtendedPropertyEditor"))
      {
        Add(new DefaultTemplate());
      }

      /// <summary>
      /// SetExtendedProperty addresses the resulting strip items by index, 0 and 1, in the order
      /// listed here, so reordering them swaps which command gets hidden.
      /// </summary>
      private class DefaultTemplate : MenuTemplate
      {
        public DefaultTemplate() : base(new LIString("Menu.System.EnumExtendedPropertyEditor"),
                                        new Item[] {
                                          new Item("OnOff"),                                          
                                          new Item("OnePush"),
                                        })
        {
        }
      }
    }

    private IExtendedProperty  m_extendedProperty = null;
    /// <summary>
    /// Set only when the property is writable and also an IDeviceControl; the menu handlers and
    /// RefreshControl do nothing while it is null.
    /// </summary>
    private IDeviceControl     m_enumControl      = null;
    private ComboBox           m_combo            = null;
    /// <summary>
    /// True while the combo is changed to mirror the property, so OnCombo_SelectedIndexChanged does
    /// not write that value back.
    /// </summary>
    private bool               m_fromExtendedProperty = false;

    private CommandCollection  m_commands = new CommandCollection();
    private ControlMenu        m_menu     = new ControlMenu();

    /// <summary>
    /// Created on the first subscription; removing a handler before any was added does nothing.
    /// </summary>
    private WeakMulticastDelegate m_propertyChanging;
    private WeakMulticastDelegate m_propertyChanged;

    public event PropertyChangingEventHandler PropertyChanging
    {
      add {
        if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
        m_propertyChanging.Add(value);
      }
      remove {
        if (m_propertyChanging != null) m_propertyChanging.Remove(value);
      }
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
      add {
        if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
        m_propertyChanged.Add(value);
      }
      remove {
        if (m_propertyChanged != null) m_propertyChanged.Remove(value);
      }
    }

    public IExtendedProperty ExtendedProperty
    {
      get { return m_extendedProperty; }
      set {
        // Assignment is handed to PropertyChangeEventsHelper with this property's name, the name
        // of SetExtendedProperty and both weak delegate lists.
        PropertyChangeEventsHelper.Assign(this, "ExtendedProperty", "SetExtendedProperty", value, m_propertyChanging, m_propertyChanged);
      }
    }

    public EnumExtendedPropertyEditor() 
    {
      Initialize();
    }

    /// <summary>
    /// Calls SetExtendedProperty directly; no handlers can be subscribed to this editor's events
    /// yet.
    /// </summary>
    public EnumExtendedPropertyEditor(IExtendedProperty value)
    {
      Initialize();
      SetExtendedProperty(value);
    }

    private void Initialize()
    {
      InitializeComponent();

      // The combo is made after InitializeComponent at x 18, leaving room for the 16-pixel menu
      // icon; SetExtendedProperty moves it to 0 when no icon shows.
      m_combo = new global::System.Windows.Forms.ComboBox();
      m_combo.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right)));
      m_combo.Location = new global::System.Drawing.Point(18, 0);
      m_combo.Name = "m_combo";
      m_combo.Size = new global::System.Drawing.Size(421, 20);
      m_combo.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
      m_combo.TabIndex = 1;
      m_combo.SelectedIndexChanged += OnCombo_SelectedIndexChanged;
      Controls.Add(m_combo);

      m_menu.Add(m_commands);
      m_commands.OnOff.Executing   += OnOnOff;
      m_commands.OnePush.Executing += OnOnePush;

      m_pictureBox.Image      = Jaltevio.UI.One.Library.ResourceManager.GetObject("Control_MenuMore") as global::System.Drawing.Bitmap;
      m_pictureBox.MouseEnter += OnPictureBox_MouseEnter;
      m_pictureBox.MouseLeave += OnPictureBox_MouseLeave;

      // The menu's own MouseLeave closes it, pairing with OnPictureBox_MouseLeave, which keeps it
      // open while the cursor is over the strip.
      ContextMenuStrip contextMenuStrip = m_menu.MenuObject as ContextMenuStrip;
      contextMenuStrip.MouseLeave += OnMenu_MouseLeave;
    }

    private void OnExtendedProperty_PropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      // FindWrapper throws if the new value has no entry in the combo.
      if (e.PropertyName == "Value") {
        using (new PropertyRestore(this, "m_fromExtendedProperty", true)) {
          m_combo.SelectedItem = FindWrapper(m_extendedProperty.Value);  
        }   
      }
      else if (e.PropertyName == "State" && m_enumControl != null) {
        // The check mark follows the device's On bit only when On/Off is supported; otherwise it
        // stays true as SetExtendedProperty left it.
        if ((m_enumControl.Features & DeviceControlFeaturesEnum.dcfOnOff) != 0) {
          m_commands.OnOff.Checked = ((m_enumControl.State & DeviceControlStateEnum.dcsOn) != 0);
        }
        RefreshControl();
      }
      else if (e.PropertyName == "Enabled") {
        // Recomputed from the device control alone, so with no device control, for read-only or
        // plain properties, the editor becomes disabled.
        Enabled = m_enumControl != null && !m_enumControl.IsReadOnly && m_enumControl.Enabled;
      }
    }

    private void SetExtendedProperty(IExtendedProperty value)
    {
      // Unsubscribing from the previous property first stops it from driving this editor after it
      // is replaced.
      if (m_extendedProperty != null) {
        (m_extendedProperty as IPropertyChangeEvents).PropertyChanged -= OnExtendedProperty_PropertyChanged;
      }

      // Starts disabled and empty; only a writable property turns Enabled back on below.
      Enabled = false;
      m_combo.Items.Clear();
      m_extendedProperty = value;
      m_enumControl = null;

      if (m_extendedProperty != null) {

        using (new PropertyRestore(this, "m_fromExtendedProperty", true)) {
          // The list comes from the runtime type of the current Value, so the property must hold a
          // non-null enum value when assigned.
          foreach (object enumValue in Enum.GetValues(m_extendedProperty.Value.GetType())) {
            m_combo.Items.Add(new EnumWrapper(enumValue));
          }
          m_combo.SelectedItem = FindWrapper(m_extendedProperty.Value);
        }

        // Becomes true when at least one menu command applies, and then decides whether the icon
        // is shown.
        bool findArgument = false;
        if (!m_extendedProperty.IsReadOnly) {
          Enabled = true;
          m_enumControl = m_extendedProperty as IDeviceControl;

          if (m_enumControl != null) {
            Enabled = Enabled && m_enumControl.Enabled;

            ContextMenuStrip mu = (ContextMenuStrip)m_menu.MenuObject;
            if ((m_enumControl.Features & DeviceControlFeaturesEnum.dcfOnOff) == DeviceControlFeaturesEnum.dcfOnOff) {
              m_commands.OnOff.Enabled = true;
              mu.Items[0].Visible = true;
              m_commands.OnOff.Checked = (m_enumControl.State & DeviceControlStateEnum.dcsOn) != 0;
              findArgument = true;
            }
            else {
              m_commands.OnOff.Enabled = false;
              // Without On/Off support the check stays true, so RefreshControl never disables the
              // combo on its account.
              m_commands.OnOff.Checked = true;
              mu.Items[0].Visible = false;
            }

            if ((m_enumControl.Features & DeviceControlFeaturesEnum.dcfOnePushMode) == DeviceControlFeaturesEnum.dcfOnePushMode) {
              m_commands.OnePush.Enabled = true;
              mu.Items[1].Visible = true;
              findArgument = true;
            }
            else {
              m_commands.OnePush.Enabled = false;
              mu.Items[1].Visible = false;
            }

            RefreshControl();
          }
        }

        // With the icon the combo starts at 18, e.g. at the default width of 442 it gets 424
        // pixels; without the icon it gets all 442.
        m_pictureBox.Visible = findArgument;
        m_combo.Left = findArgument ? 18 : 0;
        m_combo.Width = Width - m_combo.Left;

        (m_extendedProperty as IPropertyChangeEvents).PropertyChanged += OnExtendedProperty_PropertyChanged;
      }
    }

    private void OnCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
      try {
        if (m_extendedProperty != null && !m_fromExtendedProperty) {
          // Skipped while the combo is being synced from the property, so only user picks reach
          // Value.
          m_extendedProperty.Value = ((EnumWrapper)m_combo.SelectedItem).m_value;
        }
      }
      catch (Exception ex) {
        // A rejected value is reported, and the combo is reset to the property's current value;
        // any failure during that reset is swallowed.
        Library.ExceptionHandler.HandleException(ex);
        try {
          m_combo.SelectedItem = FindWrapper(m_extendedProperty.Value);
        }
        catch {
        }
      }
    }

    private void OnPictureBox_MouseEnter(object sender, EventArgs e)
    {
      try {
        // Opens the menu just under the icon, overlapping it by 2 pixels: with the icon at (0,2)
        // and 16 high that is (0,16), converted to screen coordinates.
        m_menu.Show(this.PointToScreen(new global::System.Drawing.Point(m_pictureBox.Left, m_pictureBox.Top + m_pictureBox.Height - 2)));
      }
      catch (Exception ex) {
        Library.ExceptionHandler.HandleException(ex);
      }
    }

    private void OnPictureBox_MouseLeave(object sender, EventArgs e)
    {
      try {
        ContextMenuStrip strip = (ContextMenuStrip)m_menu.MenuObject;
        // Leaving the icon into the menu keeps it open; leaving anywhere else hides it.
        if (!strip.RectangleToScreen(strip.ClientRectangle).Contains(MousePosition)) {
          strip.Hide();
        }
      }
      catch (Exception ex) {
        Library.ExceptionHandler.HandleException(ex);
      }
    }

    private void OnMenu_MouseLeave(object sender, EventArgs e)
    {
      try {
        ContextMenuStrip strip = (ContextMenuStrip)m_menu.MenuObject;
        strip.Hide();
      }
      catch (Exception ex) {
        Library.ExceptionHandler.HandleException(ex);
      }
    }

    private void OnOnePush(object sender, IExecutionEventArgs e)
    {
      if (m_enumControl == null) return;
      // Sets OnePush without clearing other state bits to start a single automatic adjustment.
      m_enumControl.State |= DeviceControlStateEnum.dcsOnePush;
    }

    private void OnOnOff(object sender, IExecutionEventArgs e)
    {
      if (m_enumControl == null) return;
      // The check is flipped first and then drives the device's On bit, so the menu and the device
      // stay in step.
      m_commands.OnOff.Checked = !m_commands.OnOff.Checked;
      if (m_commands.OnOff.Checked) {
        m_enumControl.State |= DeviceControlStateEnum.dcsOn;
      }
      else {
        // Clears only the On bit, keeping other state flags such as OnePush.
        m_enumControl.State &= ~DeviceControlStateEnum.dcsOn;
      }
      RefreshControl();
    }

    private void RefreshControl()
    {
      if (m_enumControl == null) return;

      // While Off, the combo and OnePush are disabled; when On, OnePush is enabled again only if
      // the device supports it.
      if (m_commands.OnOff.Checked) {
        m_combo.Enabled = true;
        if ((m_enumControl.Features & DeviceControlFeaturesEnum.dcfOnePushMode) == DeviceControlFeaturesEnum.dcfOnePushMode) m_commands.OnePush.Enabled = true;
      }
      else {
        m_combo.Enabled = false;
        m_commands.OnePush.Enabled = false;
      }
    }

    private EnumWrapper FindWrapper(object value)
    {
      foreach (EnumWrapper wrapper in m_combo.Items) {
        // Matching by ToString text means any value whose text equals an enum name matches, not
        // only a value of the same boxed type.
        if (wrapper.m_value.ToString() == value.ToString()) return wrapper;
      }

      // No match throws, naming the property and the value.
      throw new Exception(String.Format(Library.LocalizedString("Property '{0}': unknown enum value {1}"), 
                                        m_extendedProperty.Name, value));
    }

    private global::System.Windows.Forms.PictureBox m_pictureBox;

    private global::System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the 16x16 menu icon at (0,2) and sizes the control to 442x21; the combo is added in
    /// Initialize.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_pictureBox = new global::System.Windows.Forms.PictureBox();
      ((global::System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
      this.SuspendLayout();
      // m_pictureBox
      this.m_pictureBox.Location = new global::System.Drawing.Point(0, 2);
      this.m_pictureBox.Margin = new global::System.Windows.Forms.Padding(0);
      this.m_pictureBox.Name = "m_pictureBox";
      this.m_pictureBox.Size = new global::System.Drawing.Size(16, 16);
      this.m_pictureBox.TabIndex = 10;
      this.m_pictureBox.TabStop = false;
      // EnumExtendedPropertyEditor
      this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_pictureBox);
      this.Margin = new global::System.Windows.Forms.Padding(0);
      this.Name = "EnumExtendedPropertyEditor";
      this.Size = new global::System.Drawing.Size(442, 21);
      ((global::System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
