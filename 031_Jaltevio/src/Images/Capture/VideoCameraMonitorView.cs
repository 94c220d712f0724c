/*
 * A WinForms control that binds a device's video camera facet to a list of saved device
 * configurations and a selectable capture mode. Setting Device runs SetDevice, which finds the
 * IVideoCamera facet, loads the configuration collection stored as an extended property of the
 * device and picks a current configuration. The CurrentConfiguration setter then pushes that
 * configuration's mode, size and control values into the camera through CurrentMode. Changes the
 * camera reports on the live mode flow back into the current configuration. Two flags, the
 * per-instance m_skipEvent and the static m_skipEventEx, stop the handlers from reacting to
 * changes the control makes itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Jaltevio;
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.Commands;
using Jaltevio.Math;
using static Jaltevio.Library;

using C1.Win.C1FlexGrid;
using C1.Win.C1Chart;

using PropertyChangedEventHandler = Jaltevio.System.PropertyChangedEventHandler;
using PropertyChangingEventHandler = Jaltevio.System.PropertyChangingEventHandler;

namespace Jaltevio.Images.Capture
{
	/// <summary>
	/// Summary description for VideoCameraMonitorView.
	/// </summary>
	public partial class VideoCameraMonitorView : global::System.Windows.Forms.UserControl, IPropertyChangeEvents, ICommandContainer
	{
		/// <summary>
		/// 
		/// </summary>
		public class CommandCollection : Jaltevio.Commands.CommandCollection
		{
			#region Constructors

			/// <summary>
			/// 
			/// </summary>
			public CommandCollection()
			{
				// New, Delete and Undo start enabled, while Validate keeps whatever state Command
				// gives it by default.
				m_new.Enabled = true;
				m_delete.Enabled = true;
				m_undo.Enabled = true;

				// Commands are added in the order New, Delete, Undo, Validate. The
				// Toolbar.Administrator setter shows or hides only the first three toolbar items.
				Add(m_new);
				Add(m_delete);
				Add(m_undo);
				Add(m_validate);
			}

			#endregion

			#region Properties

			/// <summary>
			/// 
			/// </summary>
			public Jaltevio.Commands.Command New
			{
				get { return m_new; }
			}

			/// <summary>
			/// 
			/// </summary>
			public Jaltevio.Commands.Command Delete
			{
				get { return m_delete; }
			}

			/// <summary>
			/// 
			/// </summary>
			public Jaltevio.Commands.Command Undo
			{
				get { return m_undo; }
			}

			/// <summary>
			/// 
			/// </summary>
			public Jaltevio.Commands.Command Validate
			{
				get { return m_validate; }
			}
		
			#endregion

			#region Members

			/// <summary>
			/// Each command's input-event name uses the same
			/// "Toolbar.Images.Capture.DeviceControlView" prefix that Toolbar passes to its base
			/// constructor.
			/// </summary>
			private Jaltevio.Commands.Command m_new = new Jaltevio.Commands.Command(
				new LIString("Command.Images.Capture.VideoCameraMonitorView.New",true),
				new Jaltevio.Windows.InputEvent("Toolbar.Images.Capture.DeviceControlView.New"));

			private Jaltevio.Commands.Command m_delete = new Jaltevio.Commands.Command(
				new LIString("Command.Images.Capture.VideoCameraMonitorView.Delete", true),
				new Jaltevio.Windows.InputEvent("Toolbar.Images.Capture.DeviceControlView.Delete"));

			private Jaltevio.Commands.Command m_undo = new Jaltevio.Commands.Command(
				new LIString("Command.Images.Capture.VideoCameraMonitorView.Reset", true),
				new Jaltevio.Windows.InputEvent("Toolbar.Images.Capture.DeviceControlView.Undo"));

			private Jaltevio.Commands.Command m_validate = new Jaltevio.Commands.Command(
				new LIString("Command.Images.Capture.VideoCameraMonitorView.Validate", true),
				new Jaltevio.Windows.InputEvent("Toolbar.Images.Capture.DeviceControlView.Validate"));
			
			#endregion
		}

		/// <summary>
		/// 
		/// </summary>
		public class Toolbar : Jaltevio.Windows.CollectionEditorToolbar
		{
			public Toolbar()
				: base(new LIString("Toolbar.Images.Capture.DeviceControlView"))
			{
			}

			/// <summary>
			/// This property can only be set. It writes Visible on Items[0] to Items[2], so it
			/// throws if the toolbar has fewer than three items.
			/// </summary>
			internal bool Administrator
			{
				set
				{
					for (int i=0; i<3; i++)
						Items[i].Visible = value;
				}
			}
		}

		#region Constructors

		/// <summary>
		/// Constructeur.
		/// </summary>
		public VideoCameraMonitorView()
		{
			// The parameterless constructor grants administrator privileges.
			InitializeComponent();
			Initialize(true);
		}

		public VideoCameraMonitorView(bool administratorPrivileges)
		{
			InitializeComponent();
			Initialize(administratorPrivileges);
		}

		/// <summary>
		/// InitializeJaltevioControls must run first, because it creates m_comboConfigurations and
		/// m_toolbar, and the following lines use both. The control starts disabled, and only
		/// SetDevice enables it, once a video camera facet is found.
		/// </summary>
		private void Initialize(bool administratorPrivileges)
		{
			InitializeJaltevioControls();
			m_administratorPrivileges = administratorPrivileges;

			m_numericWidth.ValueChanged += new EventHandler(OnNumericWidthValueChanged);
			m_numericHeight.ValueChanged += new EventHandler(OnNumericHeightValueChanged);

			m_toolbar.Add(m_commands);

			PerformLayout();

			m_commands.New.Executing += new ExecutionEventHandler(OnNewExecuting);
			m_commands.Delete.Executing += new ExecutionEventHandler(OnDeleteExecuting);
			m_commands.Undo.Executing += new ExecutionEventHandler(OnUndoExecuting);
			m_commands.Validate.Executing += new ExecutionEventHandler(OnValidateExecuting);
			
			Enabled = false;
			m_toolbar.Administrator = administratorPrivileges;
		// Without administrator rights the toolbar is hidden. The configuration combo is then
		// widened from 71 to 181 pixels, the same width as the mode combo, to fill the space.
		if(!administratorPrivileges)
			m_comboConfigurations.Size = new Size(181,21);	
			m_toolbar.Visible = administratorPrivileges;
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize (eventargs);
		}
		
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged (e);
		}

		/// <summary>
		/// 
		/// </summary>
		private void InitializeJaltevioControls()
		{
			// Creates the combos, the toolbar and the extended properties view that
			// InitializeComponent does not create. Layout stays suspended until all of them are
			// placed.
			SuspendLayout();

			// Device states combobox
			m_comboConfigurations = new EnumerableComboBox();
			m_comboConfigurations.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			m_comboConfigurations.DropDownStyle = ComboBoxStyle.DropDownList;
			m_comboConfigurations.FormattingEnabled = true;
			m_comboConfigurations.Location = new global::System.Drawing.Point(84, 2);
			m_comboConfigurations.Name = "m_comboDeviceState";
			m_comboConfigurations.Size = new global::System.Drawing.Size(71, 21);
			m_comboConfigurations.TabIndex = 0;
			m_comboConfigurations.SelectedIndexChanged += new EventHandler(OnComboConfigurationsSelectedIndexChanged);
			m_panelPreset.Controls.Add(m_comboConfigurations);

			// toolbar
			m_toolbar = new Toolbar();
			m_toolbar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			m_toolbar.DisplayStyle = ToolStripItemDisplayStyle.Image;
			m_toolbar.Dock = DockStyle.None;
			m_toolbar.GripStyle = ToolStripGripStyle.Hidden;
			m_toolbar.Location = new Point(173, 0);
			m_toolbar.Name = "m_toolbar";
			m_toolbar.Size = new global::System.Drawing.Size(92, 25);
			m_toolbar.TabIndex = 0;
			m_toolbar.TextImageRelation = TextImageRelation.ImageAboveText;
			m_panelPreset.Controls.Add(m_toolbar);

			// Mode combobox
			m_comboMode = new EnumerableComboBox();
			m_comboMode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			m_comboMode.DropDownStyle = ComboBoxStyle.DropDownList;
			m_comboMode.FormattingEnabled = true;
			m_comboMode.Location = new global::System.Drawing.Point(84, 0);
			m_comboMode.Name = "m_comboMode";
			m_comboMode.Size = new global::System.Drawing.Size(181, 21);
			m_comboMode.TabIndex = 0;
			m_comboMode.SelectedIndexChanged += new EventHandler(OnComboModeSelectedIndexChanged);
			// The mode list is sorted, so the order of the combo items need not match the order of
			// the camera's AvailableModes.
			m_comboMode.Sorted = true;
			m_panelMode.Controls.Add(m_comboMode);

			// Extended properties view
			m_extendedPropertiesView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			m_extendedPropertiesView.Location = new global::System.Drawing.Point(0, 79);
			m_extendedPropertiesView.AutoScaleMode = AutoScaleMode.Inherit;
			m_extendedPropertiesView.Name = "m_extendedPropertiesView";
			m_extendedPropertiesView.Padding = new global::System.Windows.Forms.Padding(0, 1, 0, 1);
			m_extendedPropertiesView.Size = new Size(265, 2);
			m_extendedPropertiesView.TabIndex = 2;
			Controls.Add(m_extendedPropertiesView);

			ResumeLayout();
			PerformLayout();
		}

		/// <summary>
		/// Ignored while m_skipEvent is set, so changing the combo from code does not switch
		/// configurations again. The wait cursor covers the CurrentConfiguration setter, which
		/// pushes every control value to the camera.
		/// </summary>
		private void OnComboConfigurationsSelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_skipEvent)
				return;
			
			using (new PropertyRestore(this, "Cursor", Cursors.WaitCursor))
			{
				CurrentConfiguration = m_comboConfigurations.SelectedValue as DeviceConfiguration;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnComboModeSelectedIndexChanged(object sender, EventArgs e)
		{
			// avoid bad sequences
			if (m_skipEventEx)
				return;

			// m_skipEventEx is checked before m_skipEvent. Being static, it is shared by every
			// instance of this view.
			if (m_skipEvent)
				return;

			// The static flag is true while the mode is applied. OnVideoPropertyChanged in every
			// instance therefore ignores the camera's resulting Mode change, and this handler
			// ignores the SelectedValue update that the CurrentMode setter makes.
			using (new PropertyRestore(GetType(), "m_skipEventEx", true))
			{
				CurrentMode = m_comboMode.SelectedValue as IMode;
			}

			// Once a mode is chosen, the current configuration takes that mode and its control
			// dictionary. UpdateConfiguration does nothing when there is no current configuration.
			if (CurrentMode != null)
				UpdateConfiguration(CurrentConfiguration);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnNumericHeightValueChanged(object sender, EventArgs e)
		{
			// Only applicable for custom modes
			ICustomMode customMode = m_currentMode as ICustomMode;
			// Height is edited only for custom modes. For fixed modes the box keeps the value that
			// CurrentMode wrote.
			if (customMode != null) 
			{
				try
				{
					// The decimal-to-long cast truncates, so 480.9 becomes 480. If the mode
					// rejects the value, the exception is swallowed.
					customMode.Size.Y = (long) m_numericHeight.Value;
				}
				catch
				{
				}
				// The box is always reset to the size the mode actually holds. A rejected entry
				// therefore snaps back to the previous height.
				m_numericHeight.Value = customMode.Size.Y.Value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnNumericWidthValueChanged(object sender, EventArgs e)
		{
			// Only applicable for custom modes
			ICustomMode customMode = m_currentMode as ICustomMode;
			if (customMode != null) 
			{
				try
				{
					customMode.Size.X = (long) m_numericWidth.Value;
				}
				catch
				{
				}
				m_numericWidth.Value = customMode.Size.X.Value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnVideoPropertyChanged(object sender, IPropertyChangedEventArgs e) 
		{
			// Skip if not active
			if (!Active) return;
			
			// Check rights t to handle current call
			if (m_skipEventEx)
				return;

			// Check rights t to handle current call
			if (m_skipEvent)
				return;
			
			// Check for allowed values change
			if (e.PropertyName == "Mode")
			{
				// Only a change of the camera's "Mode" property is handled here. It adopts the
				// camera's new mode, which rewires the mode events and refreshes the size boxes
				// and the properties view. Nothing happens while the control is inactive or either
				// skip flag is set.
				CurrentMode = m_video.Mode;
			}
		}

		private void OnModePropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// Skip if not active
			if (!Active) return;
			
			// Check rights t to handle current call
			if (m_skipEvent)
				return;
			
			// A size change on the live mode is mirrored into both size boxes. When a
			// configuration is current, it is also written to the configuration's Width and
			// Height, narrowed to int.
			if (e.PropertyName == "Size")
			{
				m_numericWidth.Value = m_currentMode.Size.X.Value;
				m_numericHeight.Value = m_currentMode.Size.Y.Value;

				if (CurrentConfiguration != null)
				{
					CurrentConfiguration.Width = (int) m_currentMode.Size.X.Value;
					CurrentConfiguration.Height = (int) m_currentMode.Size.Y.Value;
				}
			}

			// Only a "Controls" change forwarded from an IDeviceControl is copied into the
			// configuration. The static m_skipEventEx check applies to this branch only, not to
			// the size branch above.
			if (e.PropertyName == "Controls")
			{
				if (!m_skipEventEx && 
					CurrentConfiguration != null &&
					e.ForwardedArgs is IPropertyChangedEventArgs && 
					(e.ForwardedArgs as IPropertyChangedEventArgs).ForwardedArgsSender is IDeviceControl)
				{
					// Update current configuration
					IDeviceControl control = (e.ForwardedArgs as IPropertyChangedEventArgs).ForwardedArgsSender as IDeviceControl;
					// The configuration's controls are looked up by the live control's Name, so
					// both must hold a control with that name.
					CurrentConfiguration[control.Name].State = control.State;
					CurrentConfiguration[control.Name].AllowedValues = control.AllowedValues;
					// Range bounds are copied only when the configuration's control already has a
					// Range object. The live range's Minimum and Maximum are written into it.
					if (control is IScalarDeviceControl)
					{
						IScalarDeviceControl scalarControl = CurrentConfiguration[control.Name] as IScalarDeviceControl;
						if (scalarControl.Range != null)
						{
							scalarControl.Range.Minimum = (control as IScalarDeviceControl).Range.Minimum;
							scalarControl.Range.Maximum = (control as IScalarDeviceControl).Range.Maximum;
						}
					}

					// Values are copied only for controls whose state is not dcsUnappliedValue.
					// Their state, allowed values and range were still copied above.
					if (control.State != DeviceControlStateEnum.dcsUnappliedValue)
					{
						if (control is ICompositeDeviceControl)
						{
							ICompositeDeviceControl refControl = control as ICompositeDeviceControl;
							ICompositeDeviceControl compositeControl = CurrentConfiguration[control.Name] as ICompositeDeviceControl;
							// Composite controls are copied element by element at matching
							// indices, driven by the configuration's element count. Only elements
							// that are IScalarExtendedProperty are copied, with the range first
							// and the value second.
							for (int i=0; i<compositeControl.Count; i++)
							{
								IScalarExtendedProperty property = compositeControl[i] as IScalarExtendedProperty;
								if (property != null)
								{
									if (property.Range != null)
									{
										property.Range.Minimum = (refControl[i] as IScalarExtendedProperty).Range.Minimum;
										property.Range.Maximum = (refControl[i] as IScalarExtendedProperty).Range.Maximum;
									}
									property.Value = (refControl[i] as IScalarExtendedProperty).Value;
								}
							}
						}
						else
						{
							// With no allowed-values list the value is copied directly. With a
							// list, a failing assignment is swallowed and the configuration keeps
							// its previous value.
							if (control.AllowedValues == null)
								CurrentConfiguration[control.Name].Value = control.Value;
							else
							{
								try
								{
									CurrentConfiguration[control.Name].Value = control.Value;
								}
								catch {}
							}
								
						}
					}
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnNewExecuting(object sender, IExecutionEventArgs e)
		{
			// A new configuration needs a camera and a selected mode, because a configuration
			// built from scratch snapshots the current mode.
			if (m_video == null || m_comboMode.SelectedIndex == -1)
				return;

			DeviceConfigurationCreationDialog creationDialog = 
				new DeviceConfigurationCreationDialog(
				m_configurations, 
				m_currentConfiguration,
				m_video.Device);

			// After the first use, the dialog reopens where it was last left. Until then it is
			// centered on the parent.
			if (m_creationDialogStartPosition != null)
			{
				creationDialog.StartPosition = global::System.Windows.Forms.FormStartPosition.Manual;
				creationDialog.Location = m_creationDialogStartPosition.Value;
			}
			else
				creationDialog.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;

			if (creationDialog.ShowDialog(this) == DialogResult.OK)
			{
				// New configuration
				DeviceConfiguration newConfiguration = null;

				// Proceed
				using (new PropertyRestore(this, "m_skipEvent", true))
				{
					// create the new configuration
					LIString name = new LIString(creationDialog.ConfigurationName, false);
					DeviceConfiguration copyFrom = creationDialog.CopyFrom;
					// Without a source, the new configuration is built for m_device and takes the
					// current mode and controls. Otherwise it is constructed from the chosen
					// source configuration.
					if (copyFrom == null)
					{
						newConfiguration = new DeviceConfiguration(m_device);
						UpdateConfiguration(newConfiguration);
					}
					else
					{
						newConfiguration = new DeviceConfiguration(copyFrom);
					}
					newConfiguration.Name = name;
					// The new configuration starts unmodified, so Undo and Validate stay disabled
					// for it.
					newConfiguration.Modified = false;
					m_configurations.Add(newConfiguration);
				}
				// This is set outside the skip block, so the full setter runs: it prompts about
				// the old configuration and applies the new one to the camera.
				CurrentConfiguration = newConfiguration;
			}

			// The location is saved even when the dialog is cancelled.
			m_creationDialogStartPosition = creationDialog.Location;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDeleteExecuting(object sender, IExecutionEventArgs e)
		{
			if (m_currentConfiguration == null)
				return;

			// Only Yes deletes. No and Cancel both leave the configuration in place.
			if (MessageBox.Show(LocalizedString("VideoCameraMonitorView.Do you want to delete the current configuration ?"),
				Jaltevio.System.Helper.AssemblyProduct,
				MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
			{
				// While m_deleting is true, CheckValidated does not offer to validate the
				// configuration being removed if removal triggers a configuration switch.
				using (new PropertyRestore(this, "m_deleting", true))
				{
					m_configurations.Remove(CurrentConfiguration);
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnUndoExecuting(object sender, IExecutionEventArgs e)
		{
			if (CurrentConfiguration != null)
			{
				// The restore runs with m_skipEvent true, so resulting mode change notifications
				// are not copied back into the configuration.
				using (new PropertyRestore(this, "m_skipEvent", true))
				{
					CurrentConfiguration.RestoreInitialState();
				}

				// Update Mode
				CurrentMode = CurrentConfiguration.Mode;
				m_numericWidth.Value = m_currentMode.Size.X.Value;
				m_numericHeight.Value = m_currentMode.Size.Y.Value;

				// Update controls
				IDeviceControlDictionary controls = m_currentMode.Controls;
				int count = controls.Count;
				// Each writable live control gets the configuration's state and, unless unapplied,
				// its value. m_skipEvent keeps OnModePropertyChanged from writing these back into
				// the configuration.
				using (new PropertyRestore(this, "m_skipEvent", true))
				{
					for (int i=0; i<count; i++)
					{
						IDeviceControl control = controls[i];
						if (!control.IsReadOnly)
						{
							IDeviceControl configControl = CurrentConfiguration[control.Name];
							control.State = configControl.State;
							if (control.State != DeviceControlStateEnum.dcsUnappliedValue)
							{
								if (configControl is ICompositeDeviceControl)
								{
									ICompositeDeviceControl refControl = configControl as ICompositeDeviceControl;
									ICompositeDeviceControl compositeControl = control as ICompositeDeviceControl;
									// Composite values are copied index by index over the
									// configuration's element count.
									for (int j=0; j<refControl.Count; j++)
									{
										compositeControl[j].Value = refControl[j].Value;
									}
								}
								else
									control.Value = configControl.Value;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnValidateExecuting(object sender, IExecutionEventArgs e)
		{
			// Clearing Modified lets OnConfigurationPropertyChanged disable Undo and Validate.
			// CheckValidated calls this method with null arguments, which it never reads.
			if (m_currentConfiguration != null)
				m_currentConfiguration.Modified = false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnAvailableModesChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			// Add, remove, change and clear events on the available modes are all passed to the
			// mode combo so it can refresh its items.
			m_comboMode.OnEnumerableChanged(sender, e);
		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConfigurationPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
        		if (e.PropertyName == "Modified")
            {
                // Undo and Validate are enabled exactly when the current configuration has unsaved
                // changes.
                m_commands.Undo.Enabled = m_commands.Validate.Enabled = CurrentConfiguration.Modified;
            }
        }

		#endregion

		#region Public Properties

		/// <summary>
		/// 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IDevice Device
		{
			get
			{ 
				return m_device;
			}
			set
			{
				// The helper receives the name "SetDevice" together with the changing and changed
				// delegates, and is called instead of setting m_device directly.
				PropertyChangeEventsHelper.Assign(this, "Device", "SetDevice", value, m_propertyChanging, m_propertyChanged );
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public bool ShowPresetStates
		{
			get { return m_comboConfigurations.Visible; }
			set
			{
				// The panels are stacked vertically. With preset panel height H and mode panel
				// height M, the mode panel's Top becomes H (or 0 when hidden) and the properties
				// view's Top becomes H+M (or M).
				m_panelPreset.Visible = value;
				m_panelMode.Top = value ? m_panelPreset.Height : 0;
				m_extendedPropertiesView.Top = (value ? m_panelPreset.Height : 0) + m_panelMode.Height;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public bool ModeSelectionEnabled
		{
			get => m_modeSelectionEnabled;
			set
			{
				m_modeSelectionEnabled = value;
				// One flag enables or disables every mode-related control at once. The CurrentMode
				// and CurrentConfiguration setters later re-limit the size boxes to custom modes.
				m_comboMode.Enabled = m_labelMode.Enabled = m_labelSize.Enabled = m_labelSize2.Enabled = m_numericHeight.Enabled = m_numericWidth.Enabled = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ILIStringCollection StandardControlNames
		{
			// These names are stored by the properties view, not by this control.
			get { return m_extendedPropertiesView.StandardPropertyNames; }
			set { m_extendedPropertiesView.StandardPropertyNames = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ILIStringCollection AdvancedControlNames
		{
			get { return m_extendedPropertiesView.AdvancedPropertyNames; }
			set { m_extendedPropertiesView.AdvancedPropertyNames = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public bool ConfirmDeletion
		{
			get { return m_confirmDeletion; }
			// The helper is given the field name "m_confirmDeletion" along with the change-event
			// delegates.
			set { PropertyChangeEventsHelper.Assign(this, "ConfirmDeletion", "m_confirmDeletion", value, m_propertyChanging, m_propertyChanged); }
		}

		/// <summary>
		/// 
		/// </summary>
		public bool Active
		{
			get { return m_active; }
			set
			{
				// Setting the same value again is a no-op, so the prompt and the reload below run
				// only on a real transition.
				if (m_active == value)
					return;
				
				m_active = value;
				// Leaving active mode with a current configuration may prompt to validate or
				// revert its changes.
				if (!m_active && m_currentConfiguration != null)
				{
					CheckValidated();
				}
				// Enter active mode
				if (m_active && (m_video != null))
				{
					// Reactivating reloads the device through SetDevice, because the video and
					// mode handlers ignored every change while the control was inactive.
					SetDevice(m_device);
				}
			}
		}

		#endregion

		#region Private Members

		private IDevice m_device = null;
		private IVideoCamera m_video = null;
		private IMode m_currentMode;
		private DeviceConfiguration m_currentConfiguration;
		private DeviceConfigurationCollection m_configurations;
		private bool m_active = true;
		
		private bool m_confirmDeletion;
		private EnumerableComboBox m_comboConfigurations;
		private EnumerableComboBox m_comboMode;
		private CommandCollection m_commands = new CommandCollection();
		private Toolbar m_toolbar;
		private ExtendedPropertiesView m_extendedPropertiesView = new ExtendedPropertiesView();
		/// <summary>
		/// This flag is per instance and is set while the control changes bound state itself. The
		/// combo, video and mode handlers check it and return early.
		/// </summary>
		private bool m_skipEvent = false;
		/// <summary>
		/// This flag is static, so while any instance sets it, the guarded handlers of all
		/// instances are suppressed.
		/// </summary>
		private static bool m_skipEventEx = false;
		private bool m_deleting = false;
		private bool m_administratorPrivileges;
		private static int m_currentId = 0;
		/// <summary>
		/// Each instance takes the next value of a static counter, so the first view gets 1, the
		/// next 2, and so on.
		/// </summary>
		private int m_id = ++m_currentId;
		/// <summary>
		/// Null until the creation dialog has been shown once.
		/// </summary>
		private Point? m_creationDialogStartPosition;

		private const int TLP_ADV_PARMS_TOP = 20;
		public bool m_modeSelectionEnabled = true;
		
		#endregion

		#region System.ComponentModel Controls

		private WeakMulticastDelegate m_propertyChanging;
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// The weak delegate list is created on the first subscription. Removing a handler
				// before any subscription does nothing.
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

		ICommandCollection ICommandContainer.Commands
		{
			get { return m_commands; }
		}
		#endregion

		/// <summary>
		/// The previous camera's handlers are removed before m_video is replaced. Otherwise the old
		/// camera would keep calling into this view.
		/// </summary>
		private void SetDevice(IDevice value)
		{
			// Unhook PropertyChanged events if necessary.
			if (m_video != null)
			{
				(m_video as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnVideoPropertyChanged);
				
				HandleEvents(m_video.AvailableModes, false);
			}

			m_device = value;
			// The camera is looked up as a facet of the device. If the device has no IVideoCamera
			// facet, the control is disabled and cleared.
			m_video = (m_device != null) ? m_device.Facets.Find(typeof(IVideoCamera)) as IVideoCamera : null;
			Enabled = (m_video != null);
		
			if (m_video == null) 
			{
				m_extendedPropertiesView.Data = null;
				m_comboMode.Enumerable = null;
				Configurations = null;
			}
			else 
			{
				// The camera is opened before its configurations and mode are applied.
				m_video.Open = true;

				// Restore configurations
				using (new PropertyRestore(this, "m_skipEvent", true))
				{
					// The configuration collection is kept on the device as an extended property.
					// On first use it is created empty and stored there, so later calls reuse the
					// same instance.
					Configurations = ExtendedPropertiesHelper.Value[m_device, m_configurationsPropertyName] as DeviceConfigurationCollection;
					if (Configurations == null)
					{
						Configurations = new DeviceConfigurationCollection(m_device);
						ExtendedPropertiesHelper.Value[m_device, m_configurationsPropertyName] = Configurations;
					}
					m_comboMode.Enumerable = m_video.AvailableModes.Values;
					// The last chosen configuration is read from the camera's device. Without one,
					// the first saved configuration is used; when none exist, the camera's own
					// mode becomes current.
					CurrentConfiguration = ExtendedPropertiesHelper.Value[m_video.Device, m_currentConfigurationPropertyName] as DeviceConfiguration;
					if (CurrentConfiguration == null)
					{
						if (Configurations.Count > 0)
						{
							CurrentConfiguration = Configurations[0];
						}
						else
						{
							CurrentMode = m_video.Mode;
						}
					}
				}

				// Mode selection needs at least two modes to choose from and must also be allowed
				// by ModeSelectionEnabled.
				m_comboMode.Enabled = (m_comboMode.Items.Count > 1 && m_modeSelectionEnabled);
				
				(m_video as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnVideoPropertyChanged);

				// Handlers are attached only after loading, so the loading steps above do not
				// trigger them.
				HandleEvents(m_video.AvailableModes, true);
			}
			
			m_commands.Undo.Enabled = CurrentConfiguration != null && CurrentConfiguration.Modified;
		}

		#region EnumerableComboBox SelectedValue

		private DeviceConfigurationCollection Configurations
		{
			get { return m_configurations; }
			set
			{
				// Assigning the same collection is a no-op. Otherwise the configuration combo is
				// bound to the new one.
				if (m_configurations == value)
					return;
				m_configurations = value;
				m_comboConfigurations.Enumerable = m_configurations;
			}
		}

		public DeviceConfiguration CurrentConfiguration
		{
			get { return m_currentConfiguration; }
			set
			{
				if (m_currentConfiguration == value)
					return;

				// The outgoing configuration may prompt for validation before it is unhooked, and
				// that prompt can modify it through Validate or Undo.
				if (m_currentConfiguration != null)
				{
					CheckValidated();
					m_currentConfiguration.PropertyChanged -= new PropertyChangedEventHandler(OnConfigurationPropertyChanged);
				}

				m_currentConfiguration = value;

				if (m_currentConfiguration != null)
				{
					m_currentConfiguration.PropertyChanged += new PropertyChangedEventHandler(OnConfigurationPropertyChanged);

					// Get properties. Make sure no event is generated.
					IMode mode;
					// Reading Mode runs with the static flag true, so it raises no handled events.
					using (new PropertyRestore(this.GetType(), "m_skipEventEx", true))
					{
						mode = m_currentConfiguration.Mode;
					}
					// A configuration without a mode cannot be applied, so this throws.
					// m_currentConfiguration is already replaced and hooked at this point.
					if (mode == null)
						throw new global::System.Exception(LocalizedString("VideoCameraMonitorView.The configuration's mode is not defined"));

					if (m_video != null)
					{
						// Grabbing is false while the mode and control values are pushed to the
						// camera.
						using (new PropertyRestore(m_video, "Grabbing", false))
						{
							// Change mode
							using (new PropertyRestore(this.GetType(), "m_skipEventEx", true))
							{
								CurrentMode = mode;

								if (mode is ICustomMode)
								{
                                    // For custom modes, a stored Width or Height overrides the
                                    // mode's size. A null dimension keeps the mode's current
                                    // value.
                                    if (m_currentConfiguration.Width != null)
                                    {
                                        mode.Size.X = m_currentConfiguration.Width.Value;
                                        m_numericWidth.Value = m_currentMode.Size.X.Value;
                                    }
									if (m_currentConfiguration.Height != null)
                                    {
                                        mode.Size.Y = m_currentConfiguration.Height.Value;
                                        m_numericHeight.Value = m_currentMode.Size.Y.Value;
                                    }
								}
							}

							// Update controls.
							IDeviceControlDictionary controls = mode.Controls;
							int count = controls.Count;
							using (new PropertyRestore(this, "m_skipEvent", true))
							{
								for (int i=0; i<count; i++)
								{
									// Each writable live control gets the configuration's state,
									// then its value.
									IDeviceControl control = m_currentMode.Controls[i];
									if (!control.IsReadOnly)
									{
										IDeviceControl configControl = m_currentConfiguration[control.Name];
										control.State = configControl.State;
										if (configControl is ICompositeDeviceControl)
										{
											ICompositeDeviceControl refControl = configControl as ICompositeDeviceControl;
											ICompositeDeviceControl compositeControl = control as ICompositeDeviceControl;
											for (int j=0; j<compositeControl.Count; j++)
											{
												compositeControl[j].Value = refControl[j].Value;
											}
										}
										else
										{
											try
											{
												// The stored value is converted to the live value's
												// runtime type. For example, a stored double 12.0
												// becomes int 12 for an integer control.
												control.Value = Convert.ChangeType(configControl.Value, control.Value.GetType());
											}
											catch(global::System.Exception ex)
											{
												// For a ScalarDeviceControl whose stored value falls
												// outside its range, AdjustToBounds clamps it and
												// the exception is swallowed. Any other failure is
												// rethrown.
												if (control is ScalarDeviceControl)
												{
													if (AdjustToBounds(control as ScalarDeviceControl, configControl.Value, ex))
														throw;
												}
												else
													throw;
											}
										}
									}
								}
							}
						}
					}
					
				}
				else
				{
					// With no configuration, the first mode is selected if none is. That raises
					// SelectedIndexChanged, which OnComboModeSelectedIndexChanged handles unless a
					// skip flag is set.
					if (m_comboMode.SelectedIndex < 0 && m_comboMode.Items.Count > 0)
					{
						m_comboMode.SelectedIndex = 0;
					}
				}
                
				// The mode can be changed freely only when no configuration is active or the user
				// is an administrator. The size boxes also require a custom mode.
				m_comboMode.Enabled = (m_currentConfiguration == null || m_administratorPrivileges) && m_modeSelectionEnabled;				
				m_numericHeight.Enabled = (m_comboMode.Enabled && m_currentMode is ICustomMode && m_modeSelectionEnabled);
				m_numericWidth.Enabled = (m_comboMode.Enabled && m_currentMode is ICustomMode && m_modeSelectionEnabled);

				// store current value
				if (m_video != null)
				{
					// The choice is stored on the device, so a later SetDevice restores this
					// configuration.
					ExtendedPropertiesHelper.Value[m_video.Device, m_currentConfigurationPropertyName] = CurrentConfiguration;
				}
				m_commands.Undo.Enabled = CurrentConfiguration != null && CurrentConfiguration.Modified;
				// Syncing the combo raises SelectedIndexChanged, but the handler assigns the same
				// configuration, and the setter returns at once on equality.
				m_comboConfigurations.SelectedValue = m_currentConfiguration;
			}
		}

		#endregion

		#region EnumerableComboBox SelectedValue

		private IMode CurrentMode
		{
			get { return m_currentMode; }
			set
			{
				// The same reference is ignored, so handlers are never attached twice to one mode.
				if (value == m_currentMode)
					return;
				
				if (m_currentMode != null)
				{
					(CurrentMode as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnModePropertyChanged);
				}
                
				m_currentMode = value;

				if (m_currentMode != null)
				{
					(m_currentMode as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnModePropertyChanged);

					if (m_video != null)
					{
						// The mode is applied with Open held true.
						using (new PropertyRestore(m_video, "Open", true))
						{
							m_video.Mode = m_currentMode;
						}

						// The mode combo and the camera are updated only when a camera is present.
						// The size boxes and the properties view are always updated.
						m_comboMode.SelectedValue = m_currentMode;
					}

					m_numericWidth.Value = m_currentMode.Size.X.Value;
					m_numericHeight.Value = m_currentMode.Size.Y.Value;
					// Width and height are editable only for ICustomMode, and only while mode
					// selection is enabled.
					m_numericHeight.Enabled = (m_currentMode is ICustomMode && m_modeSelectionEnabled);
					m_numericWidth.Enabled = (m_currentMode is ICustomMode && m_modeSelectionEnabled);

					m_extendedPropertiesView.Data = m_currentMode.Controls;
				}
				else
				{
					m_extendedPropertiesView.Data = null;
				}
			}
		}
		#endregion

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <param name="handle"></param>
		private void HandleEvents(
			IModeDictionary availableModes, 
			bool handle)
		{
			Jaltevio.System.Collections.ICollectionEvents events = 
				availableModes as Jaltevio.System.Collections.ICollectionEvents;
			
			// Dictionaries that do not implement ICollectionEvents are silently skipped.
			if (events == null)
				return;
			
			if (handle)
			{
				events.ItemAdded += new Jaltevio.System.Collections.CollectionEventHandler(OnAvailableModesChanged);
				events.ItemRemoved += new Jaltevio.System.Collections.CollectionEventHandler(OnAvailableModesChanged);
				events.ItemChanged += new Jaltevio.System.Collections.CollectionEventHandler(OnAvailableModesChanged);
				events.Cleared += new Jaltevio.System.Collections.CollectionEventHandler(OnAvailableModesChanged);
			}
			else
			{
				events.ItemAdded -= new Jaltevio.System.Collections.CollectionEventHandler(OnAvailableModesChanged);
				events.ItemRemoved -= new Jaltevio.System.Collections.CollectionEventHandler(OnAvailableModesChanged);
				events.ItemChanged -= new Jaltevio.System.Collections.CollectionEventHandler(OnAvailableModesChanged);
				events.Cleared -= new Jaltevio.System.Collections.CollectionEventHandler(OnAvailableModesChanged);
			}
		}

		/// <summary>
		/// Snapshots the current mode and its control dictionary into the configuration. Nothing is
		/// written when the configuration or the controls are null.
		/// </summary>
		private void UpdateConfiguration(DeviceConfiguration configuration)
		{
			IDeviceControlDictionary controls = m_currentMode.Controls;
			if (configuration == null || controls == null)
				return;
			
			configuration.Mode = m_currentMode;
			configuration.Controls = controls;
		}

		private static LIString m_configurationsPropertyName = new LIString("Property.Device.Configurations");
		private static LIString m_currentConfigurationPropertyName = new LIString("Property.Device.CurrentConfiguration");

		/// <summary>
		/// Returns false when it clamped the value to the range and logged a serious warning, which
		/// tells the caller to swallow the original exception. Returns true, meaning rethrow, when
		/// there is no range or the value is inside it. For example, with range 0 to 100 and value
		/// 150, Value becomes 100 and the result is false.
		/// </summary>
		private bool AdjustToBounds(IScalarDeviceControl control, object value, global::System.Exception ex)
		{
			IRangeD range = control.Range;
			if (range != null)
			{
				// The stored value is converted to double for the comparison. A value that cannot
				// be converted makes this line throw.
				double dbValue = (double) Convert.ChangeType(value, typeof(double));
				if (dbValue < range.Minimum)
				{
					control.Value = range.Minimum;
					Jaltevio.Library.ErrorManager.Warn(
						(IException)new Jaltevio.System.Exception(ExceptionHandler.GetExceptionMessage(ex)), 
						Jaltevio.System.WarningLevelEnum.wlSerious, 
						LocalizedString("Drivers"));
					return false;
				}
				if (dbValue > range.Maximum)
				{
					control.Value = range.Maximum;
					Jaltevio.Library.ErrorManager.Warn(
						(IException)new Jaltevio.System.Exception(ExceptionHandler.GetExceptionMessage(ex)), 
						Jaltevio.System.WarningLevelEnum.wlSerious, 
						LocalizedString("Drivers"));
					return false;
				}
			}
			return true;
		}

		private void CheckValidated()
		{
			// Assumes a current configuration exists; every caller checks for one first. Nothing
			// happens unless it is modified.
			if (m_currentConfiguration.Modified)
			{
				if (!m_deleting)
				{
					// Only administrators are asked. For other users the changes stay pending and
					// Modified stays true.
					if (m_administratorPrivileges)
					{
						if (MessageBox.Show(
							string.Format(
							LocalizedString("VideoCameraMonitorView.ds.Configuration '{0}' has been modified.\nDo you want to validate the changes ?"), 
							m_currentConfiguration), 
							Jaltevio.System.Helper.AssemblyProduct, 
							MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							// Yes keeps the edits by clearing Modified. No rolls the configuration
							// back through OnUndoExecuting.
							OnValidateExecuting(null, null);
						}
						else
						{
							OnUndoExecuting(null, null);
						}
					}
				}
			}
		}
	}
}
