/*
 * Provides the administrator-only camera settings screen, which brings together device selection
 * with a live monitor, capture options, a histogram chart and quick help. The constructor builds
 * these views, puts them into the right-hand panels and subscribes to the device selection view,
 * the acquisition settings and the shared capture tool. The current device is kept the same in all
 * three. When the settings switch devices, the previous device's settings are saved, and the new
 * device's control names, capture options and band are applied. Deactivating the activity saves
 * the current device's settings and stops the monitor preview.
 */
namespace Aphelion4.Activities.Settings
{
	using System.Diagnostics;
	using System.Drawing;

	using Jaltevio;
	using Jaltevio.Charts;
	using Jaltevio.Commands;
	using Jaltevio.Data;
	using Jaltevio.Images;
	using Jaltevio.Images.Capture;
	using Jaltevio.System;
	using Jaltevio.System.Collections;
	using Jaltevio.Windows;

	using Aphelion4.Settings.Acquisition;
	using Aphelion4.Properties;

	public class Acquisition : Activity
	{
		private DeviceSettings m_deviceSettings;

#region Activity overrides

		/// <summary>
		/// The privilege level is administrator only, so IsAllowed returns true only when
		/// administratorMode is true.
		/// </summary>
		public Acquisition() : base( new LIString( @"Activity.Settings.Camera Settings" ), Properties.Resources.settings_acquisition48, ActivityPrivilegeLevelEnum.aplAdministrator, true )
		{
			// localize
			this.m_videoCameraSelectionAndMonitorView.Text = Library.LocalizedString( @"Activity.Settings.Acquisition.Camera Settings" );
			this.m_chartView.Text = Library.LocalizedString( @"Activity.Settings.Acquisition.Histogram" );
			this.m_captureToolView.Text = Library.LocalizedString( @"Activity.Settings.Acquisition.Options" );

			// add contextual views
			this.m_topContextualViews.Add( this.m_videoCameraSelectionAndMonitorView );
			this.m_topContextualViews.Add( this.m_captureToolView );
			this.m_bottomContextualViews.Add( this.m_quickHelpView );
			this.m_bottomContextualViews.Add( this.m_chartView );

			// toolbars
			this.Toolbars.Add( m_captureToolbar );

			// capture tool toolbar
			this.m_captureToolbar.Add( CaptureTool.Commands );
      // The chart view given here is taken away again in the Active setter whenever the activity
      // is deactivated.
      this.m_captureToolView.CaptureTool = CaptureTool;
      this.m_captureToolView.ChartView = this.m_chartView;

			// events
			this.m_videoCameraSelectionAndMonitorView.VideoCameraMonitorView.Enabled = false;
			this.m_videoCameraSelectionAndMonitorView.DeviceSelectionView.PropertyChanged += OnDeviceSelectionViewPropertyChanged;
			Application.Settings.Acquisition.PropertyChanged += OnSettingsAcquisitionPropertyChanged;
			this.CaptureTool.PropertyChanged += OnCaptureToolPropertyChanged;
			// The first device comes from the selection view and is assigned straight to the
			// capture tool, so the capture tool's CurrentDevice handler can pass it on to the
			// settings.
			this.CaptureTool.ImageAvailable += OnImageAvailable;

			// default selection
			CaptureTool.CurrentDevice = this.m_videoCameraSelectionAndMonitorView.DeviceSelectionView.CurrentDevice;

			// help load
			Helper.SetHelp( new System.Windows.Forms.Control[] { this.m_quickHelpView, this.m_chartView },
				@"Documentation.Settings.Camera" );
			Helper.SetHelp( new System.Windows.Forms.Control[] { this.m_videoCameraSelectionAndMonitorView },
				@"Documentation.Settings.Camera.MonitorView" );
			Helper.SetHelp( new System.Windows.Forms.Control[] { this.m_captureToolView  },
				@"Documentation.Settings.Camera.CaptureToolView" );
		}
		
		public override ControlCollection TopRightContextualViews
		{
			get { return this.m_topContextualViews; }
		}

		public override ControlCollection BottomRightContextualViews
		{
			get { return this.m_bottomContextualViews; }
		}

		/**
		*	Gets the default chart view.
		**/
		public override ChartView DefaultChartView
		{
			get { return this.m_chartView; }
		}

		/**
		*	Activate or de-activate activity.
		**/
		public override bool Active
		{
			// base.Active runs first, so the current multi-image view item is already updated
			// before the chart view and the preview change.
			set
			{
				// forward
				base.Active = value;

				// processing
				if ( !this.Active )
				{		
					this.m_captureToolView.ChartView = null;
					// Deactivating writes the current device's settings back before the screen is
					// left.
					Application.Settings.Acquisition.UpdateSettings( Application.Settings.Acquisition.CurrentDevice );
				}
				else
				{
					this.m_captureToolView.ChartView = this.m_chartView;
				}

				// preview only when the form is activated
				this.m_videoCameraSelectionAndMonitorView.VideoCameraMonitorView.Active = value;
			}
		}

		public override System.Drawing.Icon Icon
		{
			get { return Resources.capture_settings; }
		}
		
#endregion
		
		/// <summary>
		/// The capture tool is the application-wide instance; this activity only subscribes to it
		/// and configures it.
		/// </summary>
		private CaptureTool	CaptureTool { get { return Application.CaptureTool; } }

		#region Events handlers

