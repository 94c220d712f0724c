/*
 * An activity that manages image resolutions for the administrator. For each resolution in the
 * calibration settings it builds one command that sets the default resolution for new captures and
 * one that sets the resolution of the current image, next to commands that clear either one and a
 * command that toggles a calibration bar. The nested CommandCollection follows the settings'
 * resolution collection through its added and removed events and hands each new command to the
 * activity, which routes its execution to OnCommandExecuting. UpdateCommands recomputes which
 * commands are enabled and checked when the current image view changes, when its title changes, or
 * when an image resolution is set. While the activity is active, the resolution view is attached
 * to the current image view and kept in sync with the settings' current resolution in both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Management;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.Commands;
using Jaltevio.Images;
using Jaltevio.Images.Capture;
using Jaltevio.Measurements;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Windows;
using IDataObject = System.Windows.Forms.IDataObject;
using AxisEnum = Jaltevio.Geometry.AxisEnum;

namespace Aphelion4.Activities.Settings
{
	public class Calibration : Activity, ICommandContainer
	{
		/// <summary>
		/// Holds the resolution to apply (null clears it) and whether the command targets the
		/// default resolution or the current image; OnCommandExecuting and UpdateCommands branch on
		/// these two fields.
		/// </summary>
		public class Command: Jaltevio.Commands.Command
		{
			public IResolution m_resolution;
			public bool m_isSetDefaultCommand = false;

			public Command(LIString name, InputEvent[] inputEvents, IResolution resolution, bool isSetDefaultCommand)
			:
			base(name, inputEvents)
			{
				m_resolution = resolution;
				m_isSetDefaultCommand = isSetDefaultCommand;
			} // Command
			
			/// <summary>
			/// Overload for a single input event, wrapped in a one-element array.
			/// </summary>
			public Command(LIString name, InputEvent inputEvent, IResolution resolution, bool isSetDefaultCommand)
			:
			this(name, new InputEvent[]{ inputEvent }, resolution, isSetDefaultCommand)
			{}
			
		} // class Command

		/// <summary>
		/// Its constructor reads Application.Settings.Calibration, so the settings must already
		/// exist when a Calibration is constructed.
		/// </summary>
		public class CommandCollection: Jaltevio.Commands.CommandCollection
		{
			/// <summary>
			/// Owning activity; AddCommand notifies it of each added command so that an execution
			/// handler gets attached.
			/// </summary>
			Calibration m_container;

			[Description("Set the resolution of the selected image to null (=> no resolution defined)")]
			public Command SetImageResolutionToNull
			{
				get;
				private set;
			} = new Command(
					new LIString("Command.Aphelion4.Calibration.SetImageResolutionToNull"),
					new InputEvent[]{ new InputEvent("Toolbar.Main.Resolution.None"), new InputEvent("Menu.Application.Image.Resolution.None") },
					null,
					false
			);
			
			[Description("Set the default resolution to null (=> no resolution assigned to newly captured images)")]
			public Command SetDefaultResolutionToNull
			{
				get;
				private set;
			} = new Command(
					new LIString("Command.Aphelion4.Calibration.SetDefaultResolutionToNull"),
					new InputEvent("Menu.Application.Tools.Default Resolution.None"),
					null,
					true
			);
			
			[Description("Define whether to display or not the calibration in the selected image view")]
			public Jaltevio.Commands.Command ShowCalibrationBar
			{
				get;
				private set;
			} = new Jaltevio.Commands.Command(
					new LIString("Command.Aphelion4.Calibration.ShowCalibrationBar"),
					new InputEvent[]{ new InputEvent("Menu.Application.Image.Resolution.Show Calibration Bar") }
			);


			public CommandCollection(Calibration container)
			{
				m_container = container;

				// The two clear commands go through AddCommand so the container hooks their
				// execution; ShowCalibrationBar is added directly because the Calibration
				// constructor attaches its own handler.
				AddCommand(SetDefaultResolutionToNull); // first command is set to the left of the next sequence of default commands in menu bar...
				AddCommand(SetImageResolutionToNull);   // first command is set to the left of the next sequence of image commands in menu bar...
				Add(ShowCalibrationBar);

				SetDefaultResolutionToNull.Enabled = true;
				// The clear-default command starts checked only when no default resolution is set.
				SetDefaultResolutionToNull.Checked = Application.Settings.Calibration.CurrentResolution == null;

				ShowCalibrationBar.Toggle = true;
				ShowCalibrationBar.Enabled = true;

				IResolutionCollection resolutions = Application.Settings.Calibration.Resolutions;

				foreach(IResolution resolution in resolutions)
				{
					AddCommands(resolution);
				} // foreach(resolution)

				// This needs the settings' resolution collection to implement ICollectionEvents;
				// otherwise the as-cast yields null before the subscriptions.
				ICollectionEvents events = Application.Settings.Calibration.Resolutions as ICollectionEvents;
				events.ItemAdded += OnResolutionAdded;
				events.ItemRemoved += OnResolutionRemoved;
			} // CommandCollection

			/// <summary>
			/// Builds the pair of commands for one resolution, both titled by its Name extended
			/// property. For a resolution named "10x", the default command listens to
			/// "Menu.Application.Tools.Default Resolution.10x", and the image command listens to
			/// "Toolbar.Main.Resolution.10x" and "Menu.Application.Image.Resolution.10x".
			/// </summary>
			void AddCommands(IResolution resolution)
			{
				LIString resolutionTag = ExtendedPropertiesHelper.Name[resolution];

				Command setResolutionAsDefaultCommand = new Command(
						resolutionTag,
						new InputEvent(string.Format("Menu.Application.Tools.Default Resolution.{0}", resolutionTag.LocalizedString)),
						resolution,
						true
				);
				
				Command setResolutionAsImageResolutionCommand = new Command(
						resolutionTag,
						new InputEvent[]{ new InputEvent(string.Format("Toolbar.Main.Resolution.{0}", resolutionTag.LocalizedString)),     	
										  new InputEvent(string.Format("Menu.Application.Image.Resolution.{0}", resolutionTag.LocalizedString)) },
						resolution,
						false
				);

				// The default command is always enabled and is checked only if this resolution is
				// the settings' current one.
				setResolutionAsDefaultCommand.Enabled = true;
				setResolutionAsDefaultCommand.Checked = Application.Settings.Calibration.CurrentResolution == resolution;

				// This is only a first guess; UpdateCommands later also disables the command when
				// the image's axes don't match the resolution's.
				setResolutionAsImageResolutionCommand.Enabled = CurrentImage != null;

				AddCommand(setResolutionAsDefaultCommand);
				AddCommand(setResolutionAsImageResolutionCommand);
			} // AddCommands

			/// <summary>
			/// Adding through here, rather than through Add, is what gets OnCommandExecuting
			/// attached by the container.
			/// </summary>
			void AddCommand(Command command)
			{
				Add(command);
				m_container.OnCommandAdded(command);
			} // AddCommand

			void OnResolutionAdded(object sender, ICollectionEventArgs e)
			{
				AddCommands(e.Item as IResolution);
			} // OnResolutionAdded
			
			/// <summary>
			/// Removes every command bound to the removed resolution, both its default command and
			/// its image command.
			/// </summary>
			void OnResolutionRemoved(object sender, ICollectionEventArgs e)
			{
				IResolution resolution = e.Item as IResolution;

				// Walking backward lets Remove shift only entries that have already been visited.
				for(int index = Count - 1; index >= 0; index--)
				{
					if(this[index] is Command && (this[index] as Command).m_resolution == resolution)
						Remove(this[index]);
				} // for(index)
			} // OnResolutionRemoved
			
		} // class CommandCollection
		
		private CommandCollection m_commands;
		public CommandCollection Commands
		{
			get{ return m_commands; }
		}
		/// <summary>
		/// The explicit interface member exposes the same collection as the public Commands
		/// property.
		/// </summary>
		ICommandCollection ICommandContainer.Commands
		{
			get{ return m_commands; }
		}

		/// <summary>
		/// The top list receives the resolution view and the bottom list the quick help view, both
		/// in the constructor.
		/// </summary>
		private ControlCollection m_topContextualViews = new ControlCollection();
		private ControlCollection m_bottomContextualViews = new ControlCollection();

		public override ControlCollection TopRightContextualViews
		{
			get{ return m_topContextualViews; }
		}
		public override ControlCollection BottomRightContextualViews
		{
			get{ return m_bottomContextualViews; }
		}

		/// <summary>
		/// Setting this property swaps the resolution view's window to the current image view when
		/// active, or to null when not.
		/// </summary>
		public override bool Active
		{
			set
			{ 
				base.Active = value;

				// The changes run inside a SuspendUpdateRestorer over the current image view,
				// which is disposed when the block ends.
				using(new SuspendUpdateRestorer(Application.MainForm.CurrentImageView as ISuspendUpdate))
				{
					m_resolutionView.Window = Active ? Application.MainForm.CurrentImageView : null;
				
					if(value)
					{
						// The view is set before subscribing, so this first assignment is not
						// written back to the settings.
						m_resolutionView.CurrentResolution = Application.Settings.Calibration.CurrentResolution;
						m_resolutionView.PropertyChanged += OnResolutionViewPropertyChanged;
					}
					else
					{
						// Unsubscribing before clearing the view keeps the null from being written
						// into the settings' current resolution.
						m_resolutionView.PropertyChanged -= OnResolutionViewPropertyChanged;
						m_resolutionView.CurrentResolution = null;
					} // if/else
				} // using(suspendUpdateRestorer)
			} // set
		} // Active
		
		private Controls.QuickHelpView m_quickHelpView = new Controls.QuickHelpView(Properties.Resources.Calibration_QuickHelp, "Settings.Calibration");
		private ResolutionView         m_resolutionView = new ResolutionView();
		/// <summary>
		/// Filled with the capture tool's commands in the constructor.
		/// </summary>
		private CaptureToolbar         m_captureToolbar = new CaptureToolbar();

		public Calibration()
		:
		base(new LIString("Activity.Settings.Calibration Settings"), Properties.Resources.settings_calibration48, ActivityPrivilegeLevelEnum.aplAdministrator, true)
		{
			// The command collection is built first because ShowCalibrationBar is used further
			// down in this constructor.
			m_commands = new CommandCollection(this);
		
			m_resolutionView.Text = Library.LocalizedString("Activity.Settings.Calibration.Calibration Settings");

			m_topContextualViews.Add(m_resolutionView);
			m_bottomContextualViews.Add(m_quickHelpView);

			m_resolutionView.Resolutions = Application.Settings.Calibration.Resolutions;

			Toolbars.Add(m_captureToolbar);
			m_captureToolbar.Add(Application.CaptureTool.Commands);
			
			Application.Settings.Calibration.PropertyChanged += OnSettingsCalibrationPropertyChanged; // not unsubscribed !

			Commands.ShowCalibrationBar.Executing += OnShowCalibrationBarExecuting;

			Helper.SetHelp(new Control[]{ m_quickHelpView, m_resolutionView }, "Documentation.Settings.Calibration");

			// The activity and its resolution view are registered as command containers under the
			// same key.
			Application.Add(new LIString("Aphelion4.CommandContainers.Calibration"), this);
			Application.Add(new LIString("Aphelion4.CommandContainers.Calibration"), m_resolutionView);
		} // Calibration


		/// <summary>
		/// Returns the first image in the current view's data, either held directly or as the data
		/// of a 3D viewer. For example, data of [shape set, viewer holding image A] yields A.
		/// Returns null when there is no view or no such item.
		/// </summary>
		static IImage CurrentImage
		{
			get
			{
				IWindow window = Application.MainForm.CurrentImageView;
				
				if(window == null)
					return null;

				foreach(object item in window.Data)
				{
					if(item is IImage)
						return item as IImage;
					if(item is Jaltevio.Images.ThreeD.IViewer && (item as Jaltevio.Images.ThreeD.IViewer).Data is IImage)
						return (item as Jaltevio.Images.ThreeD.IViewer).Data as IImage;
				} // foreach(item)
				
				return null;
			} // get
		} // CurrentImage
		
		/// <summary>
		/// Called by CommandCollection.AddCommand for every clear and per-resolution command.
		/// </summary>
		void OnCommandAdded(Command command)
		{
			command.Executing += OnCommandExecuting; // not unsubscribed !
		} // OnCommandAdded
		
		void OnCommandRemoved(Command command)
		{
			command.Executing -= OnCommandExecuting;
		} // OnCommandRemoved
		
		/// <summary>
		/// Default commands are skipped entirely here, including their check marks, which
		/// OnSettingsCalibrationPropertyChanged maintains. Image commands are recomputed against
		/// CurrentImage.
		/// </summary>
		internal void UpdateCommands()
		{
			IImage image = CurrentImage;
			IResolution resolution = image?.Resolution;

			foreach(Jaltevio.Commands.Command command in m_commands)
			{
				Command rulerCommand = command as Command;

				if(rulerCommand == null)
					continue;
				
				// Without an image, every image command ends up disabled.
				bool enabled = image != null;

				if(rulerCommand.m_isSetDefaultCommand)
				{
					// default resolution command are always enabled no matter if an image is selected or not
					continue;
				}
				else
				{
					// image resolution command
					if(image != null && rulerCommand.m_resolution != null && ((image.Size.Axes & ~(AxisEnum.X | AxisEnum.Y)) != (rulerCommand.m_resolution.Axes & ~(AxisEnum.X | AxisEnum.Y))))
					{
						// compatible image and resolution axes: C, T, Z
						enabled = false;
					} // if(image && resolution && axes incompatible)
				} // if/else

				// Only image commands reach this line. Example: an image with axes X, Y and Z,
				// against a resolution on X and Y only, masks to Z versus nothing, so the command
				// is disabled. The clear command has a null resolution and skips that test.
				rulerCommand.Enabled = enabled;
				// With no image, resolution is null, so only the clear-image command is checked.
				rulerCommand.Checked = rulerCommand.m_resolution == resolution;
			} // foreach(command)

			m_commands.ShowCalibrationBar.Enabled = image != null;

			if(image != null)
			{
				// Checked when the image carries a calibration bar under the property key; with no
				// image the previous check state is left as it is.
				m_commands.ShowCalibrationBar.Checked = ExtendedPropertiesHelper.Find(image, m_calibrationBarPropertyName) != null;
			} // if
		} // UpdateCommands
		
		/// <summary>
		/// A default command only writes the settings' current resolution, and the settings handler
		/// updates the check marks. An image command does nothing without an image; otherwise it
		/// sets the image's resolution and refreshes every command.
		/// </summary>
		void OnCommandExecuting(object sender, IExecutionEventArgs e)
		{
			Command command = sender as Command;

			if(command.m_isSetDefaultCommand)
			{
				Application.Settings.Calibration.CurrentResolution = command.m_resolution;
			}
			else
			{
				if(CurrentImage != null)
				{
					CurrentImage.Resolution = command.m_resolution;
					UpdateCommands();
				} // if(CurrentImage)
			} //if/else
		} // OnCommandExecuting
		
		/// <summary>
		/// The key under which a shown calibration bar is stored on its image; UpdateCommands and
		/// the hide branch look it up here.
		/// </summary>
		static LIString m_calibrationBarPropertyName = new LIString("Property.Image.CalibrationBar");
		static LIString m_showInTitleBarPropertyName = new LIString("Property.Object.ShowInTitleBar");

		/// <summary>
		/// Flips the check first and then creates or tears down the bar to match; with no current
		/// image nothing changes.
		/// </summary>
		void OnShowCalibrationBarExecuting(object sender, IExecutionEventArgs e)
		{
			IImage image = CurrentImage;

			if(image != null)
			{
				m_commands.ShowCalibrationBar.Checked = !m_commands.ShowCalibrationBar.Checked;

				if(m_commands.ShowCalibrationBar.Checked)
				{
					CalibrationBar calibrationBar = new CalibrationBar();
					Aphelion4.Settings.Calibration.BarSettings barSettings = Application.Settings.Calibration.Bar;
					
					// Each public instance property of the bar settings is copied onto the bar
					// property of the same name, so every settings property must exist on
					// CalibrationBar or GetProperty returns null.
					System.Reflection.PropertyInfo[] settingsProperties = barSettings.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
					Type barType = calibrationBar.GetType();

					foreach(System.Reflection.PropertyInfo settingsProperty in settingsProperties)
					{
						// The settings' enums are the bar's by value: Mono's SetValue, unlike .NET's,
						// takes no other enum type.
						System.Reflection.PropertyInfo barProperty = barType.GetProperty(settingsProperty.Name);
						barProperty.SetValue(calibrationBar, barProperty.PropertyType.IsEnum ? Enum.ToObject(barProperty.PropertyType, settingsProperty.GetValue(barSettings, null)) : settingsProperty.GetValue(barSettings, null), null);
					} // foreach(settingsProperty)
					
					calibrationBar.Image = image;

					// Storing the bar on the image is what later marks ShowCalibrationBar as
					// checked for this image.
					ExtendedPropertiesHelper.SetValue(image, m_calibrationBarPropertyName, calibrationBar);

					calibrationBar.ShapeSet.SetName(new LIString("ShapeSet.Name.Calibration Bar"));
					// The bar's shape set is named and flagged so that it is not shown in the
					// title bar.
					ExtendedPropertiesHelper.SetValue(calibrationBar.ShapeSet, m_showInTitleBarPropertyName, false);

					// Adding the shape set to the view's data displays the bar; the hide branch
					// removes this same shape set.
					Application.MainForm.CurrentMultiImageViewItem.ImageViewWindow.Data.Add(calibrationBar.ShapeSet);
				}
				else
				{
					// If no bar is stored on the image, there is nothing to remove and only the
					// check flip remains.
					CalibrationBar calibrationBar = ExtendedPropertiesHelper.Value[image, m_calibrationBarPropertyName] as CalibrationBar;
				
					if(calibrationBar != null)
					{
						ExtendedPropertiesHelper.Remove(image, m_calibrationBarPropertyName);
						Application.MainForm.CurrentMultiImageViewItem.ImageViewWindow.Data.Remove(calibrationBar.ShapeSet);
						// Detaches the bar from the image once it is out of both the property and
						// the view.
						calibrationBar.Image = null;
					} // if(calibrationBar)
				} // if/else
			} // if(image)
		} // OnShowCalibrationBarExecuting

		/// <summary>
		/// When the current multi-image item changes, the resolution view follows it if active. The
		/// title subscription then moves from the previous item to the new one so that handlers do
		/// not pile up on old items, and the command states are refreshed.
		/// </summary>
		protected override void OnMainFormPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			switch(e.PropertyName)
			{
				case "CurrentMultiImageViewItem":
					if(Active)
					{
						m_resolutionView.Window = Application.MainForm.CurrentImageView;
					} // if(Active)

					HandleEvents(e.PreviousValue as Jaltevio.Images.MultiImageView.Item, false);
					HandleEvents(Application.MainForm.CurrentMultiImageViewItem, true);
					UpdateCommands();
					break;
			} // switch
		} // OnMainFormPropertyChanged

		/// <summary>
		/// Any settings property change re-syncs the resolution view and the check marks of the
		/// default commands with the current default resolution.
		/// </summary>
		void OnSettingsCalibrationPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			IResolution resolution = Application.Settings.Calibration.CurrentResolution;
			
			m_resolutionView.CurrentResolution = resolution;

			foreach(Jaltevio.Commands.Command command in m_commands)
			{
				Command rulerCommand = command as Command;

				if(rulerCommand == null)
					continue;
								
				if(!rulerCommand.m_isSetDefaultCommand)
					continue;
					
				rulerCommand.Checked = rulerCommand.m_resolution == resolution;
			} // foreach(command)
		} // OnSettingsCalibrationPropertyChanged
		
		/// <summary>
		/// Subscribed only while the activity is active; a selection in the view becomes the
		/// default resolution.
		/// </summary>
		void OnResolutionViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if(e.PropertyName == "CurrentResolution")
			{
				Application.Settings.Calibration.CurrentResolution = m_resolutionView.CurrentResolution;
			} // if
		} // OnResolutionViewPropertyChanged
		
		/// <summary>
		/// A title change on the current item is the cue to recompute command states.
		/// </summary>
		void OnCurrentMultiImageViewItemPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if(e.PropertyName == "Title")
			{
				UpdateCommands();
			} // if
		} // OnCurrentMultiImageViewItemPropertyChanged
		
		void HandleEvents(Jaltevio.Images.MultiImageView.Item item, bool handle)
		{
			// A null item (for example, when there was no previous item) is ignored.
			if(item == null)
				return;
				
			if(handle)
			{
				item.PropertyChanged += OnCurrentMultiImageViewItemPropertyChanged; // not unsubscribed !
			}
			else
			{
				item.PropertyChanged -= OnCurrentMultiImageViewItemPropertyChanged;
			} // if/else
		} // HandleEvents
		
		public override Icon Icon
		{
			get{ return Properties.Resources.resolution_settings; }
		}
	} // class Calibration
} // namespace Aphelion4.Activities.Settings
