/*
 * Edits one scalar property in a WinForms user control. It shows either a trackbar beside a
 * numeric up-down, or a drop-down list when the property has allowed values. Binding goes through
 * SetExtendedProperty, which sets bounds, decimal places, visibility and the device-control menu,
 * then subscribes to change events from the property and its range. User edits flow from the
 * up-down (trackbar scrolls are snapped and fed into it) or the combo into SetValue, which clamps
 * to the range and writes Value. Property changes flow back through
 * OnScalarExtendedProperty_PropertyChanged into UpdateControls, and the flags m_skipEvents and
 * m_fromScalarExtendedProperty keep the two directions from feeding each other.
 */
using System;
using System.Windows.Forms;
using C1=System.Windows.Forms;
using C2=System.Drawing;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    /// <summary>
    /// Implements IExtendedPropertyEditor through ExtendedProperty and IPropertyChangeEvents
    /// through the two events below; only IScalarExtendedProperty values can be assigned, because
    /// the setter casts to that interface.
    /// </summary>
    public class ScalarExtendedPropertyEditor : global::System.Windows.Forms.UserControl, Jaltevio.System.IExtendedPropertyEditor, Jaltevio.System.IPropertyChangeEvents
    {
        /// <summary>
        /// Created on the first add, so it stays null while nobody subscribes; remove does nothing
        /// while it is null, and a null list is passed as it is to
        /// PropertyChangeEventsHelper.Assign.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanging;
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null)
                    m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging != null)
                    m_propertyChanging.Remove(value);
            }
        }

        /// <summary>
        /// Same lazy pattern as m_propertyChanging, used for the notification after the change.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                    m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged != null)
                    m_propertyChanged.Remove(value);
            }
        }

        /// <summary>
        /// Returns the bound scalar property, which is null until one is assigned.
        /// </summary>
        public IExtendedProperty ExtendedProperty
        {
            get { return m_scalarExtendedProperty; }
            set {
                // The setter does not store the value itself: it hands the cast value, the
                // property name, the name of SetExtendedProperty and both handler lists to
                // PropertyChangeEventsHelper.Assign. The cast throws InvalidCastException for a
                // non-null value that is not an IScalarExtendedProperty.
                PropertyChangeEventsHelper.Assign(
                    this,
                    "ExtendedProperty",
                    "SetExtendedProperty",
                    (IScalarExtendedProperty)value,
                    m_propertyChanging,
                    m_propertyChanged); }
        }

        /// <summary>
        /// Rebinds the editor in a fixed order: detach from the old property, reset state,
        /// configure the editors for the new property, then attach to it. Passing null leaves the
        /// control disabled, with no property and no device control.
        /// </summary>
        private void SetExtendedProperty(IScalarExtendedProperty value)
        {
            // Handlers are removed before the field is replaced, otherwise the old property and
            // its range would keep calling into this editor.
            if (m_scalarExtendedProperty != null)
            {
                ((IPropertyChangeEvents)m_scalarExtendedProperty).PropertyChanged -= new PropertyChangedEventHandler(OnScalarExtendedProperty_PropertyChanged);

                if (m_scalarExtendedProperty.Range != null)
                {
                    ((IPropertyChangeEvents)m_scalarExtendedProperty.Range).PropertyChanged -= new PropertyChangedEventHandler(OnRangePropertyChanged);
                }
            }

            // Starts disabled and only a writable property enables it again below, so a read-only
            // property leaves every child control inert.
            Enabled = false;

            m_scalarExtendedProperty = value;
            // Cleared so that the handlers guarded by m_scalarControl do nothing until a writable
            // device-control property is found.
            m_scalarControl = null;

            if (m_scalarExtendedProperty != null)
            {
                bool showControl = false;

                object val = ((IExtendedProperty)m_scalarExtendedProperty).Value;

                // An empty AllowedValues array selects the trackbar and up-down; any entry at all
                // switches to the combo alone.
                bool hasAllowedValues = ((IExtendedProperty)m_scalarExtendedProperty).AllowedValues
                                            .Length != 0;
                m_floatTrackbar.Visible = !hasAllowedValues;
                m_numericUpDown.Visible = !hasAllowedValues;
                m_comboBox.Visible = hasAllowedValues;

                if (!hasAllowedValues)
                {
                    // Bounds are loaded before the value so that the value falls inside them,
                    // since NumericUpDown rejects values outside its bounds. The scope sets
                    // m_fromScalarExtendedProperty to true, which stops
                    // OnNumericUpDownValueChanged from writing the value straight back.
                    using (new PropertyRestore(this, "m_fromScalarExtendedProperty", true))
                    {
                        this.SetUIControlsParameters();
                        m_numericUpDown.Value = (decimal)m_scalarExtendedProperty.ScalarValue;
                    }
                    // Set after the value; GetDecimalPlaces reads the property's ScalarValue and
                    // Increment.
                    m_numericUpDown.DecimalPlaces = GetDecimalPlaces(m_scalarExtendedProperty);
                }
                else
                {
                    // Bounds are still applied in combo mode. LoadCombo then selects the entry
                    // equal to the current Value, or no entry.
                    this.SetUIControlsParameters();
                    LoadCombo(val);
                }

                // Only a writable property turns the editor on and gets device-control handling.
                if (!((IExtendedProperty)m_scalarExtendedProperty).IsReadOnly)
                {
                    Enabled = true;

                    m_scalarControl = m_scalarExtendedProperty as IScalarDeviceControl;

                    if (m_scalarControl != null)
                    {
                        // For a device control, the control's own Enabled flag decides the final
                        // enabled state.
                        Enabled = m_scalarControl.Enabled;

                        // Menu items 0 to 3 are treated as OnOff, Auto, OnePush and
                        // UseRelativeValues, the order listed in DefaultTemplate.
                        ContextMenuStrip menu = m_menu.MenuObject as ContextMenuStrip;

                        // Each supported feature shows its menu item and sets showControl, which
                        // later reveals the menu icon; each unsupported feature hides and disables
                        // its item.
                        if ((m_scalarControl.Features & DeviceControlFeaturesEnum.dcfOnOff) == DeviceControlFeaturesEnum.dcfOnOff)
                        {
                            m_commands.OnOff.Enabled = true;
                            menu.Items[0].Visible = true;
                            m_commands.OnOff.Checked = (m_scalarControl.State & DeviceControlStateEnum.dcsOn) != 0;
                            showControl = true;
                        }
                        else
                        {
                            m_commands.OnOff.Enabled = false;
                            // With no on/off feature, OnOff is forced to checked so that
                            // RefreshControl takes its 'on' branch and leaves the editors usable.
                            m_commands.OnOff.Checked = true;
                            menu.Items[0].Visible = false;
                        }

                        if ((m_scalarControl.Features & DeviceControlFeaturesEnum.dcfAutoMode) != 0)
                        {
                            menu.Items[1].Visible = true;
                            // Auto can only be toggled when manual mode also exists; with auto
                            // mode alone the item shows the state but cannot change it.
                            m_commands.Auto.Enabled = ((m_scalarControl.Features & DeviceControlFeaturesEnum.dcfManualMode) != 0);
                            m_commands.Auto.Checked = (m_scalarControl.State & DeviceControlStateEnum.dcsAuto) != 0;
                            showControl = true;
                        }
                        else
                        {
                            m_commands.Auto.Enabled = false;
                            menu.Items[1].Visible = false;
                        }

                        if ((m_scalarControl.Features & DeviceControlFeaturesEnum.dcfOnePushMode) != 0)
                        {
                            m_commands.OnePush.Enabled = true;
                            menu.Items[2].Visible = true;
                            showControl = true;
                        }
                        else
                        {
                            m_commands.OnePush.Enabled = false;
                            menu.Items[2].Visible = false;
                        }

                        if ((m_scalarControl.Features & DeviceControlFeaturesEnum.dcfUseRelativeValues) != 0)
                        {
                            m_commands.UseRelativeValues.Enabled = true;
                            menu.Items[3].Visible = true;
                            showControl = true;
                        }
                        else
                        {
                            m_commands.UseRelativeValues.Enabled = false;
                            menu.Items[3].Visible = false;
                        }

                        // Runs after all command states are set, because it reads the checked
                        // state of OnOff and Auto.
                        RefreshControl();
                    }
                }

                // The 16-pixel icon sits at x 0. When the icon is visible, the trackbar and combo
                // start at 18, otherwise at 0. Example: with the up-down at its designer position
                // of 384 and a left margin of 3, a trackbar at 18 gets 384 - 18 - 3 = 363.
                m_pictureBox.Visible = showControl;
                m_floatTrackbar.Left = showControl ? 18 : 0;
                m_floatTrackbar.Width = m_numericUpDown.Left - m_floatTrackbar.Left - m_numericUpDown.Margin.Left;
                m_comboBox.Left = showControl ? 18 : 0;
                // The width is set from the control's client width, so repeated assignments give
                // the same result.
                m_comboBox.Width = ClientSize.Width - m_comboBox.Left;

                ((IPropertyChangeEvents)m_scalarExtendedProperty).PropertyChanged += new PropertyChangedEventHandler(OnScalarExtendedProperty_PropertyChanged);

                // Range changes arrive both from the range object itself and as a 'Range' change
                // on the property, and both paths end in SetUIControlsParameters.
                if (m_scalarExtendedProperty.Range != null)
                {
                    ((IPropertyChangeEvents)m_scalarExtendedProperty.Range).PropertyChanged += new PropertyChangedEventHandler(OnRangePropertyChanged);
                }
            }
        }
        #region Fields
        /// <summary>
        /// The bound property; null before any assignment and after null is assigned.
        /// </summary>
        private IScalarExtendedProperty m_scalarExtendedProperty = null;
        /// <summary>
        /// Non-null only when the bound property is writable and implements IScalarDeviceControl;
        /// every menu handler returns early while it is null.
        /// </summary>
        private IScalarDeviceControl m_scalarControl = null;
        /// <summary>
        /// Re-entry guard: it is true while OnNumericUpDownValueChanged does its work, and both
        /// that handler and OnTrackBarScroll return at once while it is set.
        /// </summary>
        private bool m_skipEvents = false;
        /// <summary>
        /// True while controls are being loaded from the property; OnNumericUpDownValueChanged then
        /// still moves the trackbar but skips SetValue.
        /// </summary>
        private bool m_fromScalarExtendedProperty = false;
        /// <summary>
        /// Used by GetDecimalPlaces: the value is divided by 10 to the power (3 - 1), which is 100,
        /// before its leading zeros are counted.
        /// </summary>
        private int m_significantDigits = 3;
        /// <summary>
        /// The menu is built from these commands in Initialize, and their Executing events drive
        /// the device-state handlers.
        /// </summary>
        private CommandCollection m_commands = new CommandCollection();
        private ControlMenu m_menu = new ControlMenu();
        private global::System.ComponentModel.IContainer components = null;
        private global::System.Windows.Forms.NumericUpDownEx m_numericUpDown;
        private FloatTrackbar m_floatTrackbar;
        private global::System.Windows.Forms.PictureBox m_pictureBox;
        private global::System.Windows.Forms.ComboBox m_comboBox;
        #endregion
        #region Constructors/Destructor
        /// <summary>
        /// Creates an unbound editor; assign ExtendedProperty to bind it.
        /// </summary>
        public ScalarExtendedPropertyEditor()
        {
            Initialize();
        }
        /// <summary>
        /// This initial binding calls SetExtendedProperty directly instead of going through the
        /// ExtendedProperty setter.
        /// </summary>
        public ScalarExtendedPropertyEditor(
            IScalarExtendedProperty value)
        {
            Initialize();
            SetExtendedProperty(value);
        }
        /// <summary>
        /// Must run before any binding, because it creates the child controls that
        /// SetExtendedProperty configures and connects the menu commands to their handlers.
        /// </summary>
        private void Initialize()
        {
            InitializeComponent();
            m_floatTrackbar.Maximum = Int32.MaxValue - 1;

            m_menu.Add(m_commands);

            m_commands.OnOff.Executing +=
                new Jaltevio.Commands.ExecutionEventHandler(OnOnOff);
            m_commands.Auto.Executing +=
                new Jaltevio.Commands.ExecutionEventHandler(OnAuto);
            m_commands.OnePush.Executing +=
                new Jaltevio.Commands.ExecutionEventHandler(OnOnePush);
            m_commands.UseRelativeValues.Executing +=
                new Jaltevio.Commands.ExecutionEventHandler(OnUseRelativeValues);
            // The 'as' cast leaves the image null when the resource is not a Bitmap.
            m_pictureBox.Image = (C2.Image)(Jaltevio.UI.One.Library.ResourceManager.GetObject("Control_MenuMore") as C2.Bitmap);
            // Hovering over the icon opens the menu; leaving the icon closes it unless the cursor
            // is now over the menu.
            m_pictureBox.MouseEnter += new global::System.EventHandler(OnPictureBoxMouseEnter);
            m_pictureBox.MouseLeave += new global::System.EventHandler(OnPictureBoxMouseLeave);

            ContextMenuStrip menu = m_menu.MenuObject as ContextMenuStrip;
            menu.MouseLeave += new global::System.EventHandler(OnMenuMouseLeave);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Routes notifications by property name. Value refreshes the editors without writing back,
        /// Range rebuilds the bounds, State resyncs the checked commands, Enabled recomputes
        /// enablement and AllowedValues reloads the combo. Any other name is ignored.
        /// </summary>
        private void OnScalarExtendedProperty_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // The flag is scoped to true so that the up-down change made in UpdateControls
                // does not trigger SetValue.
                using (new PropertyRestore(this, "m_fromScalarExtendedProperty", true))
                {
                    UpdateControls();
                }
            }
            else if (e.PropertyName == "Range")
            {
                // OnRangePropertyChanged ignores its arguments, so nulls are passed.
                OnRangePropertyChanged(null, null);
            }
            else if (e.PropertyName == "State" && m_scalarControl != null)
            {
                // Only the states the device supports are mirrored. Auto is mirrored only when
                // both auto and manual modes exist, the same condition under which its command can
                // be toggled.
                if ((m_scalarControl.Features & DeviceControlFeaturesEnum.dcfOnOff) != 0)
                {
                    m_commands.OnOff.Checked =
                        (m_scalarControl.State & DeviceControlStateEnum.dcsOn) != 0;
                }
                if ((m_scalarControl.Features & DeviceControlFeaturesEnum.dcfAutoMode) != 0 &&
                    (m_scalarControl.Features & DeviceControlFeaturesEnum.dcfManualMode) != 0)
                {
                    m_commands.Auto.Checked =
                        (m_scalarControl.State & DeviceControlStateEnum.dcsAuto) != 0;
                }
                RefreshControl();
            }
            else if (e.PropertyName == "Enabled")
            {
                // Combines the three conditions SetExtendedProperty applies: a device control
                // exists, it is writable and it is enabled. Without a device control the editor is
                // disabled.
                this.Enabled = m_scalarControl != null &&                    
                    !((IExtendedProperty)m_scalarControl).IsReadOnly &&
                    m_scalarControl.Enabled;
            }
            else if (e.PropertyName == "AllowedValues")
            {
                // Passing null selects no entry, because no allowed value compares equal to null.
                LoadCombo(null);
            }
        }

        /// <summary>
        /// Runs for user edits and for programmatic Value changes alike. It keeps the trackbar and
        /// the decimal places in step, and writes to the property only when the change did not come
        /// from the property.
        /// </summary>
        private void OnNumericUpDownValueChanged(object sender, global::System.EventArgs e)
        {
            if (m_skipEvents)
                return;

            // The flag stays set while the trackbar moves and the value is written, so a Scroll or
            // a nested ValueChanged raised during this work returns early.
            using (new PropertyRestore(this, "m_skipEvents", true))
            {
                m_numericUpDown.DecimalPlaces = GetDecimalPlaces(m_scalarExtendedProperty);
                m_floatTrackbar.Value = (double)m_numericUpDown.Value;

                if (m_scalarExtendedProperty != null &&
                    !m_fromScalarExtendedProperty)
                {
                    // The decimal is converted to the runtime type of the current Value before
                    // SetValue clamps and stores it; for example, decimal 42 becomes int 42 for an
                    // int property.
                    SetValue(Convert.ChangeType(m_numericUpDown.Value, ((IExtendedProperty)m_scalarExtendedProperty).Value.GetType()));
                }
            }
        }

        /// <summary>
        /// Maps a trackbar position onto the up-down, snapping to whole increments counted from the
        /// up-down's Minimum. Setting the up-down then raises ValueChanged, and that handler writes
        /// the value.
        /// </summary>
        private void OnTrackBarScroll(object sender, global::System.EventArgs e)
        {
            if (m_skipEvents)
                return;

            if (!m_floatTrackbar.Enabled)
                return;

            decimal value;
            if (m_numericUpDown.Increment != 0)
            {
                // Example: Minimum 0, Increment 0.5 and trackbar at 1.2 give level (long)(1.2 /
                // 0.5) = 2, which is 1.0. If the up-down already shows 1.0, the level moves on to
                // 3, giving 1.5, so the scroll still steps forward.
                long level = (long)((decimal)(m_floatTrackbar.Value - m_floatTrackbar.Minimum) / m_numericUpDown.Increment);
                if (m_numericUpDown.Value == (m_numericUpDown.Minimum + level * m_numericUpDown.Increment))
                {
                    level++;
                }
                value = m_numericUpDown.Minimum + level * m_numericUpDown.Increment;
            }
            else
            {
                // With a zero increment no snapping is possible, so the trackbar value is used as
                // it is.
                value = (decimal)m_floatTrackbar.Value;
            }

            // Clamped into the up-down's bounds, because NumericUpDown rejects values outside
            // them.
            value = value > m_numericUpDown.Minimum ? value : m_numericUpDown.Minimum;
            m_numericUpDown.Value = value < m_numericUpDown.Maximum ? value : m_numericUpDown.Maximum;
        }

        private void OnComboBoxSelectedIndexChanged(object sender, global::System.EventArgs e)
        {
            // Combo items are added in AllowedValues order, so the selected index maps directly to
            // an entry. An index of -1 means no selection and is ignored.
            if (m_comboBox.SelectedIndex < 0)
                return;
            // First holds the raw allowed value; the displayed text plays no part here.
            SetValue(((IExtendedProperty)m_scalarExtendedProperty).AllowedValues[m_comboBox.SelectedIndex].First);
        }

        /// <summary>
        /// Rebuilds the bounds on any range change; the current values are not reloaded here.
        /// </summary>
        private void OnRangePropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            SetUIControlsParameters();
        }
        private void OnPictureBoxMouseEnter(object sender, global::System.EventArgs e)
        {
            // Opens the menu at the icon's left edge, 2 pixels above its bottom, after converting
            // client coordinates to screen coordinates.
            m_menu.Show(PointToScreen(new C2.Point(m_pictureBox.Left, m_pictureBox.Top + m_pictureBox.Height - 2)));
        }

        private void OnPictureBoxMouseLeave(object sender, global::System.EventArgs e)
        {
            ContextMenuStrip menu = m_menu.MenuObject as ContextMenuStrip;
            // Hides the menu only when the cursor did not move onto it, so moving from the icon
            // into the menu keeps it open.
            if (!menu.RectangleToScreen(menu.ClientRectangle).Contains(global::System.Windows.Forms.Control.MousePosition))
            {
                menu.Hide(); 
            }
        }
        private void OnMenuMouseLeave(object sender, global::System.EventArgs e)
        {
            ContextMenuStrip menu = m_menu.MenuObject as ContextMenuStrip;
            // Leaving the menu always closes it.
            menu.Hide();
        }

        /// <summary>
        /// Toggles the command's checked state and mirrors it into the dcsUseRelativeValues bit of
        /// the device State; all other bits are kept.
        /// </summary>
        private void OnUseRelativeValues(object sender, Jaltevio.Commands.IExecutionEventArgs e)
        {
            if (m_scalarControl == null) return;

            m_commands.UseRelativeValues.Checked = !m_commands.UseRelativeValues.Checked;
            if (m_commands.UseRelativeValues.Checked)
            {
                m_scalarControl.State |= DeviceControlStateEnum.dcsUseRelativeValues;
            }
            else
            {
                m_scalarControl.State &= ~DeviceControlStateEnum.dcsUseRelativeValues;
            }

            RefreshControl();
        }

        private void OnOnePush(object sender, Jaltevio.Commands.IExecutionEventArgs e)
        {
            if (m_scalarControl == null) return;

            // Only sets the bit; nothing here clears it or refreshes the editors.
            m_scalarControl.State |= DeviceControlStateEnum.dcsOnePush;
        }

        private void OnOnOff(object sender, Jaltevio.Commands.IExecutionEventArgs e)
        {
            if (m_scalarControl == null) return;

            // The checked state decides whether dcsOn is set or cleared. RefreshControl then
            // enables or disables the editors to match.
            m_commands.OnOff.Checked = !m_commands.OnOff.Checked;
            if (m_commands.OnOff.Checked)
            {
                m_scalarControl.State |= DeviceControlStateEnum.dcsOn;
            }
            else
            {
                m_scalarControl.State &= ~DeviceControlStateEnum.dcsOn;
            }

            RefreshControl();
        }

        private void OnAuto(object sender, Jaltevio.Commands.IExecutionEventArgs e)
        {
            if (m_scalarControl == null) return;

            m_commands.Auto.Checked = !m_commands.Auto.Checked;
            if (m_commands.Auto.Checked)
            {
                m_scalarControl.State |= DeviceControlStateEnum.dcsAuto;
            }
            else
            {
                m_scalarControl.State &= ~DeviceControlStateEnum.dcsAuto;
            }

            RefreshControl();

            // After the mode switch the up-down is reloaded from ScalarValue with the flag raised
            // by hand. OnNumericUpDownValueChanged then moves the trackbar but does not write the
            // value back.
            m_fromScalarExtendedProperty = true;
            m_numericUpDown.Value = (decimal)m_scalarExtendedProperty.ScalarValue;
            m_fromScalarExtendedProperty = false;
        }

        /// <summary>
        /// Pulls the property's current value into all editors; it is called on Value notifications
        /// and when SetValue rejects a value or fails.
        /// </summary>
        private void UpdateControls()
        {
            // Decimal places are set before the value so that the up-down shows the value with the
            // right precision.
            m_numericUpDown.DecimalPlaces = GetDecimalPlaces(m_scalarExtendedProperty);
            m_numericUpDown.Value = (decimal)m_scalarExtendedProperty.ScalarValue;
            m_floatTrackbar.Value = (double)m_numericUpDown.Value;

            // The combo is searched only when it has items, which happens only in allowed-values
            // mode. Each allowed value is converted to ScalarValue's runtime type before
            // comparing, so an int entry 5 matches a double scalar 5.0. No match clears the
            // selection to -1.
            if (m_comboBox.Items.Count > 0)
            {
                int ind = -1;
                int i = 0;
                foreach (Pair<object, LIString> p in ((IExtendedProperty)m_scalarExtendedProperty).AllowedValues)
                {
                    object val = p.First;
                    if (Convert.ChangeType(val, m_scalarExtendedProperty.ScalarValue.GetType()).Equals(m_scalarExtendedProperty.ScalarValue))
                    {
                        ind = i;
                        break;
                    }
                    i++;
                }
                m_comboBox.SelectedIndex = ind;
            }
        }

        /// <summary>
        /// Writes an edited value to the property after bringing it inside the range. A range whose
        /// Minimum and Maximum are both 0 counts as no range, so no clamping is done.
        /// </summary>
        private void SetValue(object value)
        {
            if (m_scalarExtendedProperty.Range != null && (m_scalarExtendedProperty.Range.Minimum != 0 || m_scalarExtendedProperty.Range.Maximum != 0))
            {
                Type type = value.GetType();
                // Example: with range 0 to 100 and int value 150, dvalue 150 exceeds the maximum,
                // so value becomes Convert.ChangeType(100.0, int) = 100 and keeps its original
                // type.
                double dvalue = (double)Convert.ChangeType(value, typeof(double));
                if (m_scalarExtendedProperty.Range.Minimum > dvalue)
                    value = Convert.ChangeType(m_scalarExtendedProperty.Range.Minimum, type);
                else if (m_scalarExtendedProperty.Range.Maximum < dvalue)
                    value = Convert.ChangeType(m_scalarExtendedProperty.Range.Maximum, type);
            }

            try
            {
                double dvalue = (double)Convert.ChangeType(value, typeof(double));
                // This check runs after clamping. A range with zero bounds acts as "no range" and
                // is skipped. A failing value re-syncs the controls from the property instead of
                // writing the value.
                if (m_scalarExtendedProperty.Range != null && (m_scalarExtendedProperty.Range.Minimum != 0 || m_scalarExtendedProperty.Range.Maximum != 0))
                {
                    if (dvalue > m_scalarExtendedProperty.Range.Maximum ||
                     dvalue < m_scalarExtendedProperty.Range.Minimum)
                    {
                        UpdateControls();
                        return;
                    }
                }
                ((IExtendedProperty)m_scalarExtendedProperty).Value = value;
            }
            catch
            {
                // On any exception from the conversion or the property assignment, the editors are
                // reset from the property and the exception is rethrown to the caller.
                UpdateControls();
                throw;
            }
        }

        /// <summary>
        /// Integer properties get 0. Otherwise the result is the larger of the increment's decimal
        /// places and the leading zeros of the value scaled down by 100. Example: Increment 0.25
        /// gives 2, ScalarValue 0.5 scales to 0.005 and gives 3, so the result is 3.
        /// </summary>
        private int GetDecimalPlaces(IScalarExtendedProperty prop)
        {
            if (m_scalarExtendedProperty.IsInteger)
            {
                return 0;
            }
            else
            {
                int dp1 = CountDecimalPlaces(prop.Increment);
                int dp2 = CountZeros(prop.ScalarValue / global::System.Math.Pow(10, m_significantDigits - 1));
                return global::System.Math.Max(dp1, dp2);
            }
        }

        /// <summary>
        /// Counts the leading zeros of the absolute value written with ten decimals and with its
        /// separator removed. Example: 0.005 becomes '0.0050000000', then '00050000000', giving 3;
        /// any value of 1 or more gives 0.
        /// </summary>
        private int CountZeros(double value)
        {
            double val = global::System.Math.Abs(value);
            // Formatting follows the current culture, so both '.' and ',' are stripped.
            string scalarstr = val.ToString("F10",null).Replace(".", "");
            scalarstr = scalarstr.Replace(",", "");

            //remove starting zeroes
            int count = 0;
            int i = 0;
            while (i < scalarstr.Length && scalarstr.Substring(i, 1) == "0")
            {
                i++;
                count++;
            }
            return count;
        }

        /// <summary>
        /// Example: 0.25 formats as '0.2500000000', is trimmed to '0.25' and returns 4 - 1 - 1 = 2;
        /// a whole number such as 5 is trimmed to '5.' and returns 0.
        /// </summary>
        private int CountDecimalPlaces(double value)
        {
            string valstr = value.ToString("F10", null);

            //truncate tail zeroes
            while (valstr.EndsWith("0"))
            {
                valstr = valstr.Substring(0, valstr.Length - 1);
            }

            // The decimal separator depends on the current culture, hence the fallback to a comma;
            // a string with no separator returns 0.
            int i = valstr.IndexOf(".");
            //try coma
            if (i < 0)
            {
                i = valstr.IndexOf(",");
                if (i < 0) return 0;
            }
            return valstr.Length - i - 1;
        }
        /// <summary>
        /// Sets the bounds and increment of both editors. A non-zero range wins; otherwise integer
        /// properties use their type's limits. Any other property disables the trackbar and gives
        /// the up-down the full decimal span.
        /// </summary>
        private void SetUIControlsParameters()
        {
            // Setting new bounds can move the up-down's Value and raise ValueChanged; the scoped
            // flag keeps that adjustment from being written back to the property.
            using (new PropertyRestore(this, "m_fromScalarExtendedProperty", true))
            {
                if (m_scalarExtendedProperty.Range != null && (m_scalarExtendedProperty.Range.Minimum != 0 || m_scalarExtendedProperty.Range.Maximum != 0))
                {
                    m_numericUpDown.Minimum = (decimal)m_scalarExtendedProperty.Range.Minimum;
                    m_numericUpDown.Maximum = (decimal)m_scalarExtendedProperty.Range.Maximum;
                    m_floatTrackbar.Minimum = m_scalarExtendedProperty.Range.Minimum;
                    m_floatTrackbar.Maximum = m_scalarExtendedProperty.Range.Maximum;
                }
                else
                {
                    if (m_scalarExtendedProperty.IsInteger)
                    {
                        this.SetRangeFromType();
                    }
                    else
                    {
                        // A non-integer property with no range gives the trackbar no usable span,
                        // so it is disabled and only the up-down edits the value.
                        m_floatTrackbar.Enabled = false;
                        m_numericUpDown.Minimum = decimal.MinValue;
                        m_numericUpDown.Maximum = decimal.MaxValue;
                        m_floatTrackbar.Minimum = double.MinValue;
                        m_floatTrackbar.Maximum = double.MaxValue;
                    }
                } 
                // The increment is applied in every case, and OnTrackBarScroll snaps to it.
                m_numericUpDown.Increment = (decimal)m_scalarExtendedProperty.Increment;
            }
        }
        /// <summary>
        /// Derives editor enablement from the command states. While OnOff is checked, the editors
        /// work unless Auto is checked, and the trackbar also needs an integer type or a non-zero
        /// range. While OnOff is unchecked, everything is disabled.
        /// </summary>
        private void RefreshControl()
        {
            if (m_scalarControl == null)
                return;

            if (m_commands.OnOff.Checked)
            {
                if ((m_scalarControl.Features & DeviceControlFeaturesEnum.dcfAutoMode) != 0)
                {
                    // Auto can be enabled only when both auto and manual features exist, the same
                    // rule SetExtendedProperty uses.
                    m_commands.Auto.Enabled =
                        (m_scalarControl.Features & DeviceControlFeaturesEnum.dcfAutoMode) == DeviceControlFeaturesEnum.dcfAutoMode &
                        (m_scalarControl.Features & DeviceControlFeaturesEnum.dcfManualMode) == DeviceControlFeaturesEnum.dcfManualMode;
                }
                if ((m_scalarControl.Features & DeviceControlFeaturesEnum.dcfOnePushMode) != 0)
                {
                    m_commands.OnePush.Enabled = true;
                }
                m_floatTrackbar.Enabled = !m_commands.Auto.Checked &&
                    (m_scalarExtendedProperty.IsInteger ||
                     (m_scalarExtendedProperty.Range != null && (m_scalarExtendedProperty.Range.Minimum != 0 || m_scalarExtendedProperty.Range.Maximum != 0)));
                m_numericUpDown.Enabled = !m_commands.Auto.Checked;
            }
            else
            {
                m_commands.Auto.Enabled = false;
                m_commands.OnePush.Enabled = false;
                m_floatTrackbar.Enabled = false;
                m_numericUpDown.Enabled = false;
            }
        }
        private void SetRangeFromType()
        {
            // The type checks are independent ifs. Types that are not listed keep the up-down's
            // previous bounds.
            if (((IExtendedProperty)m_scalarExtendedProperty).Value.GetType() == typeof(byte))
            {
                m_numericUpDown.Minimum = 0;
                m_numericUpDown.Maximum = byte.MaxValue;
            }
            if (((IExtendedProperty)m_scalarExtendedProperty).Value.GetType() == typeof(sbyte))
            {
                m_numericUpDown.Minimum = sbyte.MinValue;
                m_numericUpDown.Maximum = sbyte.MaxValue;
            }
            if (((IExtendedProperty)m_scalarExtendedProperty).Value.GetType() == typeof(char))
            {
                m_numericUpDown.Minimum = 0;
                m_numericUpDown.Maximum = Char.MaxValue;
            }
            if (((IExtendedProperty)m_scalarExtendedProperty).Value.GetType() == typeof(short))
            {
                m_numericUpDown.Minimum = short.MinValue;
                m_numericUpDown.Maximum = short.MaxValue;
            }
            if (((IExtendedProperty)m_scalarExtendedProperty).Value.GetType() == typeof(int))
            {
                m_numericUpDown.Minimum = Int32.MinValue;
                m_numericUpDown.Maximum = Int32.MaxValue;
            }
            if (((IExtendedProperty)m_scalarExtendedProperty).Value.GetType() == typeof(long))
            {
                m_numericUpDown.Minimum = long.MinValue;
                m_numericUpDown.Maximum = long.MaxValue;
            }
            if (((IExtendedProperty)m_scalarExtendedProperty).Value.GetType() == typeof(ushort))
            {
                m_numericUpDown.Minimum = 0;
                m_numericUpDown.Maximum = ushort.MaxValue;
            }
            if (((IExtendedProperty)m_scalarExtendedProperty).Value.GetType() == typeof(uint))
            {
                m_numericUpDown.Minimum = 0;
                m_numericUpDown.Maximum = uint.MaxValue;
            }
            if (((IExtendedProperty)m_scalarExtendedProperty).Value.GetType() == typeof(ulong))
            {
                m_numericUpDown.Minimum = 0;
                m_numericUpDown.Maximum = ulong.MaxValue;
            }
            // The trackbar always copies the up-down's bounds, so both agree even for unlisted
            // types.
            m_floatTrackbar.Minimum = (double)m_numericUpDown.Minimum;
            m_floatTrackbar.Maximum = (double)m_numericUpDown.Maximum;
        }
        /// <summary>
        /// Rebuilds the combo from AllowedValues, showing each entry's localized text or, when that
        /// text is empty, the value's ToString(). The argument is compared with Equals against each
        /// raw value, and the last match becomes the selection.
        /// </summary>
        private void LoadCombo(object sepValue)
        {

            m_comboBox.Items.Clear();
            int selectedIndex = -1;
            int i=0;
            foreach (Pair<object, LIString> p in ((IExtendedProperty)m_scalarExtendedProperty).AllowedValues)
            {
                m_comboBox.Items.Add(string.IsNullOrEmpty(p.Second.LocalizedString) ? p.First.ToString() : p.Second.LocalizedString);
                object val = p.First;
                if (val.Equals(sepValue))
                    selectedIndex = i;
                i++;
            }
            // Setting SelectedIndex to a different index raises SelectedIndexChanged. For an index
            // of 0 or more, OnComboBoxSelectedIndexChanged then passes that entry's value to
            // SetValue.
            m_comboBox.SelectedIndex = selectedIndex;         
        }
        #endregion
        #region IDisposable
        /// <summary>
        /// Disposes the designer container when called with disposing true; the base class handles
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Designer layout: the combo spans the full 442-pixel width at x 0 over the area of the
        /// trackbar and up-down, and SetExtendedProperty shows either the combo or that pair. This
        /// method also connects ValueChanged, Scroll and SelectedIndexChanged to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_numericUpDown = new global::System.Windows.Forms.NumericUpDownEx();
            this.m_floatTrackbar = new FloatTrackbar();
            this.m_pictureBox = new global::System.Windows.Forms.PictureBox();
            this.m_comboBox = new global::System.Windows.Forms.ComboBox();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_numericUpDown
            // 
            this.m_numericUpDown.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_numericUpDown.DecimalPlaces = 2;
            this.m_numericUpDown.Location = new global::System.Drawing.Point(384, 0);
            this.m_numericUpDown.Name = "m_numericUpDown";
            this.m_numericUpDown.Size = new global::System.Drawing.Size(58, 20);
            this.m_numericUpDown.TabIndex = 8;
            this.m_numericUpDown.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            this.m_numericUpDown.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownValueChanged);
            // 
            // m_floatTrackbar
            // 
            this.m_floatTrackbar.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_floatTrackbar.AutoSet = true;
            this.m_floatTrackbar.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.m_floatTrackbar.CursorBackColor = global::System.Drawing.Color.ForestGreen;
            this.m_floatTrackbar.CursorForeColor = global::System.Drawing.Color.GreenYellow;
            this.m_floatTrackbar.IsInteger = false;
            this.m_floatTrackbar.LargeChange = 0.1;
            this.m_floatTrackbar.LargeTickColor = global::System.Drawing.Color.Gray;
            this.m_floatTrackbar.LargeTickFrequency = 0.1;
            this.m_floatTrackbar.Location = new global::System.Drawing.Point(18, 0);
            this.m_floatTrackbar.Margin = new global::System.Windows.Forms.Padding(1);
            this.m_floatTrackbar.Maximum = 1D;
            this.m_floatTrackbar.Minimum = 0D;
            this.m_floatTrackbar.Name = "m_floatTrackbar";
            this.m_floatTrackbar.Size = new global::System.Drawing.Size(363, 20);
            this.m_floatTrackbar.SmallChange = 0.01;
            this.m_floatTrackbar.SmallTickColor = global::System.Drawing.Color.DarkGray;
            this.m_floatTrackbar.SmallTickFrequency = 0.02;
            this.m_floatTrackbar.TabIndex = 9;
            this.m_floatTrackbar.TickAlignment = TickAlignmentEnum.taMultiples;
            this.m_floatTrackbar.Value = 1D;
            this.m_floatTrackbar.Scroll += new global::System.EventHandler(this.OnTrackBarScroll);
            // 
            // m_pictureBox
            // 
            this.m_pictureBox.Location = new global::System.Drawing.Point(0, 2);
            this.m_pictureBox.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_pictureBox.Name = "m_pictureBox";
            this.m_pictureBox.Size = new global::System.Drawing.Size(16, 16);
            this.m_pictureBox.TabIndex = 10;
            this.m_pictureBox.TabStop = false;
            // 
            // m_comboBox
            // 
            this.m_comboBox.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboBox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBox.FormattingEnabled = true;
            this.m_comboBox.Location = new global::System.Drawing.Point(0, 0);
            this.m_comboBox.Name = "m_comboBox";
            this.m_comboBox.Size = new global::System.Drawing.Size(442, 21);
            this.m_comboBox.TabIndex = 11;
            this.m_comboBox.SelectedIndexChanged += new global::System.EventHandler(this.OnComboBoxSelectedIndexChanged);
            // 
            // ScalarExtendedPropertyEditor
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_comboBox);
            this.Controls.Add(this.m_pictureBox);
            this.Controls.Add(this.m_floatTrackbar);
            this.Controls.Add(this.m_numericUpDown);
            this.Margin = new global::System.Windows.Forms.Padding(0);
            this.Name = "ScalarExtendedPropertyEditor";
            this.Size = new global::System.Drawing.Size(442, 21);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Inner classes
        /// <summary>
        /// Holds the four device commands, each with a localized text key and an input event key,
        /// and exposes them by name for the editor's handlers.
        /// </summary>
        public class CommandCollection : Jaltevio.Commands.CommandCollection
        {
            private Jaltevio.Commands.Command m_onOff = new Jaltevio.Commands.Command(
                new LIString("Command.ScalarControl.OnOff", true),
                new Jaltevio.Windows.InputEvent("Menu.Images.Capture.ScalarExtendedPropertyEditor.OnOff"));
            private Jaltevio.Commands.Command m_auto = new Jaltevio.Commands.Command(
                new LIString("Command.ScalarControl.Auto", true),
                new Jaltevio.Windows.InputEvent("Menu.Images.Capture.ScalarExtendedPropertyEditor.Auto"));
            private Jaltevio.Commands.Command m_onePush = new Jaltevio.Commands.Command(
                new LIString("Command.ScalarControl.OnePush", true),
                new Jaltevio.Windows.InputEvent("Menu.Images.Capture.ScalarExtendedPropertyEditor.OnePush"));
            private Jaltevio.Commands.Command m_useRelativeValues = new Jaltevio.Commands.Command(
                new LIString("Command.ScalarControl.UseRelativeValues", true),
                new Jaltevio.Windows.InputEvent("Menu.Images.Capture.ScalarExtendedPropertyEditor.UseRelativeValues"));

            /// <summary>
            /// The commands are added in the order OnOff, Auto, OnePush, UseRelativeValues.
            /// </summary>
            public CommandCollection()
            {
                Add(m_onOff);
                Add(m_auto);
                Add(m_onePush);
                Add(m_useRelativeValues);
            }

            public Jaltevio.Commands.Command OnOff { get { return m_onOff; } }
            public Jaltevio.Commands.Command Auto { get { return m_auto; } }
            public Jaltevio.Commands.Command OnePush { get { return m_onePush; } }
            public Jaltevio.Commands.Command UseRelativeValues { get { return m_useRelativeValues; } }
        }

        /// <summary>
        /// Context menu opened from the icon, made from one template whose items carry the four
        /// command names in the same order as the menu indices used in SetExtendedProperty.
        /// </summary>
        public class ControlMenu : Jaltevio.Windows.ContextMenu
        {
            public ControlMenu()
                : base(new LIString("Menu.Images.Capture.ScalarExtendedPropertyEditor"))
            {
                Add(new DefaultTemplate());
            }

            private class DefaultTemplate : Jaltevio.Windows.MenuTemplate
            {
                public DefaultTemplate()
                    : base(
                    new LIString("Menu.Images.Capture.ScalarExtendedPropertyEditor"),
                    new Jaltevio.Commands.CommandCenter.Template.Item("OnOff"),
                    new Jaltevio.Commands.CommandCenter.Template.Item("Auto"),
                    new Jaltevio.Commands.CommandCenter.Template.Item("OnePush"),
                    new Jaltevio.Commands.CommandCenter.Template.Item("UseRelativeValues")) { }
            }
        }
        #endregion

    }
}