		/// <summary>
		/// These field initializers run before the base and derived constructor bodies, so every
		/// view already exists when the constructor uses it.
		/// </summary>
		private ControlCollection m_topContextualViews = new ControlCollection();
		private ControlCollection m_bottomContextualViews = new ControlCollection();
		private Controls.QuickHelpView m_quickHelpView = new Controls.QuickHelpView( Properties.Resources.Settings_Acquisition_QuickHelp, @"Settings.Acquisition" );
		private VideoCameraSelectionAndMonitorView	m_videoCameraSelectionAndMonitorView = new VideoCameraSelectionAndMonitorView();
		private ChartView m_chartView = new ChartView();
		private CaptureToolView m_captureToolView = new CaptureToolView();
		private CaptureToolbar	m_captureToolbar = new CaptureToolbar();

		/**
		*	Application user is changing hardware.
		**/
		private void OnDeviceSelectionViewPropertyChanged( object sender, IPropertyChangedEventArgs e )
		{
			// process based upon value
			if ( e.PropertyName == @"CurrentDevice" )
				Application.Settings.Acquisition.CurrentDevice = m_videoCameraSelectionAndMonitorView.DeviceSelectionView.CurrentDevice as IDevice;
		}

		/**
		*	Application user has changed acquisition settings.
		**/
		private void OnSettingsAcquisitionPropertyChanged( object sender, IPropertyChangedEventArgs e )
		{
			// check property
			if ( e.PropertyName == @"CurrentDevice" )
			{
				// save settings of previous device
				Application.Settings.Acquisition.UpdateSettings( e.PreviousValue as IDevice );

				// capture configuration
				IDevice device = Application.Settings.Acquisition.CurrentDevice;
				// The old settings object is unhooked before it is replaced, so it stops sending
				// changes to this screen.
				if ( m_deviceSettings != null )
					m_deviceSettings.PropertyChanged -= OnDeviceSettingsPropertyChanged;

				// be sure there is a selection
				m_deviceSettings = device != null ? Application.Settings.Acquisition.GetSettings( device as IDevice ) : null;

				// update controls
				this.CaptureTool.CurrentDevice = device;
				this.m_videoCameraSelectionAndMonitorView.DeviceSelectionView.CurrentDevice = device;
				// With no device, or no settings for it, the monitor's control names and the
				// capture options stay as they were.
				if ( m_deviceSettings != null )
				{
					this.m_videoCameraSelectionAndMonitorView.VideoCameraMonitorView.StandardControlNames = m_deviceSettings.AdminStandardControlNames;
					this.m_videoCameraSelectionAndMonitorView.VideoCameraMonitorView.AdvancedControlNames = m_deviceSettings.AdminAdvancedControlNames;
					m_deviceSettings.CaptureToolSettings.ApplySettings( this.CaptureTool );
					// The handler is hooked after ApplySettings, so applying the stored settings
					// does not trigger the band handling below.
					m_deviceSettings.PropertyChanged += OnDeviceSettingsPropertyChanged;
				}
			}
		}

		/**
		*	Application user is changing device settings.
		**/
		private void OnDeviceSettingsPropertyChanged( object sender, IPropertyChangedEventArgs e )
		{
			// load data for selected config
			if ( m_deviceSettings.CurrentConfiguration != null )
			{
				// A null band means all bands are captured. For example, Band = 2 sets SingleBand
				// to true and Band to 2, while null sets SingleBand to false and leaves Band
				// unchanged.
				int? band = m_deviceSettings.CurrentConfiguration.Band;
				CaptureTool.SingleBand = band.HasValue;
				if ( CaptureTool.SingleBand )
					CaptureTool.Band = band.Value;
			}
		}

		private void OnCaptureToolPropertyChanged( object sender, IPropertyChangedEventArgs e )
		{
			if ( e.PropertyName == @"CurrentDevice" )
			{
				// A device chosen through the capture tool's own commands goes back to the
				// settings, whose handler then updates the selection view.
				Application.Settings.Acquisition.CurrentDevice = CaptureTool.CurrentDevice;
			}
			else if ( ( e.PropertyName == @"SingleBand" ) || ( e.PropertyName == @"Band" ) )
			{
				IDevice device = Application.Settings.Acquisition.CurrentDevice;
				if ( device != null )
				{
					DeviceSettings deviceSettings = Application.Settings.Acquisition.GetSettings( device );
					// This is the reverse of the mapping in OnDeviceSettingsPropertyChanged: when
					// SingleBand is false, null is stored, and otherwise the tool's band number is
					// stored.
					if ( deviceSettings.CurrentConfiguration != null )
						deviceSettings.CurrentConfiguration.Band = CaptureTool.SingleBand ? (int?)CaptureTool.Band : null;
				}
			}
		}

		/// <summary>
		/// Each time the current multi-image view item changes, even to null, AutoFreeze is read
		/// again from the settings and the capture tool is pointed at the main form's current image
		/// view.
		/// </summary>
		protected override void OnCurrentMultiImageViewItemChanged( Item previousItem, Item newItem )
		{
			CaptureTool.AutoFreeze = Application.Settings.Acquisition.AutoFreeze;
			this.CaptureTool.CurrentWindow = Application.MainForm.CurrentImageView;
		}

		private void OnImageAvailable( object sender, IImageAvailableEventArgs e )
		{
		}
		
		#endregion
	}
}
