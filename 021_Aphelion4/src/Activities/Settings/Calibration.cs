/*
 * Provides the administrator-level settings activity that shows a resolution view and capture
 * toolbar, and keeps a set of resolution commands in step with the calibration settings and the
 * image in the current view. The nested collection builds two commands for each configured
 * resolution: one sets the default resolution in the settings, and one sets the shown image's
 * resolution. It also holds two commands that set either of these to null and a toggle for a
 * calibration bar, and it adds or removes command pairs as the resolution list changes. Executing
 * a command goes through OnCommandExecuting, and UpdateCommands recomputes enabled and checked
 * state from the image currently shown. While the activity is active, the resolution view and the
 * settings' current resolution mirror each other through property-changed events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.Commands;
using Jaltevio.Images;
using Jaltevio.Images.Capture;
using Jaltevio.Images.ThreeD;
using Jaltevio.Images.MultiImageView;
using Jaltevio.Measurements;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.UI;
using Jaltevio.Windows;
using Aphelion4.Controls;
using Aphelion4.Properties;
using Aphelion4.Settings;

namespace Aphelion4.Activities.Settings
{
	public class Calibration : Activity, ICommandContainer
	{
		/// <summary>
		/// Key under which an image's extended properties hold its CalibrationBar; whether a value
		/// is stored there decides the Checked state of ShowCalibrationBar in UpdateCommands.
		/// </summary>
		private static LIString m_calibrationBarPropertyName   = new LIString("Property.Image.CalibrationBar");
		private static LIString m_showInTitleBarPropertyName   = new LIString("Property.Object.ShowInTitleBar");
		private ControlCollection m_topContextualViews         = new ControlCollection();
		private ControlCollection m_bottomContextualViews      = new ControlCollection();
		private QuickHelpView m_quickHelpView                  = new QuickHelpView(Aphelion4.Properties.Resources.Calibration_QuickHelp, "Settings.Calibration");
		private ResolutionView m_resolutionView                = new ResolutionView();
		private CaptureToolbar m_captureToolbar                = new CaptureToolbar();

		/// <summary>
		/// Created in the constructor with this activity as container, so the collection can call
		/// OnCommandAdded for each resolution command it adds.
		/// </summary>
		private CommandCollection m_commands;

		public CommandCollection Commands
		{
			get {return m_commands;}
		}
		ICommandCollection ICommandContainer.Commands
		{
			get {return m_commands;}
		}

		public override ControlCollection TopRightContextualViews
		{
			get
			{
				return m_topContextualViews;
			}
		}

		public override ControlCollection BottomRightContextualViews
		{
			get
			{
				return m_bottomContextualViews;
			}
		}

		/// <summary>
		/// The view is bound to the current image view, and its change event is handled, only while
		/// active. On deactivation the handler is detached before CurrentResolution is cleared, so
		/// that reset is not written back to the settings.
		/// </summary>
		public override bool Active
		{
			set
			{
				base.Active = value;

				using (Jaltevio.System.SuspendUpdateRestorer suspendUpdateRestorer = new SuspendUpdateRestorer(Aphelion4.Application.MainForm.CurrentImageView as ISuspendUpdate))
				{
					m_resolutionView.Window = Active ? Aphelion4.Application.MainForm.CurrentImageView : null;

					if (value)
					{
						// Assigned before subscribing, so any change event this initial sync
						// raises is not handled here.
						m_resolutionView.CurrentResolution = Aphelion4.Application.Settings.Calibration.CurrentResolution;
						m_resolutionView.PropertyChanged += OnResolutionViewPropertyChanged;
					}
					else
					{
						m_resolutionView.PropertyChanged -= OnResolutionViewPropertyChanged;
						m_resolutionView.CurrentResolution = null;
					}
				}
			}
		}

		public override Icon Icon
		{
			get
			{
				return Aphelion4.Properties.Resources.resolution_settings;
			}
		}

		/// <summary>
		/// m_commands must be created before the ShowCalibrationBar handler is attached. The
		/// activity and its resolution view are both registered under the same command-container
		/// name.
		/// </summary>
		public Calibration()
			: base(new LIString("Activity.Settings.Calibration Settings"), Aphelion4.Properties.Resources.settings_calibration48, ActivityPrivilegeLevelEnum.aplAdministrator, true)
		{
			m_commands = new CommandCollection(this);

			m_resolutionView.Text = Library.LocalizedString("Activity.Settings.Calibration.Calibration Settings");
			m_topContextualViews.Add(m_resolutionView);
			m_bottomContextualViews.Add(m_quickHelpView);
			m_resolutionView.Resolutions = Aphelion4.Application.Settings.Calibration.Resolutions;

			Toolbars.Add(m_captureToolbar);
			m_captureToolbar.Add(Aphelion4.Application.CaptureTool.Commands);

			Aphelion4.Application.Settings.Calibration.PropertyChanged += OnSettingsCalibrationPropertyChanged;
			m_commands.ShowCalibrationBar.Executing += OnShowCalibrationBarExecuting;

			Helper.SetHelp(new Control[] {m_quickHelpView, m_resolutionView}, "Documentation.Settings.Calibration");

			Aphelion4.Application.Add(new LIString("Aphelion4.CommandContainers.Calibration"), this);
			Aphelion4.Application.Add(new LIString("Aphelion4.CommandContainers.Calibration"), m_resolutionView);
		}

		/// <summary>
		/// Yields the first element of the current view's data that is an image, or the image held
		/// by a 3D viewer there. It yields null when there is no view or no such element, and it is
		/// re-read on every access.
		/// </summary>
		private static IImage CurrentImage
		{
			get
			{
				IWindow window = Aphelion4.Application.MainForm.CurrentImageView;
				if (window == null)
					return null;

				foreach (object o in window.Data)
				{
					if (o is IImage)
						return o as IImage;
					if ((o is Jaltevio.Images.ThreeD.IViewer) && ((o as Jaltevio.Images.ThreeD.IViewer).Data is IImage))
						return (o as Jaltevio.Images.ThreeD.IViewer).Data as IImage;
				}

				return null;
			}
		}

		private void OnCommandAdded(Command command)
		{
			command.Executing += OnCommandExecuting;
		}

		private void OnCommandRemoved(Command command)
		{
			command.Executing -= OnCommandExecuting;
		}

		/// <summary>
		/// Default-resolution commands are skipped here; their checks follow the settings in
		/// OnSettingsCalibrationPropertyChanged. An image command is checked when its resolution is
		/// the image's own, so with no image, or an image without resolution, the null command is
		/// checked.
		/// </summary>
		internal void UpdateCommands()
		{
			IImage image = CurrentImage;
			IResolution currentImageResolution = (image != null) ? image.Resolution : null;

			foreach (ICommand c in m_commands)
			{
				Command command = c as Command;
				if (command != null)
				{
					bool enabled = image != null;

					if (!command.m_isSetDefaultCommand)
					{
						// Axes are compared after masking with 0xFFEF, which clears the 0x10 bit
						// and every bit above the lowest 16; for example 0x13 and 0x03 match,
						// while 0x03 and 0x01 do not.
						if ((image != null) && (command.m_resolution != null) && (((int)image.Size.Axes & 0xFFEF) != ((int)command.m_resolution.Axes & 0xFFEF)))
							enabled = false;

						command.Enabled = enabled;
						command.Checked = (command.m_resolution == currentImageResolution);
					}
				}
			}

			m_commands.ShowCalibrationBar.Enabled = (image != null);
			// With no image, Checked keeps its previous value and only Enabled changes.
			if (image != null)
				m_commands.ShowCalibrationBar.Checked = (image.ExtendedProperties.Find(m_calibrationBarPropertyName) != null);
		}

		/// <summary>
		/// Default commands write the settings, and their checks are then refreshed in
		/// OnSettingsCalibrationPropertyChanged. Image commands assign the resolution to the
		/// current image and call UpdateCommands to refresh the image commands' checks.
		/// </summary>
		private void OnCommandExecuting(object sender, IExecutionEventArgs e)
		{
			Command command = sender as Command;

			if (command.m_isSetDefaultCommand)
			{
				Aphelion4.Application.Settings.Calibration.CurrentResolution = command.m_resolution;
			}
			else
			{
				if (CurrentImage != null)
				{
					CurrentImage.Resolution = command.m_resolution;
					UpdateCommands();
				}
			}
		}

		/// <summary>
		/// Flips Checked first and then adds or removes the bar to match the new state; nothing
		/// happens when no image is shown.
		/// </summary>
		private void OnShowCalibrationBarExecuting(object sender, IExecutionEventArgs e)
		{
			IImage image = CurrentImage;
			if (image != null)
			{
				m_commands.ShowCalibrationBar.Checked = !m_commands.ShowCalibrationBar.Checked;
				if (m_commands.ShowCalibrationBar.Checked)
				{
					// Copier les propriétés de l'objet Bar de Settings dans l'objet CalibrationBar

					var newBar = new CalibrationBar();
					var settingsBar = Aphelion4.Application.Settings.Calibration.Bar;

					// Copies each public instance property of the settings bar onto the new bar by
					// name, so every such name must also be a settable property of the new bar's
					// type.
					System.Reflection.PropertyInfo[] properties = settingsBar.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
					Type newBarType = newBar.GetType();
					foreach (var p in properties)
						newBarType.GetProperty(p.Name).SetValue(newBar, p.GetValue(settingsBar, null), null);

					// Storing the bar under the property key is what UpdateCommands and the
					// removal branch look it up by; its shape set is then added to the current
					// image view window's data.
					newBar.Image = image;
					image.ExtendedProperties.SetValue(m_calibrationBarPropertyName, newBar);
					newBar.ShapeSet.SetName(new LIString("ShapeSet.Name.Calibration Bar"));
					newBar.ShapeSet.ExtendedProperties.SetValue(m_showInTitleBarPropertyName, false);

					Aphelion4.Application.MainForm.CurrentMultiImageViewItem.ImageViewWindow.Data.Add(newBar.ShapeSet);
				}
				else
				{
					// When no bar is stored, unchecking changes only the command state.
					CalibrationBar calibrationBar = image.ExtendedProperties.Value[m_calibrationBarPropertyName] as CalibrationBar;
					if (calibrationBar != null)
					{
						image.ExtendedProperties.Remove(m_calibrationBarPropertyName);

						Aphelion4.Application.MainForm.CurrentMultiImageViewItem.ImageViewWindow.Data.Remove(calibrationBar.ShapeSet);
						calibrationBar.Image = null;
					}
				}
			}
		}

		/// <summary>
		/// On a new current item, the view is rebound if active and the Title subscription moves
		/// from the previous item to the new one. Commands are then refreshed for the newly shown
		/// image.
		/// </summary>
		protected override void OnMainFormPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentMultiImageViewItem")
			{
				if (Active)
					m_resolutionView.Window = Aphelion4.Application.MainForm.CurrentImageView;
				HandleEvents(e.PreviousValue as Item, false);
				HandleEvents(Aphelion4.Application.MainForm.CurrentMultiImageViewItem, true);
				UpdateCommands();
			}
		}

		/// <summary>
		/// Any settings property change resyncs the view and the default-command checks. The checks
		/// compare by reference, so only commands holding that same resolution object, or the null
		/// command when it is null, are checked.
		/// </summary>
		private void OnSettingsCalibrationPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			IResolution resolution = Aphelion4.Application.Settings.Calibration.CurrentResolution;
			m_resolutionView.CurrentResolution = resolution;

			foreach (ICommand c in m_commands)
			{
				Command command = c as Command;
				if (command != null && command.m_isSetDefaultCommand)
				{
					command.Checked = (command.m_resolution == resolution);
				}
			}
		}

		private void OnResolutionViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentResolution")
				Aphelion4.Application.Settings.Calibration.CurrentResolution = m_resolutionView.CurrentResolution;
		}

		/// <summary>
		/// A Title change on the current item re-runs UpdateCommands, which re-reads the current
		/// image.
		/// </summary>
		private void OnCurrentMultiImageViewItemPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Title")
			{
				UpdateCommands();
			}
		}

		/// <summary>
		/// Ignores null, as when there was no previous item.
		/// </summary>
		private void HandleEvents(Item item, bool handle)
		{
			if (item == null)
				return;

			if (handle)
				item.PropertyChanged += OnCurrentMultiImageViewItemPropertyChanged;
			else
				item.PropertyChanged -= OnCurrentMultiImageViewItemPropertyChanged;
		}

		/// <summary>
		/// m_resolution is the resolution applied, null for the None commands;
		/// m_isSetDefaultCommand chooses between the settings default and the current image as
		/// target.
		/// </summary>
		public class Command : Jaltevio.Commands.Command
		{
			public IResolution m_resolution;
			public bool m_isSetDefaultCommand;

			public Command(LIString name, InputEvent[] inputEvents, IResolution resolution, bool isSetDefaultCommand)
				: base(name, inputEvents)
			{
				m_resolution = resolution;
				m_isSetDefaultCommand = isSetDefaultCommand;
			}

			public Command(LIString name, InputEvent inputEvent, IResolution resolution, bool isSetDefaultCommand)
				: this(name, new InputEvent[] {inputEvent}, resolution, isSetDefaultCommand)
			{}
		}

		public class CommandCollection : Jaltevio.Commands.CommandCollection
		{
			private Calibration m_container;

			[Description("Set the resolution of the selected image to null (=> no resolution defined)")]
			public Command SetImageResolutionToNull { get; } =
				new Command(new LIString("Command.Aphelion4.Calibration.SetImageResolutionToNull"), new InputEvent[] {new InputEvent("Toolbar.Main.Resolution.None"),
						new InputEvent("Menu.Application.Image.Resolution.None")}, null, false);

			[Description("Set the default resolution to null (=> no resolution assigned to newly captured images)")]
			public Command SetDefaultResolutionToNull { get; } =
				new Command(new LIString("Command.Aphelion4.Calibration.SetDefaultResolutionToNull"), new InputEvent("Menu.Application.Tools.Default Resolution.None"),
					null, true);

			[Description("Define whether to display or not the calibration in the selected image view")]
			public Jaltevio.Commands.Command ShowCalibrationBar { get; } =
				new Jaltevio.Commands.Command(new LIString("Command.Aphelion4.Calibration.ShowCalibrationBar"), new InputEvent[]
					{new InputEvent("Menu.Application.Image.Resolution.Show Calibration Bar")});

			/// <summary>
			/// m_container is set first because AddCommand calls back into it. The None commands go
			/// through AddCommand so their Executing is hooked. ShowCalibrationBar uses plain Add
			/// because the container attaches its own handler.
			/// </summary>
			public CommandCollection(Calibration container)
			{
				m_container = container;

				AddCommand(SetDefaultResolutionToNull);
				AddCommand(SetImageResolutionToNull);
				Add(ShowCalibrationBar);
				
				SetDefaultResolutionToNull.Enabled = true;
				SetDefaultResolutionToNull.Checked = (Aphelion4.Application.Settings.Calibration.CurrentResolution == null);
				ShowCalibrationBar.Toggle = true;
				ShowCalibrationBar.Enabled = true;

				foreach (IResolution r in Aphelion4.Application.Settings.Calibration.Resolutions)
					AddCommands(r);

				// This code must be invoked in the CommandCollection constructor because the Settings class of the Calibration container
				// must display its dialog box not only when the user enter the Settings activity, but also when the user tries to perform a command 
				// that requires resolutions.
				ICollectionEvents resolutions = Aphelion4.Application.Settings.Calibration.Resolutions as ICollectionEvents;
				resolutions.ItemAdded += OnResolutionAdded;
				resolutions.ItemRemoved += OnResolutionRemoved;
			}

			/// <summary>
			/// Both commands share the resolution's name. A resolution whose localized name is X
			/// gets 'Menu.Application.Tools.Default Resolution.X' for the default command, and
			/// toolbar and image-menu events ending in X for the image command.
			/// </summary>
			private void AddCommands(IResolution resolution)
			{
				LIString name = resolution.ExtendedProperties.Name;
				Command defaultCommand = new Command(name, new InputEvent("Menu.Application.Tools.Default Resolution." + name.LocalizedString), resolution,
					true);
				Command imageCommand = new Command(name, new InputEvent[] {new InputEvent("Toolbar.Main.Resolution." + name.LocalizedString),
						new InputEvent("Menu.Application.Image.Resolution." + name.LocalizedString)}, resolution, false);

				defaultCommand.Enabled = true;
				defaultCommand.Checked = (Aphelion4.Application.Settings.Calibration.CurrentResolution == resolution);
				// Only the presence of an image is checked here; the axes check happens in
				// UpdateCommands.
				imageCommand.Enabled = (CurrentImage != null);

				AddCommand(defaultCommand);
				AddCommand(imageCommand);
			}

			private void AddCommand(Command command)
			{
				Add(command);
				m_container.OnCommandAdded(command);
			}

			private void OnResolutionAdded(object sender, ICollectionEventArgs e)
			{
				AddCommands(e.Item as IResolution);
			}

			/// <summary>
			/// Walks backwards so removals do not shift the indexes still to visit; both commands
			/// of the removed resolution match by reference.
			/// </summary>
			private void OnResolutionRemoved(object sender, ICollectionEventArgs e)
			{
				IResolution resolution = e.Item as IResolution;

				for (int i = Count - 1; i >= 0; i--)
					if (this[i] is Command && (this[i] as Command).m_resolution == resolution)
						Remove(this[i]);
			}
		}
	}
}
