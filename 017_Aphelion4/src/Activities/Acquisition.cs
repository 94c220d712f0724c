/*
 * Runs the image-acquisition activity, which ties the shared capture tool to a camera settings
 * view, a histogram chart, a quick-help panel and a capture toolbar. The constructor builds and
 * wires these pieces, then subscribes to changes in the acquisition settings and in the capture
 * tool. The two CurrentDevice handlers keep the settings and the capture tool in step in both
 * directions, and a settings-side device change also loads that device's pinned control names and
 * stored capture settings. Switching the activity on or off attaches or detaches the histogram and
 * toggles the camera monitor, and each image the capture tool makes available is added to the
 * project.
 */
using System.Drawing;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.Images;
using Jaltevio.Images.Capture;
using static Jaltevio.Images.MultiImageView;
using Jaltevio.Charts;
using Jaltevio.Windows;

using Aphelion4.Controls;
using Aphelion4.Settings;

namespace Aphelion4.Activities
{
    public class Acquisition : Activity
    {
        // --------------------------------------------------------------------
        // public properties
        // --------------------------------------------------------------------

        public override ControlCollection TopRightContextualViews { get { return m_topContextualViews; } }
        public override ControlCollection BottomRightContextualViews { get { return m_bottomContextualViews; } }
        public override ChartView DefaultChartView { get { return m_chartView; } }
        public override bool Active
        {
            set
            {
                // The base setter runs first so that the Active read on the next line sees the new
                // value; the getter comes from the base class.
                base.Active = value;
                // The capture tool view holds the histogram chart only while the activity is
                // active.
                if (!Active) m_captureToolView.ChartView = null;
                else m_captureToolView.ChartView = m_chartView;
                m_videoCameraMonitorView.Active = value;
            }
        }

        public override Icon Icon { get { return Aphelion4.Properties.Resources.Images_Capture_DeviceControlView; } }

        // --------------------------------------------------------------------
        // private properties
        // --------------------------------------------------------------------

        private CaptureTool CaptureTool { get { return Application.CaptureTool; } }
 
        // --------------------------------------------------------------------
        // private variables
        // --------------------------------------------------------------------

        private ControlCollection m_topContextualViews = new ControlCollection();
        private ControlCollection m_bottomContextualViews = new ControlCollection();
        private QuickHelpView m_quickHelpView = new QuickHelpView(Aphelion4.Properties.Resources.Acquisition_QuickHelp, null);
        private VideoCameraMonitorView m_videoCameraMonitorView = new VideoCameraMonitorView(false);
        private ChartView m_chartView = new ChartView();
        private CaptureToolView m_captureToolView = new CaptureToolView();
        private CaptureToolbar m_captureToolbar = new CaptureToolbar();

        // --------------------------------------------------------------------
        // constructor
        // --------------------------------------------------------------------
        
        public Acquisition() : base(new LIString("Activity.Image Acquisition"), Aphelion4.Properties.Resources.acquisition48, ActivityPrivilegeLevelEnum.aplUser, true)
        {
            m_videoCameraMonitorView.Text = Library.LocalizedString("Activity.Acquisition.Camera Settings");
            m_chartView.Text = Library.LocalizedString("Activity.Acquisition.Histogram");
 
            m_topContextualViews.Add(m_videoCameraMonitorView);

            m_bottomContextualViews.Add(m_quickHelpView);
            m_bottomContextualViews.Add(m_chartView);

            Toolbars.Add(m_captureToolbar);
            // The toolbar shows the commands exposed by the shared capture tool.
            m_captureToolbar.Add(CaptureTool.Commands);

            m_captureToolView.CaptureTool = CaptureTool;
            m_captureToolView.ChartView = m_chartView;
            // The monitor starts inactive and is switched on only through the Active setter.
            m_videoCameraMonitorView.Active = false;
            // These handlers read the shared Application state, so the settings and capture tool
            // must exist before any activity is constructed.
            Application.Settings.Acquisition.PropertyChanged += new PropertyChangedEventHandler(OnSettingsAcquisitionPropertyChanged);
            CaptureTool.PropertyChanged += new PropertyChangedEventHandler(OnCaptureToolPropertyChanged);
            CaptureTool.ImageAvailable += new ImageAvailableEventHandler(OnImageAvailable);

            Helper.SetHelp(
                new Control[] { m_quickHelpView, m_videoCameraMonitorView, m_chartView, m_captureToolView },
                "Documentation.Acquisition"
            );

            // Registers the capture tool under this key as a command container, using the instance
            // just assigned to the view.
            Application.Add(new LIString("Aphelion4.CommandContainers.Acquisition"),  m_captureToolView.CaptureTool);
        }

        // --------------------------------------------------------------------
        // event handling methods
        // --------------------------------------------------------------------

        private void OnSettingsAcquisitionPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Every other acquisition setting is ignored here; AutoFreeze is read on item change
            // instead.
            if (e.PropertyName == "CurrentDevice")
            {
                // get current device. Ignore NULL valued notifications
                IDevice device = Application.Settings.Acquisition.CurrentDevice;
                // A null device leaves the capture tool and monitor on whatever device they had
                // before.
                if (device == null) return;

                CaptureTool.CurrentDevice = device;
                m_videoCameraMonitorView.Device = device;

                // get names of pinned controls and apply them to the view
                Aphelion4.Settings.Acquisition.DeviceSettings deviceSettings = Application.Settings.Acquisition.GetSettings(device);
                // Restores which standard and advanced camera controls the user pinned for this
                // particular device.
                m_videoCameraMonitorView.StandardControlNames = deviceSettings.UserStandardControlNames;
                m_videoCameraMonitorView.AdvancedControlNames = deviceSettings.UserAdvancedControlNames;

                // apply the settings for the current device
                deviceSettings.CaptureToolSettings.ApplySettings(CaptureTool);
            }
        }

        private void OnCaptureToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Writes a device chosen through the capture tool back into settings, which in turn
            // raises the settings handler above.
            if (e.PropertyName == "CurrentDevice")
            {
                Application.Settings.Acquisition.CurrentDevice = CaptureTool.CurrentDevice;
            }
        }

        protected override void OnCurrentMultiImageViewItemChanged(Item previousItem, Item newItem)
        {
            // AutoFreeze is re-read from settings at each view change, so a changed setting
            // applies from the next image view switch.
            CaptureTool.AutoFreeze = Application.Settings.Acquisition.AutoFreeze;
            // Captures go to whichever image view is current in the main form.
            CaptureTool.CurrentWindow = Application.MainForm.CurrentImageView;
        }

        private void OnImageAvailable(object sender, IImageAvailableEventArgs e)
        {
            // Every available image is appended to the project's image collection, whichever view
            // is current.
            Application.Project.Images.Add(e.Image);
        }
    }
}
