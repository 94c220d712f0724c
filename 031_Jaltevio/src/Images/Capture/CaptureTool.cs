using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.IO;
using Jaltevio.Commands;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.Geometry;

namespace Jaltevio.Images.Capture
{
    using Color = global::System.Drawing.Color;
    /// <summary>
    /// <para>
    /// Capture Tool.
    /// </para>
    /// </summary>
    public class CaptureTool : global::System.ComponentModel.Component, ICommandContainer, IPropertyChangeEvents, IImageSource
    {
        #region Data

        private bool m_autoFreeze = false;
        private bool m_deviceAutoSelect = true;

        private bool m_histogramHistogramRefreshEnabled = true;
        private int m_histogramHistogramRefreshInterval = 500;
        private int m_maxHistogramRefreshInterval = 10000;

        private bool m_singleBand = false;
        private int m_band = 0;

        private bool m_lowSaturationEnabled = false;
        private int m_lowSaturationLevel = 0;
        private Color m_lowSaturationColor = Color.Blue;

        private bool m_highSaturationEnabled = false;
        private int m_highSaturationLevel = 255;
        private Color m_highSaturationColor = Color.Red;

        private IDevice m_currentDevice;
        private Windows.IWindow m_currentWindow;

        /// <summary>
        /// This per-device property holds the grabbing state saved by SaveGrabbingState.
        /// </summary>
        private static LIString m_grabbingPropertyName = new LIString("CaptureTool.Grabbing");

        /// <summary>
        /// This per-device property holds the window the device is attached to.
        /// </summary>
        private static LIString m_windowPropertyName = new LIString("Property.Device.Window");
        private static LIString m_bandPropertyName = new LIString("Property.Device.Band");
        private static LIString m_flatFieldPropertyName = new LIString("Property.Device.FlatField");
        private static LIString m_darkCurrentPropertyName = new LIString("Property.Device.DarkCurrent");
        private static LIString m_liveShadingCorrectionPropertyName = new LIString("Property.Device.LiveShadingCorrection");

        private CommandCollection m_commands = new CommandCollection();

        private WeakMulticastDelegate m_requestNewWindow;
        private IImageAvailableEventArgs m_eventArgs = null;

        #endregion

        #region Event Handling

        private WeakMulticastDelegate m_propertyChanging;
        private WeakMulticastDelegate m_propertyChanged;
        private WeakMulticastDelegate m_imageAvailable;
        private WeakMulticastDelegate m_beforeImageAvailable;

        /// <summary>
        /// <para>
        /// Represents a method that is called prior to a change in the 
        /// value of a property.
        /// </para>
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }

