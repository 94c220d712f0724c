using System.Drawing;
using Jaltevio;
using Jaltevio.Charts;
using Jaltevio.Images.Capture;
using Jaltevio.System;
using Jaltevio.Windows;
using Aphelion4.Controls;
using static Aphelion4.Settings.Acquisition;
using Aphelion4.Properties;

namespace Aphelion4.Activities.Settings
{
	/// <summary>
	/// Administrator-only camera settings workspace. It keeps the selection combo, the acquisition
	/// settings and the shared capture tool pointing at the same device.
	/// </summary>
	public class Acquisition : Activity
	{
        private DeviceSettings m_deviceSettings;

		private ControlCollection m_topContextualViews = new ControlCollection();
		private ControlCollection m_bottomContextualViews = new ControlCollection();
		private QuickHelpView m_quickHelpView = new QuickHelpView(Resources.Settings_Acquisition_QuickHelp, "Settings.Acquisition");
		private VideoCameraSelectionAndMonitorView m_videoCameraSelectionAndMonitorView = new VideoCameraSelectionAndMonitorView();
		private ChartView m_chartView = new ChartView();
		private CaptureToolView m_captureToolView = new CaptureToolView();
		private CaptureToolbar m_captureToolbar = new CaptureToolbar();

		private CaptureTool CaptureTool
		{
			get
			{
				return Application.CaptureTool;
			}
		}

		public Acquisition()
            : base(new LIString("Activity.Settings.Camera Settings"), Resources.settings_acquisition48, ActivityPrivilegeLevelEnum.aplAdministrator, true)
		{
			// Localized once here. A language change does not update these titles.
			m_videoCameraSelectionAndMonitorView.Text = Library.LocalizedString("Activity.Settings.Acquisition.Camera Settings");
			m_chartView.Text = Library.LocalizedString("Activity.Settings.Acquisition.Histogram");
			m_captureToolView.Text = Library.LocalizedString("Activity.Settings.Acquisition.Options");

			//Contextual views
			m_topContextualViews.Add(m_videoCameraSelectionAndMonitorView);
            m_topContextualViews.Add(m_captureToolView);
            m_bottomContextualViews.Add(m_quickHelpView);
            m_bottomContextualViews.Add(m_chartView);

			//Toolbars
			Toolbars.Add(m_captureToolbar);
			m_captureToolbar.Add(CaptureTool.Commands);

			//Share the capture tool with the options view.
			m_captureToolView.CaptureTool = CaptureTool;
			// The chart is attached here and again whenever the activity becomes active, and
			// detached when it is deactivated.
			m_captureToolView.ChartView = m_chartView;
							
			//Camera controls always disabled in configuration.
			m_videoCameraSelectionAndMonitorView.VideoCameraMonitorView.Enabled = false;

			m_videoCameraSelectionAndMonitorView.DeviceSelectionView.PropertyChanged += OnDeviceSelectionViewPropertyChanged;
			Application.Settings.Acquisition.PropertyChanged += OnSettingsAcquisitionPropertyChanged;
			CaptureTool.PropertyChanged += OnCaptureToolPropertyChanged;
			CaptureTool.ImageAvailable += OnImageAvailable;

            // Copies the combo's device into the capture tool without going through the settings,
            // so no device settings are loaded at this point.
            CaptureTool.CurrentDevice = m_videoCameraSelectionAndMonitorView.DeviceSelectionView.CurrentDevice;

            // Help
            Helper.SetHelp(new System.Windows.Forms.Control[] { m_quickHelpView, m_chartView }, "Documentation.Settings.Camera");
            Helper.SetHelp(new System.Windows.Forms.Control[] { m_videoCameraSelectionAndMonitorView }, "Documentation.Settings.Camera.MonitorView");
            Helper.SetHelp(new System.Windows.Forms.Control[] { m_captureToolView }, "Documentation.Settings.Camera.CaptureToolView");
        }

        #region Event handling

