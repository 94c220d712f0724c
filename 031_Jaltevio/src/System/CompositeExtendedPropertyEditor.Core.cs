/*
 * Edits a composite extended property by stacking one child editor per member property below a
 * hover-menu icon. When the property is an ICompositeDeviceControl, it also offers OnOff, Auto and
 * OnePush commands that set or clear bits in the device State. SetExtendedProperty clears the
 * control, binds the new property, configures the menu from the device's Features, builds the
 * children and subscribes to change events. RefreshControl ties the children to the commands:
 * while OnOff is checked they are usable only if Auto is unchecked, and while it is unchecked
 * every child except the icon is disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.System
{
  public partial class CompositeExtendedPropertyEditor : UserControl, IExtendedPropertyEditor, IPropertyChangeEvents
  {
		public CompositeExtendedPropertyEditor()
		{
			Initialize();
		}

		public CompositeExtendedPropertyEditor(ICompositeExtendedProperty value)
		{
			Initialize();
			SetExtendedProperty(value);
		}

		private void Initialize()
		{
			InitializeComponent();

			// The icon is built here rather than by the designer, and it is not added to Controls
			// yet. SetExtendedProperty adds it after clearing the control.
			m_pictureBox = new PictureBox();
			((ISupportInitialize)m_pictureBox).BeginInit();
			m_pictureBox.Location = new Point(0, 0);
			m_pictureBox.Margin = new Padding(0);
			m_pictureBox.Name = "m_pictureBox";
			m_pictureBox.Size = new Size(16, 20);
			((ISupportInitialize)m_pictureBox).EndInit();

			m_pictureBox.Image = Jaltevio.UI.One.Library.ResourceManager.GetObject("Control_MenuMore") as Bitmap;
			m_pictureBox.MouseEnter += OnPictureBox_MouseEnter;
			m_pictureBox.MouseLeave += OnPictureBox_MouseLeave;

			ContextMenuStrip menu = m_menu.MenuObject as ContextMenuStrip;
			menu.MouseLeave += OnMenu_MouseLeave;

			// DefaultTemplate lists OnOff, Auto and OnePush, and SetExtendedProperty relies on
			// that order when it reads Items[0], Items[1] and Items[2].
			m_menu.Add(m_commands);
			m_commands.OnOff.Executing += OnOnOff;
			m_commands.Auto.Executing += OnAuto;
			m_commands.OnePush.Executing += OnOnePush;
		}

		// Control section.
		private ICompositeDeviceControl m_compositeControl;
		private PictureBox m_pictureBox;

		private void SetExtendedProperty(ICompositeExtendedProperty value)
    {
			// Unsubscribes from the previous property before rebinding, so the old property no
			// longer drives this editor.
			if (m_compositeExtendedProperty != null)
			{
				(m_compositeExtendedProperty as IPropertyChangeEvents).PropertyChanged -= OnCompositeControl_PropertyChanged;
			}

			this.Enabled = false;

      m_compositeExtendedProperty = value;
			// Removes the previous child editors and the icon. A null value leaves the editor
			// empty and disabled.
			this.Controls.Clear();

      if (m_compositeExtendedProperty != null)
      {
        this.Enabled = !m_compositeExtendedProperty.IsReadOnly;

				// The icon is re-added first, so it precedes the child editors in Controls.
				this.Controls.Add(m_pictureBox);

				bool featured = false;

				m_compositeControl = m_compositeExtendedProperty as ICompositeDeviceControl;

				if (m_compositeControl != null)
				{
					this.Enabled = this.Enabled && m_compositeControl.Enabled;

					ContextMenuStrip menuStrip = m_menu.MenuObject as ContextMenuStrip;

					// Without OnOff support the command is disabled but left checked, so
					// RefreshControl treats the device as on.
					if ((m_compositeControl.Features & DeviceControlFeaturesEnum.dcfOnOff) == DeviceControlFeaturesEnum.dcfOnOff)
					{
						m_commands.OnOff.Enabled = true;
						
						menuStrip.Items[0].Visible = true;
						m_commands.OnOff.Checked = (m_compositeControl.State & DeviceControlStateEnum.dcsOn) != 0;
						
						featured = true;
					}
					else
					{
						m_commands.OnOff.Enabled = false;
						m_commands.OnOff.Checked = true;
						
						menuStrip.Items[0].Visible = false;
					}

					// The Auto entry shows if either mode is supported but is enabled only when
					// both are. For example, Features with dcfAutoMode alone shows a disabled Auto
					// entry whose check still mirrors dcsAuto.
					if ((m_compositeControl.Features & (DeviceControlFeaturesEnum.dcfManualMode | DeviceControlFeaturesEnum.dcfAutoMode)) != 0)
					{
						menuStrip.Items[1].Visible = true;

						m_commands.Auto.Enabled = (m_compositeControl.Features & DeviceControlFeaturesEnum.dcfManualMode) == DeviceControlFeaturesEnum.dcfManualMode & (m_compositeControl.Features & DeviceControlFeaturesEnum.dcfAutoMode) == DeviceControlFeaturesEnum.dcfAutoMode;
						// The Auto command is checked when the Auto state bit is set, and OnAuto
						// writes it back the same way.
						m_commands.Auto.Checked = (m_compositeControl.State & DeviceControlStateEnum.dcsAuto) != 0;

						featured = true;
					}
					else
					{
						m_commands.Auto.Enabled = false;
						
						menuStrip.Items[1].Visible = false;
					}

					if ((m_compositeControl.Features & DeviceControlFeaturesEnum.dcfOnePushMode) != 0)
					{
						m_commands.OnePush.Enabled = true;
						
						menuStrip.Items[2].Visible = true;

						featured = true;
					}
					else
					{
						m_commands.OnePush.Enabled = false;
						
						menuStrip.Items[2].Visible = false;
					}

					// At this point no child exists yet, so this call only sets command states.
					// The call after the loop applies them to the children.
					RefreshControl();
				}

				m_pictureBox.Visible = featured;

				// Children start at y = 21, below the 20-pixel icon. Each next top adds the
				// editor's Height, Padding.Bottom and 4, so with Padding.Bottom 0 and 21-pixel
				// editors the tops are 21, 46 and 71.
				int top = 21;
				int padding = 4;

				// Checks run in order: the scalar interface, then the composite interface (built
				// recursively with this class), then the runtime type of Value. A null Value, or a
				// Value other than bool or string, gets no editor and takes no space.
				foreach (IExtendedProperty extendedProperty in m_compositeExtendedProperty)
				{
					IScalarExtendedProperty scalarExtendedProperty = extendedProperty as IScalarExtendedProperty;

					if (scalarExtendedProperty != null)
					{
						ScalarExtendedPropertyEditor editor = new ScalarExtendedPropertyEditor(scalarExtendedProperty);
						editor.AutoScaleMode = AutoScaleMode.Inherit;
						editor.Location = new Point(0, top);
						editor.Size = new Size(this.Width, 21);
						editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
						this.Controls.Add(editor);

						top += editor.Height + this.Padding.Bottom + padding;
						continue;
					}

					ICompositeExtendedProperty compositeExtendedProperty = extendedProperty as ICompositeExtendedProperty;

					if (compositeExtendedProperty != null)
					{
						CompositeExtendedPropertyEditor editor = new CompositeExtendedPropertyEditor(compositeExtendedProperty);
						editor.AutoScaleMode = AutoScaleMode.Inherit;
						editor.Location = new Point(0, top);
						editor.Size = new Size(this.Width, 21);
						editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
						this.Controls.Add(editor);

						top += editor.Height + this.Padding.Bottom + padding;
						continue;
					}

					// Handling types.
					if (extendedProperty.Value == null)
						continue;

					if (extendedProperty.Value.GetType() == typeof(bool))
					{
						BooleanExtendedPropertyEditor editor = new BooleanExtendedPropertyEditor(extendedProperty);
						editor.AutoScaleMode = AutoScaleMode.Inherit;
						editor.Location = new Point(0, top);
						editor.Size = new Size(this.Width, 21);
						editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
						this.Controls.Add(editor);

						// Increase top.
						top += editor.Height + this.Padding.Bottom + padding;
						continue;
					}

					if (extendedProperty.Value.GetType() == typeof(string))
					{
						StringExtendedPropertyEditor editor = new StringExtendedPropertyEditor(extendedProperty);
						editor.Location = new Point(0, top);
						editor.Size = new Size(this.Width, 21);
						editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
						this.Controls.Add(editor);

						// Increase top.
						top += editor.Height + this.Padding.Bottom + padding;
						continue;
					}
				}

				// This second call enables or disables the newly added children according to OnOff
				// and Auto.
				RefreshControl();

				(m_compositeExtendedProperty as IPropertyChangeEvents).PropertyChanged += OnCompositeControl_PropertyChanged;
      }
    }

		/// <summary>
		/// Only State and Enabled are acted on. State resyncs the OnOff and Auto checks under the
		/// same feature tests SetExtendedProperty uses, then reapplies RefreshControl.
		/// </summary>
		private void OnCompositeControl_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Value")
      {
      }
			else if (e.PropertyName == "State")
			{
				if ((m_compositeControl.Features & DeviceControlFeaturesEnum.dcfOnOff) != 0)
				{
					m_commands.OnOff.Checked = (m_compositeControl.State & DeviceControlStateEnum.dcsOn) != 0;
				}

				if ((m_compositeControl.Features & DeviceControlFeaturesEnum.dcfAutoMode) != 0 && (m_compositeControl.Features & DeviceControlFeaturesEnum.dcfManualMode) != 0)
				{
					m_commands.Auto.Checked = (m_compositeControl.State & DeviceControlStateEnum.dcsAuto) != 0;
				}

				RefreshControl();
			}
			else if (e.PropertyName == "Enabled")
			{
				// Unlike SetExtendedProperty, this path disables the editor when the property is
				// not a device control.
				this.Enabled = m_compositeControl != null && !m_compositeControl.IsReadOnly && m_compositeControl.Enabled;
			}
		}
		
		// Event handlers.
		private CommandCollection m_commands = new CommandCollection();
		private ControlMenu m_menu = new ControlMenu();

		private void OnOnePush (object sender, Jaltevio.Commands.IExecutionEventArgs e)
		{
			if (m_compositeControl == null)
				return;
			
			// Sets the one-push bit, which nothing here clears.
			m_compositeControl.State |= DeviceControlStateEnum.dcsOnePush;
		}
	
		private void OnOnOff (object sender, Jaltevio.Commands.IExecutionEventArgs e)
		{
			if (m_compositeControl == null)
				return;
			
			// Toggles the check and then writes it into dcsOn. The cast complement clears only
			// that bit and keeps the other flags.
			m_commands.OnOff.Checked = !m_commands.OnOff.Checked;

			if (m_commands.OnOff.Checked)
			{
				m_compositeControl.State |= DeviceControlStateEnum.dcsOn;
			}
			else
			{
				m_compositeControl.State &= (DeviceControlStateEnum)~DeviceControlStateEnum.dcsOn;
			}
			
			RefreshControl();
		}
	
		private void OnAuto (object sender, Jaltevio.Commands.IExecutionEventArgs e)
		{
			if (m_compositeControl == null)
				return;
			
			// Follows the same toggle-then-write pattern as OnOnOff on the dcsAuto bit, then calls
			// RefreshControl so the children follow the new Auto state.
			m_commands.Auto.Checked = !m_commands.Auto.Checked;

			if (m_commands.Auto.Checked)
			{
				// Checked Auto sets the Auto bit, the same mapping SetExtendedProperty reads
				// back.
				m_compositeControl.State |= DeviceControlStateEnum.dcsAuto;
			}
			else
			{
				m_compositeControl.State &= (DeviceControlStateEnum)~DeviceControlStateEnum.dcsAuto;
			}
			
			RefreshControl();
		}
	
    // Event handlers.
		private void OnPictureBox_MouseEnter(object sender, EventArgs e)
		{
			try
			{
				// Opens the menu 2 pixels above the icon's bottom-left corner. The icon sits at
				// (0,0) and is 20 high, so the point is (0,18) in this control, and the menu
				// overlaps the icon so the pointer can move straight into it.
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
				if (!menu.RectangleToScreen(menu.ClientRectangle).Contains(Control.MousePosition))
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
				// Closes the menu as soon as the pointer leaves it, even if the pointer returns to
				// the icon.
				menu.Hide();
			}
			catch (Exception ex)
			{
				Jaltevio.Library.ExceptionHandler.HandleException(ex);
			}
		}

		private void RefreshControl()
		{
			// Does nothing for non-device composites, so their children keep the enabled state
			// they were created with.
			if (m_compositeControl == null)
				return;

			if (m_commands.OnOff.Checked)
			{
				if ((m_compositeControl.Features & (DeviceControlFeaturesEnum.dcfManualMode | DeviceControlFeaturesEnum.dcfAutoMode)) != 0)
				{
					m_commands.Auto.Enabled = (m_compositeControl.Features & DeviceControlFeaturesEnum.dcfManualMode) == DeviceControlFeaturesEnum.dcfManualMode & (m_compositeControl.Features & DeviceControlFeaturesEnum.dcfAutoMode) == DeviceControlFeaturesEnum.dcfAutoMode;
				}

				if ((m_compositeControl.Features & DeviceControlFeaturesEnum.dcfOnePushMode) != 0)
				{
					m_commands.OnePush.Enabled = true;
				}

				// Every control, the icon included, is enabled only when Auto is unchecked. The
				// icon is then re-enabled so the menu stays reachable.
				foreach (Control control in this.Controls)
				{
					control.Enabled = !m_commands.Auto.Checked;
				}

				m_pictureBox.Enabled = true;
			}
			else
			{
				// When off, the Auto and OnePush commands are disabled, along with every child
				// except the icon, which keeps its current Enabled value.
				m_commands.Auto.Enabled = false;
				m_commands.OnePush.Enabled = false;

				foreach (Control control in this.Controls)
				{
					if (control != m_pictureBox)
					{
						control.Enabled = false;
					}
				}
			}
		}

    // Command section.
    public class CommandCollection : Jaltevio.Commands.CommandCollection
    {
			private Jaltevio.Commands.Command m_onOff   = new Jaltevio.Commands.Command(new LIString("Command.CompositeControl.OnOff",   true), new Jaltevio.Windows.InputEvent("Menu.Images.Capture.CompositeExtendedPropertyEditor.OnOff"));
			private Jaltevio.Commands.Command m_auto = new Jaltevio.Commands.Command(new LIString("Command.CompositeControl.Auto", true), new Jaltevio.Windows.InputEvent("Menu.Images.Capture.CompositeExtendedPropertyEditor.Auto"));
      private Jaltevio.Commands.Command m_onePush = new Jaltevio.Commands.Command(new LIString("Command.CompositeControl.OnePush", true), new Jaltevio.Windows.InputEvent("Menu.Images.Capture.CompositeExtendedPropertyEditor.OnePush"));

      public CommandCollection()
      {
        Add(m_onOff);
        Add(m_auto);
        Add(m_onePush);
      }

      public Jaltevio.Commands.Command OnOff
      {
        get { return m_onOff; }
      }

      public Jaltevio.Commands.Command Auto
      {
        get { return m_auto; }
      }

      public Jaltevio.Commands.Command OnePush
      {
        get { return m_onePush; }
      }
    }

    public class ControlMenu : Jaltevio.Windows.ContextMenu
    {
	    public ControlMenu()
		  : base(new LIString("Menu.Images.Capture.CompositeExtendedPropertyEditor"))
	    {
        Add(new DefaultTemplate());
      }

      private class DefaultTemplate : Jaltevio.Windows.MenuTemplate
      {
        public DefaultTemplate()
          : base(new LIString("Menu.Images.Capture.CompositeExtendedPropertyEditor"),
            new Jaltevio.Commands.CommandCenter.Template.Item("OnOff"),
            new Jaltevio.Commands.CommandCenter.Template.Item("Auto"),
            new Jaltevio.Commands.CommandCenter.Template.Item("OnePush")
            )
        {
        }
      }
    }
  }
}
