/*
 * Edits a boolean extended property with a pair of On/Off radio buttons and, when the property is
 * also an IDeviceControl, a hover menu of device commands. SetExtendedProperty binds the property:
 * it pushes the value into the radios, shows menu entries for the features the device reports, and
 * subscribes to the property's change events. Radio clicks write the value back, guarded by
 * m_fromRadioControls so a Value notification raised during that write is not pushed back into the
 * radios. The OnOff and OnePush commands set bits in the device State, and RefreshControl enables
 * the radios only while OnOff is checked.
 */
using System.Windows.Forms;
using System;
using System.Drawing;

namespace Jaltevio.System
{
  public partial class BooleanExtendedPropertyEditor : UserControl, IExtendedPropertyEditor, IPropertyChangeEvents
  {
		public BooleanExtendedPropertyEditor()
		{
			Initialize();
		}

		public BooleanExtendedPropertyEditor(IExtendedProperty value)
		{
			Initialize();
			// Initialize must run first, because SetExtendedProperty uses the radios, icon and
			// menu it sets up.
			SetExtendedProperty(value);
		}

		private void Initialize()
		{
			InitializeComponent();

			// DefaultTemplate lists OnOff and then OnePush, and SetExtendedProperty relies on that
			// order when it reads Items[0] and Items[1].
			m_menu.Add(m_commands);
			m_commands.OnOff.Executing += OnOnOff;
			m_commands.OnePush.Executing += OnOnePush;

			m_pictureBox.Image = Jaltevio.UI.One.Library.ResourceManager.GetObject("Control_MenuMore") as Bitmap;
			// Hovering the icon opens the menu. Leaving the icon closes it unless the pointer
			// moved onto the menu, and the menu closes itself when the pointer leaves it.
			m_pictureBox.MouseEnter += OnPictureBox_MouseEnter;
			m_pictureBox.MouseLeave += OnPictureBox_MouseLeave;

			ContextMenuStrip menu = m_menu.MenuObject as ContextMenuStrip;
			menu.MouseLeave += OnMenu_MouseLeave;

			// Replaces the designer's True/False captions with localized On/Off text.
			m_radioFalse.Text = new LIString("Off").LocalizedString;
			m_radioTrue.Text = new LIString("On").LocalizedString;
		}

		// Control section.
		private void SetExtendedProperty(IExtendedProperty value)
    {
			// Unsubscribes from the previous property first, so a rebind does not leave this
			// editor reacting to the old property.
			if (m_extendedProperty != null)
			{
				(m_extendedProperty as IPropertyChangeEvents).PropertyChanged -= OnBooleanExtendedPropertyEditor_PropertyChanged;
			}

			// Starts disabled, so a null value leaves the editor disabled and unsubscribed.
			this.Enabled = false;

      m_extendedProperty = value;

      if (m_extendedProperty != null)
      {
        this.Enabled = !m_extendedProperty.IsReadOnly;

        // The value must be a non-null bool, and any other runtime type throws here before the
        // radios or the menu are touched.
        if (m_extendedProperty.Value.GetType() != typeof(bool))
          throw new Exception(string.Format(Jaltevio.Library.LocalizedString("Invalid ExtendedProperty type '{0}' (expected System.Boolean)"), m_extendedProperty.Value.GetType().FullName));

        SetRadioValue((bool)m_extendedProperty.Value);

        bool featured = false;

				// m_control is null for a plain property, so the menu block is skipped, the icon
				// stays hidden and RefreshControl is not called.
				m_control = m_extendedProperty as IDeviceControl;

				if (m_control != null)
				{
					this.Enabled = this.Enabled && m_control.Enabled;

					ContextMenuStrip menuStrip = m_menu.MenuObject as ContextMenuStrip;

					// Without OnOff support the command is disabled but left checked, so
					// RefreshControl keeps the radios enabled.
					if ((m_control.Features & DeviceControlFeaturesEnum.dcfOnOff) == DeviceControlFeaturesEnum.dcfOnOff)
					{
						m_commands.OnOff.Enabled = true;

						menuStrip.Items[0].Visible = true;
						m_commands.OnOff.Checked = (m_control.State & DeviceControlStateEnum.dcsOn) != 0;

						featured = true;
					}
					else
					{
						m_commands.OnOff.Enabled = false;
						
						menuStrip.Items[0].Visible = false;
						m_commands.OnOff.Checked = true;
					}
					
					if ((m_control.Features & DeviceControlFeaturesEnum.dcfOnePushMode) != 0)
					{
						m_commands.OnePush.Enabled = true;

						menuStrip.Items[1].Visible = true;

						featured = true;
					}
					else
					{
						m_commands.OnePush.Enabled = false;
						
						menuStrip.Items[1].Visible = false;
					}
					
					RefreshControl();
				}

				// The icon shows only when at least one menu entry is visible. Otherwise the radio
				// panel moves to the left edge and takes the icon's place.
				m_pictureBox.Visible = featured;
				m_tableLayoutPanel.Left = featured ? 18 : 0; // 18 = 16 + 2

				(m_extendedProperty as IPropertyChangeEvents).PropertyChanged += OnBooleanExtendedPropertyEditor_PropertyChanged;
      }
    }

		/// <summary>
		/// Holds the bound property when it implements IDeviceControl and is null otherwise. The
		/// command handlers return early when it is null.
		/// </summary>
		private IDeviceControl m_control = null;
		/// <summary>
		/// True while OnRadios_CheckedChanged writes the value, so the Value notification from that
		/// write is ignored rather than resetting the radios.
		/// </summary>
		private bool m_fromRadioControls = false;

		private void SetRadioValue(bool value)
		{
				if (value)
			{
				m_radioTrue.Checked = true;
			}
			else
			{
				m_radioFalse.Checked = true;
			}
		}