        private void OnDeviceSelectionViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "CurrentDevice":
                    {
                        //When the current device is changed from the combobox.
						IDevice newDevice = m_videoCameraSelectionAndMonitorView.DeviceSelectionView.CurrentDevice;
                        // This raises the settings change, which pushes the device back into the
                        // combo. That only stays finite if the combo raises no event when it gets
                        // the same device again.
                        Application.Settings.Acquisition.CurrentDevice = newDevice;
                        break;
                    }
            }
        }

		/// <summary>
		/// Subscribed in the constructor and never checked against Active, so this runs even when
		/// another activity is shown.
		/// </summary>
		private void OnSettingsAcquisitionPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
            switch (e.PropertyName)
            {
                case "CurrentDevice":
                    {
						//Remember settings from last camera
						Application.Settings.Acquisition.UpdateSettings(e.PreviousValue as Jaltevio.System.IDevice);

						IDevice newDevice = Application.Settings.Acquisition.CurrentDevice;

						//Unsubscribe old device settings
						if (m_deviceSettings != null)
						{
							m_deviceSettings.PropertyChanged -= OnDeviceSettingsPropertyChanged;
						}

						//Get new settings
						m_deviceSettings = (newDevice != null ? Application.Settings.Acquisition.GetSettings(newDevice) : null);

						//Apply new device to the capture tool.
						CaptureTool.CurrentDevice = newDevice;

						//Keep devices in sync.
						m_videoCameraSelectionAndMonitorView.DeviceSelectionView.CurrentDevice = newDevice;

						//Apply new settings
						if (m_deviceSettings != null)
						{
							//Get new names for camera controls
							m_videoCameraSelectionAndMonitorView.VideoCameraMonitorView.StandardControlNames = m_deviceSettings.AdminStandardControlNames;
							m_videoCameraSelectionAndMonitorView.VideoCameraMonitorView.AdvancedControlNames = m_deviceSettings.AdminAdvancedControlNames;

							//Apply new settings to the capture tool
							m_deviceSettings.CaptureToolSettings.ApplySettings(CaptureTool);

							//Subscribe to new settings
							m_deviceSettings.PropertyChanged += OnDeviceSettingsPropertyChanged;

						}
						break;
                    }
            }
		}

		/// <summary>
		/// Any settings property change reapplies the band. No band in the configuration means all
		/// bands.
		/// </summary>
		private void OnDeviceSettingsPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			//Apply the band of the current configuration to the capture tool.
			if (m_deviceSettings.CurrentConfiguration != null)
			{
				// Setting SingleBand raises a capture tool change, which writes the band back into
				// the same configuration.
				int? band = m_deviceSettings.CurrentConfiguration.Band;
				CaptureTool.SingleBand = band != null;
				if (CaptureTool.SingleBand) CaptureTool.Band = band.Value;
			}
		}

		private void OnCaptureToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "CurrentDevice":
					{
						//If the device is changed from the capture tool (because the kernel has changed devices) we put it in the administrator settings to be read by the other activities.
						Application.Settings.Acquisition.CurrentDevice = CaptureTool.CurrentDevice;
						break;
					}
				case "SingleBand":
				case "Band":
					{
						IDevice currentCamera = Application.Settings.Acquisition.CurrentDevice;
						if (currentCamera != null)
						{
							DeviceSettings settings = Application.Settings.Acquisition.GetSettings(currentCamera);
							if (settings.CurrentConfiguration != null) 
							{
								// Stores null when all bands are captured, so reading it back
								// turns SingleBand off.
								settings.CurrentConfiguration.Band = CaptureTool.SingleBand ? (int?)CaptureTool.Band : null;
							}
						}
						break;
					}
			}
		}

		#endregion

		protected override void OnCurrentMultiImageViewItemChanged(Jaltevio.Images.MultiImageView.Item previousItem, Jaltevio.Images.MultiImageView.Item newItem)
		{
			// Runs on every pane change, including a window swap in the same pane, so capture
			// always targets the visible image view.
			CaptureTool.AutoFreeze = Application.Settings.Acquisition.AutoFreeze;
			CaptureTool.CurrentWindow = Application.MainForm.CurrentImageView;
		}

		void OnImageAvailable(object sender, Jaltevio.Images.IImageAvailableEventArgs e)
		{
		}

		public override ControlCollection TopRightContextualViews
		{
			get { return m_topContextualViews; }
		}

		public override ControlCollection BottomRightContextualViews
		{
			get { return m_bottomContextualViews; }
		}

		public override ChartView DefaultChartView
		{
			get { return m_chartView; }
		}

		public override bool Active
		{
			set
			{
				// The base setter runs first so the pane is rebound before the chart is attached
				// or detached.
				base.Active = value;

				//This control is sensitive. It has to be cleared when the current activity changes.
				//Otherwise, a crash could happen if using the "Next" and "Prev".
				if (!this.Active)
				{
					m_captureToolView.ChartView = null;
					
					//Update identifiers in device settings for not automatically catched settings.
					Application.Settings.Acquisition.UpdateSettings(Application.Settings.Acquisition.CurrentDevice);
				}
				else
				{
					m_captureToolView.ChartView = m_chartView;
				}

				// Turns the camera monitor view on or off together with the activity, even though
				// its controls stay disabled.
				m_videoCameraSelectionAndMonitorView.VideoCameraMonitorView.Active = value;
			}
		}

        /// <summary>
        /// Gets the icon of the activity to show in the Home Page.
        /// </summary>
        public override Icon Icon
        {
            get
            {
                return Resources.capture_settings;
            }
        }
	}
}