            remove { if (m_propertyChanging != null) m_propertyChanging.Remove(value); }
        }

        /// <summary>
        /// <para>
        /// Represents a method that is called after a change in the 
        /// value of a property.
        /// </para>
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }

            remove { if (m_propertyChanged != null) m_propertyChanged.Remove(value); }
        }   
     
        /// <summary>
        /// <para>
        /// <see cref="Jaltevio.Commands.ICommandContainer.Commands"/>
        /// </para>
        /// </summary>
        ICommandCollection ICommandContainer.Commands
        {
            get { return m_commands; }
        }

        /// <summary>
        /// <para>
        /// <see cref="Jaltevio.Images.IImageSource.IsStream"/>
        /// </para>
        /// </summary>
        public bool IsStream
        {
            get { return false; }
        }

        /// <summary>
        /// <para>
        /// <see cref="Jaltevio.Images.IImageSource.ImageAvailable"/>
        /// </para>
        /// </summary>
        public event ImageAvailableEventHandler ImageAvailable
        {
            add
            {
                if (m_imageAvailable == null) m_imageAvailable = new WeakMulticastDelegate();
                m_imageAvailable.Add(value);
            }

            remove { if(m_imageAvailable != null) m_imageAvailable.Remove(value); }
        }

        /// <summary>
        /// <para>
        /// <see cref="Jaltevio.Images.IImageSource.BeforeImageAvailable"/>
        /// </para>
        /// </summary>
        public event ImageAvailableEventHandler BeforeImageAvailable
        {
            add
            {
                if (m_beforeImageAvailable == null) m_beforeImageAvailable = new WeakMulticastDelegate();
                m_beforeImageAvailable.Add(value);
            }

            remove { if (m_beforeImageAvailable != null) m_beforeImageAvailable.Remove(value); }
        }

        /// <summary>
        /// <para>
        /// Represents a method that is called when the CaptureTool needs a new image window.
        /// </para>
        /// </summary>
        public event RequestNewWindowEventHandler RequestNewWindow
        {
            add
            {
                if (m_requestNewWindow == null) m_requestNewWindow = new WeakMulticastDelegate();
                m_requestNewWindow.Add(value);
            }

            remove { if (m_requestNewWindow != null) m_requestNewWindow.Remove(value); }
        }
        
        #endregion

        #region Constructors

        /// <summary>
        /// <para>
        /// <see cref="System.Object.Object"/>
        /// </para>
        /// </summary>
        public CaptureTool()
        {
            m_commands.Live.Executing += OnLive;
            m_commands.Pause.Executing += OnPause;
            m_commands.Stop.Executing += OnStop;
            m_commands.Snap.Executing += OnSnap;
            m_commands.FlatField.Executing += OnFlatField;
            m_commands.DarkCurrent.Executing += OnDarkCurrent;
            m_commands.LiveShadingCorrection.Executing += OnLiveShadingCorrection;
        }
        
        #endregion

        #region Properties
        
        /// <summary>
        /// <para>Gets the source commands.</para>
        /// </summary>
        public CommandCollection Commands
        {
            get { return m_commands; }
        }

        /// <summary>
        /// <para>
        /// Gets or sets the current device. Set it to null for no current device.
        /// </para>
        /// </summary>
        public IDevice CurrentDevice
        {
            get { return m_currentDevice; }
            set { PropertyChangeEventsHelper.Assign(this, "CurrentDevice", "SetCurrentDevice", value, m_propertyChanging, m_propertyChanged); } 
        }

        /// <summary>
        /// <para>
        /// Gets or sets the current window. Set it to null for no current window. 
        /// The CaptureTool will create new windows, as requested by raising the 
        /// <see cref="Jaltevio.Images.Capture.CaptureTool.RequestNewWindow"/> 
        /// event.
        /// </para>
        /// </summary>
        public Windows.IWindow CurrentWindow
        {
            get { return m_currentWindow; }
            set { PropertyChangeEventsHelper.Assign(this, "CurrentWindow", "SetCurrentWindow", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// <para>
        /// Gets or sets a Boolean value indicating whether the CaptureTool
        /// will automaticly determine the "Current Device" based on 
        /// the device attached to the "CurrentWindow", if one is available.
        /// Defaults to true.
        /// </para>
        /// </summary>
        public bool DeviceAutoSelect
        {
            get { return m_deviceAutoSelect; }
            set { PropertyChangeEventsHelper.Assign(this, "DeviceAutoSelect", "m_deviceAutoSelect", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// <para>
        /// Gets or sets a Boolean value indicating whether the grabbing 
        /// state of the old device and new device are restored when
        /// the "CurrentWindow" is changed. Defaults to false. When
        /// "CurrentWindow" is set to null, all its devices will stop
        /// grabbing and the new "CurrentDevice" will remain stopped.
        /// </para>
        /// </summary>
        public bool AutoFreeze
        {
            get { return m_autoFreeze; }
            set { PropertyChangeEventsHelper.Assign(this, "AutoFreeze", "m_autoFreeze", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// <para>
        /// Gets or sets a Boolean value indicating whether live shading correction
        /// should be applied to the image. Defaults to false.
        /// </para>
        /// </summary>
        public bool LiveShadingCorrection
        {
            // Without a current device this reports false, whatever was stored earlier.
            get { return m_currentDevice != null && GetLiveShadingCorrection(m_currentDevice); }
            set { PropertyChangeEventsHelper.Assign(this, "LiveShadingCorrection", "SetLiveShadingCorrection", value, m_propertyChanging, m_propertyChanged); }
        }
        
        /// <summary>
        /// <para>
        /// Gets or sets the current flat field image.
        /// </para>
        /// </summary>
        public Images.IImage FlatField
        {
            get { return GetFlatField(m_currentDevice); }
            set 
            { 
                PropertyChangeEventsHelper.Assign(this, "FlatField", "SetFlatField", value, m_propertyChanging, m_propertyChanged);
                // Commands are refreshed after the assignment, because FlatField and DarkCurrent
                // enabled and checked states depend on the new image.
                UpdateCommands();
            }
        }
        
        /// <summary>
        /// <para>
        /// Gets or sets the current dark current image.
        /// </para>
        /// </summary>
        public Images.IImage DarkCurrent
        {
            get { return GetDarkCurrent(m_currentDevice); }
            set
            {
                PropertyChangeEventsHelper.Assign(this, "DarkCurrent", "SetDarkCurrent", value, m_propertyChanging, m_propertyChanged);
                UpdateCommands();
            }
        }

        /// <summary>
        /// <para>
        /// Gets or sets a Boolean value indicating whether single band mode is enabled.
        /// Default value is <b>false</b>.
        /// </para>
        /// <para>
        /// In single band mode, only the last captured image is stored in the "CurrentWindow".
        /// (<see cref="Jaltevio.Images.Capture.CaptureTool.CurrentWindow"/>.
        /// Also, the max data bits of the last captured image can be masked.
        /// The remaining data bits are cropped.
        /// </para>
        /// <para>
        /// The "Band" is also a Device Extended Property.
        /// </para>
        /// </summary>
        public bool SingleBand
        {
            get { return m_singleBand; }
            set { PropertyChangeEventsHelper.Assign(this, "SingleBand", "SetSingleBand", value, m_propertyChanging, m_propertyChanged); }
        }
        
        /// <summary>
        /// <para>
        /// Gets or sets the current selected data bits.
        /// </para>
        /// <para>
        /// Default value is "0", for the LSB data bits.
        /// </para>
        /// <para>
        /// Values must be on the range (0, BitsPerPixel-1).
        /// </para>
        /// <para>
        /// The "Band" is a Device Extended Property.
        /// </para>
        /// </summary>
        public int Band
        {
            get { return m_band; }
            set { PropertyChangeEventsHelper.Assign(this, "Band", "SetBand", value, m_propertyChanging, m_propertyChanged); }
        }

        
        /// <summary>
        /// <para>
        /// Gets or sets a Boolean value indicating whether the refresh of the histogram is enabled.
        /// </para>
        /// </summary>
        public bool HistogramRefreshEnabled
        {
            get { return m_histogramHistogramRefreshEnabled; }
            set { PropertyChangeEventsHelper.Assign(this, "HistogramRefreshEnabled", "m_histogramHistogramRefreshEnabled", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// <para>
        /// Gets or sets the time interval (in milliseconds) at which the histogram will be refreshed
        /// in the status bar pane.
        /// </para>
        /// <para>
        /// Default value is 500.
        /// </para>
        /// </summary>
        public int HistogramRefreshInterval
        {
            get { return m_histogramHistogramRefreshInterval; }
            // The value is capped at MaxHistogramRefreshInterval before it is stored. With the
            // default maximum of 10000, setting 20000 stores 10000. Lowering the maximum later
            // does not re-cap an interval that is already stored.
            set { PropertyChangeEventsHelper.Assign(this, "HistogramRefreshInterval", "m_histogramHistogramRefreshInterval", global::System.Math.Min(m_maxHistogramRefreshInterval, value), m_propertyChanging, m_propertyChanged); }
        }
        
        /// <summary>
        /// <para>
        /// Gets or sets the maximum time interval (in milliseconds) indicating when the extended
        /// histogram is calculated from the half histogram.
        /// </para>
        /// <para>
        /// Note that the extended histogram, at 10bits or more per pixel, is used for refining 
        /// the calculation of average, median, and percentile in the capture status bar.
        /// </para>
        /// </summary>
        public int MaxHistogramRefreshInterval
        {
            get { return m_maxHistogramRefreshInterval; }
            set { PropertyChangeEventsHelper.Assign(this, "MaxHistogramRefreshInterval", "m_maxHistogramRefreshInterval", value, m_propertyChanging, m_propertyChanged); }
        }        

        /// <summary>
        /// <para>
        /// Gets or sets a Boolean value indicating whether low saturation feature
        /// is enabled.
        /// </para>
        /// </summary>
        public bool LowSaturationEnabled
        {
            get { return m_lowSaturationEnabled; }
            set { PropertyChangeEventsHelper.Assign(this, "LowSaturationEnabled", "m_lowSaturationEnabled", value, m_propertyChanging, m_propertyChanged); }
        }
        
        /// <summary>
        /// <para>
        /// Gets or sets the low saturation level of the current window.
        /// </para>
        /// <para>
        /// Default value is 0.
        /// </para>
        /// </summary>
        public int LowSaturationLevel
        {
            get { return m_lowSaturationLevel; }
            // The level is clamped to 0..255 before storing, so -5 becomes 0 and 300 becomes 255.
            set { PropertyChangeEventsHelper.Assign(this, "LowSaturationLevel", "m_lowSaturationLevel", global::System.Math.Min(255, global::System.Math.Max(0, value)), m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// <para>
        /// Gets the low saturation color of the current window.
        /// </para>
        /// <para>
        /// Default value is Blue.
        /// </para>
        /// </summary>
        public Color LowSaturationColor
        {
            get { return m_lowSaturationColor; }
            set { PropertyChangeEventsHelper.Assign(this, "LowSaturationColor", "m_lowSaturationColor", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// <para>
        /// Gets or sets a Boolean value indicating whether high saturation feature
        /// is enabled.
        /// </para>
        /// </summary>
        public bool HighSaturationEnabled
        {
            get { return m_highSaturationEnabled; }
            set { PropertyChangeEventsHelper.Assign(this, "HighSaturationEnabled", "m_highSaturationEnabled", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// <para>
        /// Gets or sets the high saturation level of the current window.
        /// </para>
        /// <para>
        /// Default value is 255.
        /// </para>
        /// </summary>
        public int HighSaturationLevel
        {
            get { return m_highSaturationLevel; }
            // The level is clamped to 0..255 in the same way as LowSaturationLevel.
            set { PropertyChangeEventsHelper.Assign(this, "HighSaturationLevel", "m_highSaturationLevel", global::System.Math.Min(255, global::System.Math.Max(0, value)), m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// <para>
        /// Gets the high saturation color of the current window.
        /// </para>
        /// <para>
        /// Default value is Red.
        /// </para>
        /// </summary>
        public Color HighSaturationColor
        {
            get { return m_highSaturationColor; }
            set { PropertyChangeEventsHelper.Assign(this, "HighSaturationColor", "m_highSaturationColor", value, m_propertyChanging, m_propertyChanged); }
        }
        
        #endregion

        #region Implementation

        /// <summary>
        /// <para>
        /// Stops all devices in all windows.
        /// </para>
        /// </summary>
        public void StopAll()
        {
            // Only attached devices are detached. Each one stops grabbing and is removed from its
            // window.
            foreach(IDevice device in Jaltevio.System.Globals.Devices)
            {
                Windows.IWindow window = GetWindow(device);
                if(window != null)
                {
                    Detach(device, true);
                }
            }
        }

        /// <summary>
        /// <para>
        /// SetCurrentDevice Implementation. Do not call directly. Instead,
        /// use setprop command.
        /// </para>
        /// </summary>
        private void SetCurrentDevice(IDevice value)
        {
            // GetApplicableVideo falls back to m_currentDevice when the window has no attached
            // device or auto-select is off. So the handler is removed from the old camera before
            // the device changes and added to the new one after. Reversing this order would leave
            // the old camera subscribed.
            HandleEvents(GetApplicableVideo(m_currentWindow), false);
            m_currentDevice = value;
            HandleEvents(GetApplicableVideo(m_currentWindow), true);
            // The cached frame belongs to the previous device. It is dropped so that Snap cannot
            // reuse it for the new one.
            m_eventArgs = null;
            UpdateCommands();
        }
        
        /// <summary>
        /// <para>
        /// SetCurrentWindow Implementation. Do not call directly. Instead,
        /// use setprop command.
        /// </para>
        /// </summary>
        private void SetCurrentWindow(Windows.IWindow value)
        {
            // Grabbing is saved and frozen on the old window before the switch, then restored on
            // the new window after it. Both helpers read m_currentWindow, so they must stay on
            // either side of the assignment.
            SaveGrabbingState();
            HandleEvents(GetApplicableVideo(m_currentWindow), false);
            m_currentWindow = value;
            HandleEvents(GetApplicableVideo(m_currentWindow), true);
            RestoreGrabbingState();
            // This picks the first device found in the window's data. The assignment goes through
            // the CurrentDevice property, so change events fire and SetCurrentDevice re-subscribes
            // camera events.
            IDevice device = GetAttachedDevice(m_currentWindow);
            if (device != null)
            {
                CurrentDevice = device;
            }

            UpdateCommands();
        }

        /// <summary>
        /// <para>
        /// SetFlatField Implementation. Do not call directly. Instead,
        /// use setprop command.
        /// </para>
        /// </summary>
        private void SetFlatField(Images.IImage image)
        {
            // Without a current device the image is not stored anywhere, and the call does
            // nothing.
            if (m_currentDevice != null)
            {
                if (image != null)
                {
                    ExtendedPropertiesHelper.Value[m_currentDevice, m_flatFieldPropertyName] = image;
                }
                else
                {
                    // Removing the property rather than storing null makes GetFlatField return
                    // null for this device.
                    ExtendedPropertiesHelper.Remove(m_currentDevice, m_flatFieldPropertyName);
                }
            }
        }

        /// <summary>
        /// <para>
        /// SetDarkCurrent Implementation. Do not call directly. Instead,
        /// use setprop command.
        /// </para>
        /// </summary>
        private void SetDarkCurrent(Images.IImage image)
        {
            if (m_currentDevice != null)
            {
                if (image != null)
                {
                    ExtendedPropertiesHelper.Value[m_currentDevice, m_darkCurrentPropertyName] = image;
                }
                else
                {
                    ExtendedPropertiesHelper.Remove(m_currentDevice, m_darkCurrentPropertyName);
                }
            }
        }


        /// <summary>
        /// <para>
        /// SetLiveShadingCorrection Implementation. Do not call directly. 
        /// Instead,	use setprop command.
        /// </para>
        /// </summary>
        private void SetLiveShadingCorrection(bool value)
        {
            if (m_currentDevice != null)
            {
                // The flag is stored per device, so each device keeps its own live-correction
                // setting. The command check mark is synchronised here.
                ExtendedPropertiesHelper.Value[m_currentDevice, m_liveShadingCorrectionPropertyName] = value;
                Commands.LiveShadingCorrection.Checked = value;
            }
        }


        /// <summary>
        /// <para>
        /// SetSingleBand Implementation. Do not call directly. 
        /// Instead,	use setprop command.
        /// </para>
        /// </summary>
        private void SetSingleBand(bool value)
        {
            if (m_currentDevice != null)
            {
                IVideoCamera videoCamera = m_currentDevice.Facets.Find<IVideoCamera>();
                
                // Removing the band property makes GetBand return -1, so OnBeforeImageAvailable
                // stops extracting bands for this device.
                if(value == false)
                {
                    ExtendedPropertiesHelper.Remove(m_currentDevice, m_bandPropertyName);
                    videoCamera.BeforeImageAvailable -= OnBeforeImageAvailable;
                }
                else
                {
                    // The band is written before the handler is attached, so the first frame the
                    // handler sees already has a band to read.
                    SetBand(m_band);
                    videoCamera.BeforeImageAvailable += OnBeforeImageAvailable;
                }

                // m_singleBand only changes when a current device exists. With no device, the
                // setting is ignored.
                m_singleBand = value;
            }
        }

        /// <summary>
        /// <para>
        /// SetBand Implementation. Do not call directly. 
        /// Instead,	use setprop command.
        /// </para>
        /// </summary>
        private void SetBand(int band)
        {
            // m_band is only updated when a device exists. Setting Band with no device keeps the
            // previous value.
            if (m_currentDevice != null)
            {                
                ExtendedPropertiesHelper.Value[m_currentDevice, m_bandPropertyName] = band;
                m_band = band;
            }
        }
        
        /// <summary>
        /// <para>
        /// <see cref="Jaltevio.Images.ImageAvailableEventHandler"/>
        /// </para>
        /// </summary>
        private void OnBeforeImageAvailable(object sender, IImageAvailableEventArgs e)
        {
            IDevice device = GetDevice(sender as IDeviceFacet);            
            int band = GetBand(device);

            // A band of -1 means single band is off for this device. Only images with a Z axis are
            // reduced to one band; other images pass through unchanged.
            if (band >= 0 && (e.Image.Size.Axes & AxisEnum.Z) != 0)
            {
                // If extraction throws, the exception is swallowed and the original image stays in
                // the event args.
                try
                {
                    IImage destImage = new Image();
                    Utility.Functions.ExtractBand(e.Image, destImage, band);
                    // Ensure event args are modified in case any handler was added
                    // prior to this handler.
                    e.Image = destImage;
                }
                catch
                {
                }                                    
            }
        }
        
        
        /// <summary>
        /// <para>
        /// <see cref="Jaltevio.Images.ImageAvailableEventHandler"/>
        /// </para>
        /// </summary>
        private void OnImageAvailable(object sender, IImageAvailableEventArgs e)
        {
            IDevice device = GetDevice(sender as IDeviceFacet);
            // Only frames from the current device are cached, because Snap reuses this cache for
            // the current device.
            if (device == m_currentDevice)
            {
                m_eventArgs = e;
            }
            
            // Correction depends on the flag of the device that produced the frame, not on the
            // current device.
            if (GetLiveShadingCorrection(device))
            {
                IImage flatField = GetFlatField(device);
                IImage darkCurrent = GetDarkCurrent(device);

                // When a reference image's size differs from the frame, the frame is passed on
                // uncorrected rather than failing. A null reference image is allowed and is handed
                // to ShadingCorrection as null.
                if(flatField != null && flatField.Size.Equals(e.Image.Size) == false) return;
                if(darkCurrent != null && darkCurrent.Size.Equals(e.Image.Size) == false) return;

                Image destImage = new Image();
                Enhancement.Functions.ShadingCorrection(e.Image, flatField, darkCurrent, destImage);
                // Ensure event args are modified in case any handler was added
                // prior to this handler.
                e.Image = destImage;
            }
            
        }
        
        /// <summary>
        /// <para>
        /// <see cref="Jaltevio.System.PropertyChangedEventHandler"/>
        /// </para>
        /// </summary>
        private void OnVideoPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            UpdateCommands();
        }

        /// <summary>
        /// <para>
        /// Executes live command.
        /// </para>
        /// </summary>
        private void OnLive(object sender, IExecutionEventArgs e)
        {
            // If there is no window handling the device, either create it or
            // reuse the selected window.
            // If the window is still not available, ignore command.
            Windows.IWindow window = GetWindow(m_currentDevice);
            if(window == null)
            {
                // A new window is requested from RequestNewWindow subscribers. The subscriber sets
                // args.Window, which then becomes the current window through the property.
                if(m_currentWindow == null || (m_currentWindow.Data.Count > 0 && m_currentWindow.Data.Contains(m_currentDevice) == false))
                {
                    if (m_requestNewWindow != null)
                    {
                        RequestNewWindowEventArgs args = new RequestNewWindowEventArgs(m_currentDevice);
                        m_requestNewWindow.Invoke(new object[] { this, args });
                        CurrentWindow = args.Window;
                    }
                }

                // If no subscriber supplied a window, Live does nothing and grabbing is not
                // started.
                if (m_currentWindow == null) return;

                // Attaching records the window on the device and hooks the frame and collection
                // events before grabbing begins.
                Attach(m_currentDevice, m_currentWindow);
            }

            // Grabbing is started whether the device was attached just now or already had a
            // window.
            m_currentDevice.Facets.Find<IVideoCamera>().Grabbing = true;
        }

        /// <summary>
        /// <para>
        /// Executes pause command.
        /// </para>
        /// </summary>
        private void OnPause(object sender, IExecutionEventArgs e)
        {
            // Pause acts on the window of the applicable device, so with auto-select on it freezes
            // the camera shown in the current window.
            GetAttachedVideo(GetWindow(GetApplicableDevice(m_currentWindow))).Grabbing = false;
            m_eventArgs = null;
        }       

        /// <summary>
        /// <para>
        /// Executes stop command.
        /// </para>
        /// </summary>
        private void OnStop(object sender, IExecutionEventArgs e)
        {
            IDevice device = GetApplicableDevice(m_currentWindow);
            Windows.IWindow window = GetWindow(device);
            // Removing the device from the window's data raises ItemRemoved. That calls
            // Detach(device, false), which stops grabbing and unhooks events.
            window.Data.Remove(device);
        }

        /// <summary>
        /// <para>
        /// Executes snap command.
        /// </para>
        /// </summary>
        private void OnSnap(object sender, IExecutionEventArgs e)
        {
            Images.IImage image = null;
            IVideoCamera videoCamera = GetApplicableVideo(m_currentWindow);

            // The last live frame is reused only if its format and size still match the camera
            // mode. Otherwise a fresh image is snapped, for example after a mode change.
            if (m_eventArgs != null)
            {
                IMode mode = videoCamera.Mode;
                if (m_eventArgs.Image.Format.Equals(mode.Format) && m_eventArgs.Image.Size.Equals(mode.Size))
                {
                    image = m_eventArgs.Image;
                }
            }

            if (image == null) image = videoCamera.Snap();
            // The image is cloned, so the correction and property stamps below do not alter the
            // live frame or the image held by the window.
            image = (Images.IImage)((global::System.ICloneable) image).Clone();
            // With live correction on, live frames were already corrected in OnImageAvailable.
            // This applies correction only when live correction is off.
            if(LiveShadingCorrection == false)
            {
                Enhancement.Functions.ShadingCorrection(image, FlatField, DarkCurrent, image);
            }

            // The source device name is stamped twice, once as a native property and once as an
            // internal one.
            ExtendedPropertiesHelper.SetValue(image, new LIString("Property.Image.SourceDevice"), m_currentDevice.Name, ExtendedPropertyFeaturesEnum.epfVisible | ExtendedPropertyFeaturesEnum.epfCopiable | ExtendedPropertyFeaturesEnum.epfPersistent);
            ExtendedPropertiesHelper.SetValue(image, new LIString("Property.Internal.Image.SourceDevice"), m_currentDevice.Name, ExtendedPropertyFeaturesEnum.epfCopiable | ExtendedPropertyFeaturesEnum.epfPersistent);
            // The control values are marked not to be serialised or copied, so they stay with this
            // image instance only.
            ExtendedPropertiesHelper.SetValue(image, new LIString("Property.Image.VideoCamera.ControlValues"), DeviceControlsXmlString(videoCamera) , ExtendedPropertyFeaturesEnum.epfVisible);

            // BeforeImageAvailable subscribers run before ImageAvailable subscribers, and each
            // event gets its own args object around the same image.
            if (m_beforeImageAvailable != null) m_beforeImageAvailable.Invoke(this, new ImageAvailableEventArgs(image));
            if (m_imageAvailable != null) m_imageAvailable.Invoke(this, new ImageAvailableEventArgs(image));
            
            // The cache is cleared so the next snap waits for a new live frame or snaps again.
            m_eventArgs = null;
            UpdateCommands();
        }

        /// <summary>
        /// <para>
        /// Executes flat field command.
        /// </para>
        /// </summary>
        private void OnFlatField(object sender, IExecutionEventArgs e)
        {           
            IImage image = GetImage(m_currentWindow);
            // This acts as a toggle. A window image that differs from the current flat field
            // becomes the new flat field; otherwise an existing flat field is cleared.
            if (image != null && image != FlatField)
            {
                FlatField = image;
            }
            else if (FlatField != null)
            {
                FlatField = null;
            }
        }

        /// <summary>
        /// <para>
        /// Executes dark current command.
        /// </para>
        /// </summary>
        private void OnDarkCurrent(object sender, IExecutionEventArgs e)
        {
            IImage image = GetImage(m_currentWindow);
            // This uses the same toggle rule as OnFlatField, applied to the dark current image.
            if (image != null && image != DarkCurrent)
            {
                DarkCurrent = image;
            }
            else if(DarkCurrent != null)
            {
                DarkCurrent = null;
            }
        }

        /// <summary>
        /// <para>
        /// Executes live shading correction command.
        /// </para>
        /// </summary>
        private void OnLiveShadingCorrection(object sender, IExecutionEventArgs e)
        {
            // The getter returns false with no device, and the setter ignores the call with no
            // device. So without a device this toggle has no effect.
            LiveShadingCorrection = !LiveShadingCorrection;
        }

        /// <summary>
        /// <para>
        /// <see cref="Jaltevio.System.Collections.ICollectionEventHandler"/>
        /// </para>
        /// </summary>
        private void OnImageViewDataClearing(object sender, ICollectionEventArgs e)
        {
            // Only Clearing is handled, while the collection still holds the devices to
            // enumerate. Detach is told not to remove them, since the clear does that itself.
            if(e.EventType == CollectionEventTypeEnum.cetClearing)
            {
                foreach(object _object in (sender as global::System.Collections.IEnumerable))
                {
                    if(_object is IDevice)
                    {
                        Detach(_object as IDevice, false);
                    }
                }                
            }
        }

        /// <summary>
        /// <para>
        /// <see cref="Jaltevio.System.Collections.ICollectionEventHandler"/>
        /// </para>
        /// </summary>
        private void OnImageViewDataItemRemoved(object sender, ICollectionEventArgs e)
        {            
            // The item is already gone from the collection, so Detach must not try to remove it
            // again.
            if (e.Item is IDevice)
            {
                Detach(e.Item as IDevice, false);
            }
        }

        /// <summary>
        /// <para>
        /// Handles, or unhandles, the specified video camera events,
        /// if the specified video camera isn't null.
        /// </para>
        /// </summary>
        private void HandleEvents(IVideoCamera video, bool handle)
        {
            // A camera that does not raise property change events, or a null camera, is skipped
            // silently.
            if (video is IPropertyChangeEvents)
            {
                if (handle)
                {
                    ((IPropertyChangeEvents)video).PropertyChanged += OnVideoPropertyChanged;
                }
                else
                {
                    ((IPropertyChangeEvents)video).PropertyChanged -= OnVideoPropertyChanged;
                }
            }
        }
        
        /// <summary>
        /// <para>
        /// Attaches the device and grants it control of the window.
        /// </para>
        /// </summary>
        private void Attach(IDevice device, Windows.IWindow window)
        {  
            // GetWindow reads this property, so it marks the device as attached for Stop, StopAll
            // and UpdateCommands.
            ExtendedPropertiesHelper.Value[device, m_windowPropertyName] = window;
            
            // The check prevents the same device being added to the window twice.
            if (!window.Data.Contains(device))
            {
                window.Data.Add(device);
            }

            device.Facets.Find<IVideoCamera>().ImageAvailable += OnImageAvailable;
            ((ICollectionEvents)window.Data).Clearing += OnImageViewDataClearing;
            ((ICollectionEvents)window.Data).ItemRemoved += OnImageViewDataItemRemoved;
            UpdateCommands();
        }

        /// <summary>
        /// <para>
        /// Detaches the device.
        /// </para>
        /// </summary>
        private void Detach(IDevice device, bool removeFromWindow)
        {
            // The window is read before its property is removed below, because it is still needed
            // to unhook the collection events.
            Windows.IWindow window = GetWindow(device);

            // Grabbing is stopped and the cached frame dropped before the device is unhooked, so
            // no stale frame outlives the attachment.
            device.Facets.Find<IVideoCamera>().Grabbing = false;
            m_eventArgs = null;

            if (removeFromWindow)
            {
                window.Data.Remove(device);
            }

            // Once this property is removed, GetWindow returns null for the device, so Stop is
            // disabled for it.
            ExtendedPropertiesHelper.Remove(device, m_windowPropertyName);
            device.Facets.Find<IVideoCamera>().ImageAvailable -= OnImageAvailable;
            ((ICollectionEvents)window.Data).Clearing -= OnImageViewDataClearing;
            ((ICollectionEvents)window.Data).ItemRemoved -= OnImageViewDataItemRemoved;
            UpdateCommands();
        }

        /// <summary>
        /// <para>
        /// Returns the device attached to the specified window.
        /// </para>
        /// </summary>
        private IDevice GetAttachedDevice(Windows.IWindow window)
        {
            if (window == null) return null;

            // Window data can mix images and devices. The first device found in enumeration order
            // is the one returned.
            foreach (object _object in window.Data)
            {
                if (_object is IDevice) return _object as IDevice;
            }

            return null;
        }

        /// <summary>
        /// <para>
        /// Returns the device that would be used in the 
        /// operation given the window.
        /// </para>
        /// </summary>
        private IDevice GetApplicableDevice(Windows.IWindow window)
        {
            IDevice device = null;

            if (m_deviceAutoSelect)
            {
                device = GetAttachedDevice(window);
            }

            // With auto-select off, or with no device in the window, the current device is used.
            return device == null ? m_currentDevice : device;
        }

        /// <summary>
        /// <para>
        /// Returns the video camera facet of the device attached to the specified window.
        /// Returns null if none is available.
        /// </para>
        /// </summary>
        private IVideoCamera GetAttachedVideo(Windows.IWindow window)
        {
            IDevice device = GetAttachedDevice(window);
            return device != null ? device.Facets.Find<IVideoCamera>() : null;
        }
        
        /// <summary>
        /// <para>
        /// Returns the video camera facet that would be used in the 
        /// operation given the window.
        /// </para>
        /// </summary>
        private IVideoCamera GetApplicableVideo(Windows.IWindow window)
        {
            IDevice device = GetApplicableDevice(window);
            return device != null ? device.Facets.Find<IVideoCamera>() : null;
        }

        /// <summary>
        /// <para>
        /// Returns the window that the specified device is 
        /// attached to. Returns null if not attached to any
        /// window.
        /// </para>
        /// </summary>
        private static Windows.IWindow GetWindow(IDevice device)
        {
            if (device == null) return null;
            return ExtendedPropertiesHelper.Value[device, m_windowPropertyName] as Windows.IWindow;
        }

        /// <summary>
        /// <para>
        /// Returns the image stored in the specified window.
        /// </para>
        /// </summary>
        private static Images.IImage GetImage(Windows.IWindow window)
        {
            if (window == null) return null;

            // Returns the first image in the window's data, or null if there is none.
            foreach (object _object in window.Data)
            {
                if (_object is Images.IImage) return _object as Images.IImage;
            }

            return null;
        }

        /// <summary>
        /// <para>
        /// Returns the device's flat field image. Returns null if unavailable.
        /// </para>
        /// </summary>
        private static Images.IImage GetFlatField(IDevice device)
        {
            return ExtendedPropertiesHelper.Value[device, m_flatFieldPropertyName] as Images.IImage;
        }

        /// <summary>
        /// <para>
        /// Returns the device's dark current image. Returns null if unavailable.
        /// </para>
        /// </summary>
        private static Images.IImage GetDarkCurrent(IDevice device)
        {
            return ExtendedPropertiesHelper.Value[device, m_darkCurrentPropertyName] as Images.IImage;
        }

        /// <summary>
        /// <para>
        /// Returns the device's live shading correction value. Returns false unless enabled.
        /// </para>
        /// </summary>
        private static bool GetLiveShadingCorrection(IDevice device)
        {
            object value = ExtendedPropertiesHelper.Value[device, m_liveShadingCorrectionPropertyName];
            // A missing value means live correction is off.
            return value != null && (bool)value;
        }

        /// <summary>
        /// <para>
        /// Returns the device's band value. Returns -1 if single band is disabled.
        /// </para>
        /// </summary>
        private static int GetBand(IDevice device)
        {
            object value = ExtendedPropertiesHelper.Value[device, m_bandPropertyName];
            // -1 is the "single band off" value tested in OnBeforeImageAvailable.
            return value == null ? -1 : (int)value;
        }

        /// <summary>
        /// <para>
        /// Returns the device a given facet is attached to.
        /// Returns null if not attched to any device.
        /// </para>
        /// </summary>
        private static IDevice GetDevice(IDeviceFacet facet)
        {
            if(facet == null) return null;

            // This is a linear search over all global devices on every frame. The first device
            // whose facets contain the sender wins.
            foreach(IDevice device in Jaltevio.System.Globals.Devices)
            {
                if (device.Facets.Contains(facet)) return device;
            }

            return null;
        }

        /// <summary>
        /// <para>
        /// Updates all image commands by enabling/disabling as
        /// needed, and toggling where necessary based on the
        /// state of the current device and window.
        /// </para>
        /// </summary>
        private void UpdateCommands()
        {
            if (m_currentDevice == null)
            {
                DisableAllCommands();
            }
            else
            {
                IVideoCamera videoCamera = m_currentDevice.Facets.Find<IVideoCamera>();

                if (videoCamera == null)
                {
                    DisableAllCommands();
                }
                else
                {
                    // Live and Pause are mutually exclusive, driven by the camera's current
                    // grabbing state.
                    m_commands.Live.Enabled = !videoCamera.Grabbing;
                    m_commands.Pause.Enabled = videoCamera.Grabbing;
                    // Stop needs a window to remove the device from, so it is enabled only while
                    // the device is attached.
                    m_commands.Stop.Enabled = GetWindow(m_currentDevice) != null;
                    m_commands.Snap.Enabled = videoCamera != null;
                    

                    Images.IImage image = GetImage(m_currentWindow);
                    Images.IImage flatField = FlatField;
                    Images.IImage darkCurrent = DarkCurrent;

                    m_commands.FlatField.Checked = flatField != null;
                    // FlatField stays enabled while one is set, so that it can be cleared. It can
                    // also be set from any window image that is not the dark current.
                    m_commands.FlatField.Enabled = (image != null && image != darkCurrent) || flatField != null;
                    // The same image cannot serve as both flat field and dark current.
                    m_commands.DarkCurrent.Enabled = image != null && image != flatField;
                    m_commands.DarkCurrent.Checked = darkCurrent != null;

                    m_commands.LiveShadingCorrection.Checked = GetLiveShadingCorrection(m_currentDevice);
                    // Live correction needs at least one reference image.
                    m_commands.LiveShadingCorrection.Enabled = flatField != null || darkCurrent != null;
                }
            }
        }

        /// <summary>
        /// <para>
        /// Disables all image commands.
        /// </para>
        /// </summary>
        private void DisableAllCommands()
        {            
            foreach(ICommand command in m_commands)
            {
                command.Enabled = false;
            }
        }

        /// <summary>
        /// <para>
        /// If auto-freeze is enabled, will take note of the 
        /// grabbing state of the current window, and freeze
        /// all its devices.
        /// </para>
        /// </summary>
        private void SaveGrabbingState()
        {
            // With auto-freeze off, switching windows leaves every device's grabbing state
            // unchanged.
            if (!m_autoFreeze) return;

            IVideoCamera videoCamera = GetAttachedVideo(m_currentWindow);
            if (videoCamera != null)
            {
                // The state is stored on the device itself, so RestoreGrabbingState finds it again
                // when that device's window becomes current.
                ExtendedPropertiesHelper.Value[GetAttachedDevice(m_currentWindow), m_grabbingPropertyName] = videoCamera.Grabbing;
                videoCamera.Grabbing = false;
            }
        }

        /// <summary>
        /// <para>
        /// If auto-freeze is enabled, will restore the last-known
        /// grabbing state of the current device (if available).
        /// </para>
        /// </summary>
        private void RestoreGrabbingState()
        {
            if (!m_autoFreeze) return;

            IVideoCamera videoCamera = GetAttachedVideo(m_currentWindow);
            if (videoCamera != null)
            {
                object value = ExtendedPropertiesHelper.Value[GetAttachedDevice(m_currentWindow), m_grabbingPropertyName];
                // A device that was never frozen has no stored state and keeps its current
                // grabbing value.
                if (value != null)
                {
                    videoCamera.Grabbing = (bool)value;
                }
            }
        }

        /// <summary>
        /// <para>
        /// Returns a string containing the XML output of the 
        /// device's control values.
        /// </para>
        /// </summary>
        /// <param name="videoCamera">Provides the device to export.</param>
        /// <returns>A pretty-printed XML string.</returns>
        private string DeviceControlsXmlString(IVideoCamera videoCamera)
        {
            using (StringWriter sw = new StringWriter())
            {
                using (XmlWriter xmlWriter = new XmlTextWriter(sw))
                {
                    ((XmlTextWriter)xmlWriter).Formatting = global::System.Xml.Formatting.Indented;

                    // does not include ranges, since values will usually
                    // exceed the capabilities of the current device.
                    ((Jaltevio.System.Serialization.Xml.ISerializable)videoCamera.Mode.Controls).WriteXml(xmlWriter);
                }

                // The string is read after the XmlWriter is disposed, so all output has been
                // flushed to the StringWriter.
                return sw.ToString();
            }
        }

        #endregion

        #region Command Collection

        /// <summary>
        /// <para>
        /// Provides storage of all source capture commands.
        /// </para>
        /// </summary>
        public class CommandCollection : Jaltevio.Commands.CommandCollection
        {
            /// <summary>
            /// The keyboard shortcuts are L for Live, P for Pause, S for Stop and Ctrl+L for Snap.
            /// FlatField, DarkCurrent and LiveShadingCorrection have toolbar events only.
            /// </summary>
            private Command m_live = new Command(new LIString("Command.Images.Capture.CaptureTool.Live", true), new Windows.InputEvent("Toolbar.Images.Capture.CaptureTool.Live"), new Windows.InputEvent(new Windows.InputState(), true, Windows.KeyEventTypeEnum.ketDown, Keys.L));
            private Command m_pause = new Command(new LIString("Command.Images.Capture.CaptureTool.Pause", true), new Windows.InputEvent("Toolbar.Images.Capture.CaptureTool.Pause"), new Windows.InputEvent(new Windows.InputState(), true, Windows.KeyEventTypeEnum.ketDown, Keys.P));
            private Command m_stop = new Command(new LIString("Command.Images.Capture.CaptureTool.Stop", true), new Windows.InputEvent("Toolbar.Images.Capture.CaptureTool.Stop"), new Windows.InputEvent(new Windows.InputState(), true, Windows.KeyEventTypeEnum.ketDown, Keys.S));
            private Command m_snap = new Command(new LIString("Command.Images.Capture.CaptureTool.Snap", true), new Windows.InputEvent("Toolbar.Images.Capture.CaptureTool.Snap"), new Windows.InputEvent(new Windows.InputState(Keys.Control), true, Windows.KeyEventTypeEnum.ketDown, Keys.L));
            private Command m_flatField = new Command(new LIString("Command.Images.Capture.CaptureTool.FlatField", true), new Windows.InputEvent("Toolbar.Images.Capture.CaptureTool.FlatField"));
            private Command m_darkCurrent = new Command(new LIString("Command.Images.Capture.CaptureTool.DarkCurrent", true), new Windows.InputEvent("Toolbar.Images.Capture.CaptureTool.DarkCurrent"));
            private Command m_liveShadingCorrection = new Command(new LIString("Command.Images.Capture.CaptureTool.LiveShadingCorrection", true), new Windows.InputEvent("Toolbar.Images.Capture.CaptureTool.LiveShadingCorrection"));

            /// <summary>
            /// <para>
            /// <see cref="System.Object.Object"/>
            /// </para>
            /// </summary>
            public CommandCollection()
            {
                // Only live shading correction is a toggle command. Its check mark is set from the
                // device flag in UpdateCommands and SetLiveShadingCorrection.
                m_liveShadingCorrection.Toggle = true;

                // The add order sets the enumeration order that DisableAllCommands walks.
                Add(m_live);
                Add(m_pause);
                Add(m_stop);
                Add(m_snap);
                Add(m_flatField);
                Add(m_darkCurrent);
                Add(m_liveShadingCorrection);
            }

            /// <summary>
            /// <para>
            /// Commands the live capture (sub menu).
            /// </para>
            /// </summary>
            public Command Live
            {
                get 
                {
                    return m_live;
                }
            }

            /// <summary>
            /// <para>
            /// Commands the pause (sub menu).
            /// </para>
            /// </summary>
            public Command Pause
            {
                get
                {
                    return m_pause;
                }
            }

            /// <summary>
            /// <para>
            /// Commands the stop (sub menu).
            /// </para>
            /// </summary>
            public Command Stop
            {
                get
                {
                    return m_stop;
                }
            }

            /// <summary>
            /// <para>
            /// Commands the snap (sub menu).
            /// </para>
            /// </summary>
            public Command Snap
            {
                get
                {
                    return m_snap;
                }
            }
            
            /// <summary>
            /// <para>
            /// Commmands the flat field command.
            /// </para>
            /// </summary>
            public Command FlatField
            {
                get
                {
                    return m_flatField;
                }
            }

            /// <summary>
            /// <para>
            /// Commands the dark current command.
            /// </para>
            /// </summary>
            public Command DarkCurrent
            {
                get
                {
                    return m_darkCurrent;
                }
            }


            /// <summary>
            /// <para>
            /// Commands the live shading correction command.
            /// </para>
            /// </summary>
            public Command LiveShadingCorrection
            {
                get
                {
                    return m_liveShadingCorrection;
                }
            }

            
        }


        #endregion
    }
}