		private void OnBooleanExtendedPropertyEditor_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Value")
      {
				if (m_fromRadioControls) return;

				SetRadioValue((bool)m_extendedProperty.Value);
      }
			else if (e.PropertyName == "State")
			{
				if ((m_control.Features & DeviceControlFeaturesEnum.dcfOnOff) != 0)
				{
					m_commands.OnOff.Checked = (m_control.State & DeviceControlStateEnum.dcsOn) != 0;
				}

				RefreshControl();
			}
			else if (e.PropertyName == "Enabled")
			{
				// Unlike SetExtendedProperty, this path disables the editor when the property is
				// not a device control.
				this.Enabled = m_control != null && !m_control.IsReadOnly && m_control.Enabled;
			}
		}
		
		// Event handlers.
		private void OnRadios_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				m_fromRadioControls = true;
				
				// Both radios share this handler. The value is written only when m_radioTrue
				// disagrees with the stored value, so SetRadioValue(true) on a property that is
				// already true writes nothing.
				if (m_extendedProperty != null && (bool)m_extendedProperty.Value != m_radioTrue.Checked)
				{
					m_extendedProperty.Value = m_radioTrue.Checked;
				}
				
				m_fromRadioControls = false;
			}
			catch (Exception ex)
			{
				Jaltevio.Library.ExceptionHandler.HandleException(ex);
			}
		}

		private void OnPictureBox_MouseEnter(object sender, EventArgs e)
		{
			try
			{
				// Opens the menu at the icon's left edge, 2 pixels above its bottom. With the icon
				// at (0,2) and 20 high, that point is (0,20) in this control, so the menu overlaps
				// the icon and the pointer can move straight into it.
				m_menu.Show(this.PointToScreen(new Point(m_pictureBox.Left, m_pictureBox.Top + m_pictureBox.Height - 2)));
			}
			catch (Exception ex)
			{
				Jaltevio.Library.ExceptionHandler.HandleException(ex);
			}
		}

		private void OnPictureBox_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				ContextMenuStrip menu = m_menu.MenuObject as ContextMenuStrip;
				
				// Keeps the menu open when the pointer left the icon by moving onto the menu.
				if (!menu.RectangleToScreen(menu.ClientRectangle).Contains(MousePosition))
				{
					menu.Hide();
				}
			}
			catch (Exception ex)
			{
				Jaltevio.Library.ExceptionHandler.HandleException(ex);
			}
		}

		private void OnMenu_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				ContextMenuStrip menu = m_menu.MenuObject as ContextMenuStrip;
				menu.Hide();
			}
			catch (Exception ex)
			{
				Jaltevio.Library.ExceptionHandler.HandleException(ex);
			}
		}

    // Command section.
    public class CommandCollection : Jaltevio.Commands.CommandCollection
    {
      private Jaltevio.Commands.Command m_onOff = new Jaltevio.Commands.Command(new LIString("Command.Control.OnOff", true), new Jaltevio.Windows.InputEvent("Menu.Images.Capture.BooleanExtendedPropertyEditor.OnOff"));
      private Jaltevio.Commands.Command m_onePush = new Jaltevio.Commands.Command(new LIString("Command.Control.OnePush", true), new Jaltevio.Windows.InputEvent("Menu.Images.Capture.BooleanExtendedPropertyEditor.OnePush"));

      public CommandCollection()
      {
        Add(m_onOff);
        Add(m_onePush);
      }

      public Jaltevio.Commands.Command OnOff
      {
        get { return m_onOff; }
      }

      public Jaltevio.Commands.Command OnePush
      {
        get { return m_onePush; }
      }
    }

    public class ControlMenu : Jaltevio.Windows.ContextMenu
    {
	    public ControlMenu()
		  : base(new LIString("Menu.Images.Capture.BooleanExtendedPropertyEditor"))
	    {
        Add(new DefaultTemplate());
      }

      private class DefaultTemplate : Jaltevio.Windows.MenuTemplate
      {
        public DefaultTemplate()
          : base(new LIString("Menu.Images.Capture.BooleanExtendedPropertyEditor"),
            new Jaltevio.Commands.CommandCenter.Template.Item("OnOff"),
            new Jaltevio.Commands.CommandCenter.Template.Item("OnePush")
            )
        {
        }
      }
    }

    private CommandCollection m_commands = new CommandCollection();
    private ControlMenu m_menu = new ControlMenu();

		private void OnOnOff(object sender, Jaltevio.Commands.IExecutionEventArgs e)
		{
			if (m_control == null)
				return;
			
			// Toggles the check first and then copies it into dcsOn. The cast complement clears
			// only that bit and keeps the other State flags.
			m_commands.OnOff.Checked = !m_commands.OnOff.Checked;

			if (m_commands.OnOff.Checked)
			{
				m_control.State |= DeviceControlStateEnum.dcsOn;
			}
			else
			{
				m_control.State &= (DeviceControlStateEnum)~DeviceControlStateEnum.dcsOn;
			}

			RefreshControl();
		}

		private void OnOnePush(object sender, Jaltevio.Commands.IExecutionEventArgs e)
		{
			if (m_control == null)
				return;

			// Sets the one-push bit, which this handler never clears.
			m_control.State |= DeviceControlStateEnum.dcsOnePush;
		}
	
		/// <summary>
		/// The radios are usable only while OnOff is checked. For devices without OnOff support it
		/// stays checked, so the radios stay usable.
		/// </summary>
		private void RefreshControl()
		{
			m_radioFalse.Enabled = m_commands.OnOff.Checked;
			m_radioTrue.Enabled  = m_commands.OnOff.Checked;
		}
	}
}
