/*
 * Sets up the image acquisition activity around the application-wide capture tool, with a camera
 * monitor view, quick help and a histogram chart as side panels, and a toolbar holding the capture
 * tool's commands. Two property-change handlers mirror the current device in both directions
 * between the acquisition settings and the capture tool. Applying a device also loads its
 * per-device control lists and capture settings. Activation attaches the histogram to the capture
 * tool view and turns on the camera monitor, and deactivation undoes both. Each image the capture
 * tool makes available is appended to the project's images.
 */
using Jaltevio;
using Jaltevio.Windows;
using Jaltevio.System;
using Jaltevio.Images;
using Jaltevio.Images.Capture;
using Jaltevio.Images.MultiImageView;
using Jaltevio.Charts;
using Aphelion4.Toolbars;
using Aphelion4.Controls;
using Aphelion4.Settings;
namespace Aphelion4.Activities
{
	public class Acquisition : Activity
	{
		ControlCollection m_topContextualViews = new ControlCollection();
		ControlCollection m_bottomContextualViews = new ControlCollection();
		QuickHelpView m_quickHelpView = new QuickHelpView(Aphelion4.Properties.Resources.Acquisition_QuickHelp, null);
		VideoCameraMonitorView m_videoCameraMonitorView = new VideoCameraMonitorView(false);
		ChartView m_chartView = new ChartView();
		CaptureToolView m_captureToolView = new CaptureToolView();
		CaptureToolbar m_captureToolbar = new CaptureToolbar();

		/// <summary>
		/// Reads the shared capture tool from the application on each access; this activity never
		/// creates or replaces it.
		/// </summary>
		CaptureTool CaptureTool
		{
			get
			{
				return Application.CaptureTool;
			}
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

		public override ChartView DefaultChartView
		{
			get
			{
				return m_chartView;
			}
		}

		public override bool Active
		{
			set
			{
				// The base setter runs first so that the Active getter just below already reports
				// the new value.
				base.Active = value;
				if(!Active)
				{
					// While inactive, the histogram chart is detached from the capture tool view,
					// so the chart is only connected while this activity is active.
					m_captureToolView.ChartView = null;
				}
				else
				{
					m_captureToolView.ChartView = m_chartView;
				}
				m_videoCameraMonitorView.Active = value;
			}
		}


		public override System.Drawing.Icon Icon
		{
			get
			{
				return Aphelion4.Properties.Resources.Images_Capture_DeviceControlView;
			}
		}

		public Acquisition() : base(new LIString("Activity.Image Acquisition"), Aphelion4.Properties.Resources.acquisition48, ActivityPrivilegeLevelEnum.aplUser, true)
		{
			m_videoCameraMonitorView.Text = Jaltevio.Library.LocalizedString("Activity.Acquisition.Camera Settings");
			m_chartView.Text = Jaltevio.Library.LocalizedString("Activity.Acquisition.Histogram");
			m_topContextualViews.Add(m_videoCameraMonitorView);
		
			m_bottomContextualViews.Add(m_quickHelpView);
			m_bottomContextualViews.Add(m_chartView);

			Toolbars.Add(m_captureToolbar);
			m_captureToolbar.Add(CaptureTool.Commands);

			m_captureToolView.CaptureTool = CaptureTool;
			m_captureToolView.ChartView = m_chartView;
			// The monitor stays off until the Active setter turns it on.
			m_videoCameraMonitorView.Active = false;

			Application.Settings.Acquisition.PropertyChanged += new PropertyChangedEventHandler(this.OnSettingsAcquisitionPropertyChanged);
			CaptureTool.PropertyChanged += new PropertyChangedEventHandler(this.OnCaptureToolPropertyChanged);
			CaptureTool.ImageAvailable += new ImageAvailableEventHandler(this.OnImageAvailable);

			Helper.SetHelp(new System.Windows.Forms.Control[] { m_quickHelpView, m_videoCameraMonitorView, m_chartView, m_captureToolView }, "Documentation.Acquisition");

			Application.Add(new LIString("Aphelion4.CommandContainers.Acquisition"), m_captureToolView.CaptureTool);
		}

		void OnSettingsAcquisitionPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if(e.PropertyName == "CurrentDevice")
			{
				IDevice device = Application.Settings.Acquisition.CurrentDevice;
				if(device == null)
				{
					// A null device is ignored, so the capture tool and the monitor keep their
					// previous device.
					return;
				}
				CaptureTool.CurrentDevice = device;
				m_videoCameraMonitorView.Device = device;
				// The per-device settings are looked up after the device is assigned, so the
				// control name lists and capture settings apply to the newly selected device.
				Aphelion4.Settings.Acquisition.DeviceSettings settings = Application.Settings.Acquisition.GetSettings(device);
				m_videoCameraMonitorView.StandardControlNames = settings.UserStandardControlNames;
				m_videoCameraMonitorView.AdvancedControlNames = settings.UserAdvancedControlNames;
				settings.CaptureToolSettings.ApplySettings(CaptureTool);
			}
		}

		void OnCaptureToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if(e.PropertyName == "CurrentDevice")
			{
				// Mirror of the settings handler above: a device chosen on the capture tool is
				// written back to the acquisition settings.
				Application.Settings.Acquisition.CurrentDevice = CaptureTool.CurrentDevice;
			}
		}

		protected override void OnCurrentMultiImageViewItemChanged(MultiImageView.Item previousItem, MultiImageView.Item newItem)
		{
			// Both parameters are unused; each item change re-reads AutoFreeze from the settings
			// and points capture at the main form's current image view.
			CaptureTool.AutoFreeze = Application.Settings.Acquisition.AutoFreeze;
			CaptureTool.CurrentWindow = Application.MainForm.CurrentImageView;
		}

		void OnImageAvailable(object sender, IImageAvailableEventArgs e)
		{
			Application.Project.Images.Add(e.Image);
		}

	}
}
