/*
 * Shows a label and a drop-down of devices, and keeps a current device in step with the drop-down
 * selection. Assigning Devices (the constructor does so with Globals.Devices) passes the value,
 * the property name and the name of SetDevices to PropertyChangeEventsHelper.Assign; SetDevices
 * moves the collection-event subscriptions to the new collection and rebuilds the filtered list.
 * That list keeps only devices that have a video camera facet and are not marked hidden, and for
 * devices sharing one camera object it keeps the last one met. A selection made in the combo flows
 * back into CurrentDevice, and the CurrentDevice setter pushes its value into the combo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static Jaltevio.Library;
using Jaltevio.System.Collections;
using System.ComponentModel;

namespace Jaltevio.System
{
    /// <summary>
    /// The device selection view
    /// </summary>
    public partial class DeviceSelectionView : UserControl, IPropertyChangeEvents
    {
        #region Data members
    

        /// <summary>
        /// The delegate multicast of property changing
        /// </summary>
        private WeakMulticastDelegate m_propertyChanging;

        /// <summary>
        /// The delegate multicast of property changed
        /// </summary>
        private WeakMulticastDelegate m_propertyChanged;

        /// <summary>
        /// The devices
        /// </summary>
        private DeviceCollection m_devices;

        /// <summary>
        /// The cached filtered devices
        /// </summary>
        private DeviceCollection m_filteredDevices;

        /// <summary>
        /// The current device
        /// </summary>
        private IDevice m_currentDevice;
        
        #endregion

        #region Public interface


        /// <summary>
        /// Executed before the value of a property changes.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging    {
            add
            {
                // The weak multicast is created on the first subscription only, so until then the
                // field is null and null is what gets passed to Assign.
                if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                // Removing a handler before any was added does nothing.
                if (m_propertyChanging == null) return;
                m_propertyChanging.Remove(value);
            }
        }

        /// <summary>
        /// Executed after the value of a property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged    {
            add
            {
                if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged == null) return;
                m_propertyChanged.Remove(value);
            }
        }

        /// <summary>
        /// Gets and sets the devices
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDeviceCollection Devices
        {
            get { return m_devices; }
            set
            {
                // The two strings match this property and the private method that stores its
                // value, so renaming either member means changing these strings too.
                PropertyChangeEventsHelper.Assign(
                    this,
                    "Devices", "SetDevices",
                    value, m_propertyChanging, m_propertyChanged
                    );
            }
        }

        /// <summary>
        /// Gets and sets the current device
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDevice CurrentDevice    {
            get { return m_currentDevice; }
            set
            {
                PropertyChangeEventsHelper.Assign(
                    this,
                    "CurrentDevice", "SetCurrentDevice",
                    value, m_propertyChanging, m_propertyChanged
                    );
            }
        }
        #endregion 

        #region Construction / Destruction
        

        /// <summary>
        /// Constructs the device selection view
        /// </summary>
        public DeviceSelectionView()
        {
            InitializeComponent();

            m_labelDevice.Text = Jaltevio.Library.LocalizedString("Device");
            // Label is AutoSize, so its width follows the localized text; if its right edge plus a
            // 10-pixel gap passes the combo's left, the combo is shifted right and narrowed by the
            // overlap. Example: Left 0 and Width 90 give 100 > 84, so the width drops by 16 (243
            // to 227) and Left becomes 100.
            if (m_labelDevice.Left + m_labelDevice.Width + 10 > m_comboDevice.Left)
            {
                // Width is reduced before Left moves and both use the old Left, so the combo's
                // right edge stays where it was.
                m_comboDevice.Width -= m_labelDevice.Left + m_labelDevice.Width + 10 - m_comboDevice.Left;
                m_comboDevice.Left = m_labelDevice.Left + m_labelDevice.Width + 10;
            }

            // Goes through the public setter so change events fire and the combo is filled.
            Devices = Globals.Devices;
        }

        /// <summary>
        /// Sets the devices
        /// </summary>
        private void SetDevices(IDeviceCollection value)
        {
            // The old collection is unsubscribed before being replaced, so its changes no longer
            // rebuild this view's list.
            HandleEvents(m_devices, false);
            // An IDeviceCollection that is not a DeviceCollection becomes null here, leaving an
            // empty list and a null Devices getter.
            m_devices = value as DeviceCollection;
            HandleEvents(m_devices, true);
            UpdateFilteredDevices();
        }

        /// <summary>
        /// Sets the current device
        /// </summary>
        private void SetCurrentDevice(IDevice value)
        {
            m_currentDevice = value;
            // Keeps the combo showing the same device as the property.
            m_comboDevice.SelectedValue = m_currentDevice;
        }
        #endregion

        #region Event handling

        /// <summary>
        /// They device combo box selected value changed
        /// </summary>
        private void OnComboDeviceSelectedValueChanged(object sender, EventArgs e)
        {
            // No selection, or a value that is not an IDevice, sets CurrentDevice to null.
            CurrentDevice = m_comboDevice.SelectedValue as IDevice;
        }

        /// <summary>
        /// Handles the object events
        /// </summary>
        private void HandleEvents(DeviceCollection devices, bool handle)
        {
            // A null collection is ignored, so subscribing and unsubscribing are both harmless
            // when no devices are assigned.
            if (devices == null) return;

            if (handle)
            {
                // All four collection events share one handler, so any change rebuilds the whole
                // filtered list.
                devices.Cleared += new CollectionEventHandler(OnDevicesChanged);
                devices.ItemAdded += new CollectionEventHandler(OnDevicesChanged);
                devices.ItemChanged += new CollectionEventHandler(OnDevicesChanged);
                devices.ItemRemoved += new CollectionEventHandler(OnDevicesChanged);
            }
            else
            {
                // Removing with new delegate instances works because delegates compare equal by
                // target and method.
                devices.Cleared -= new CollectionEventHandler(OnDevicesChanged);
                devices.ItemAdded -= new CollectionEventHandler(OnDevicesChanged);
                devices.ItemChanged -= new CollectionEventHandler(OnDevicesChanged);
                devices.ItemRemoved -= new CollectionEventHandler(OnDevicesChanged);
            }
        }

        /// <summary>
        /// Executed when the devices have changed
        /// </summary>
        private void OnDevicesChanged(object sender, ICollectionEventArgs e)
        {
            UpdateFilteredDevices();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Key of the extended property read by IsHidden, shared by every instance.
        /// </summary>
        private static LIString m_hiddenPropertyName = new LIString("Property.Device.Hidden");
        #endregion

        #region private methods
        
        /// <summary>
        /// Updates the filtered devices
        /// </summary>
        private void UpdateFilteredDevices()
        {
            // Saved first so the selection can be restored even if replacing the combo's items
            // changes it.
            IDevice currentDevice = m_currentDevice;
            m_filteredDevices = new DeviceCollection();
            if (m_devices != null) {
                // Each entry is a pair of camera and the device currently kept for it; cameras are
                // compared by reference.
                List<object[]> seen = new List<object[]>();
                // Each element is cast to Device.
                foreach (Device device in m_devices)
                {
                    Images.Capture.IVideoCamera videoCamera = device.Facets.Find<Images.Capture.IVideoCamera>();
                    if (videoCamera == null) continue;
                    if (IsHidden(device)) continue;

                    object[] pair = null;
                    foreach(object[] p in seen)if (p[0] == (object)videoCamera) {
                            pair = p;
                            break;
                        }
                    // A device whose camera was not seen yet is added. A later device with the
                    // same camera replaces the earlier one and moves to the end: A (camera X), B
                    // (camera Y), C (camera X) gives A, then A B, then B C.
                    if (pair == null) {
                        seen.Add(new object[]{videoCamera, device });
                        m_filteredDevices.Add(device);
                    }
                    else {
                        m_filteredDevices.Remove(pair[1] as IDevice);
                        m_filteredDevices.Add(device);
                        pair[1] = device;
                    }
                }
            }
            // The combo gets a new collection on every rebuild.
            m_comboDevice.Enumerable = m_filteredDevices;
            // If the previous device was filtered out, the selection is not restored and
            // m_currentDevice is left unchanged here.
            if (currentDevice != null && m_filteredDevices.Contains(currentDevice))
            {
                m_comboDevice.SelectedValue = currentDevice;
            }
        }

        /// <summary>
        /// Determines whether or nor the device is hidden
        /// </summary>
        private bool IsHidden(IDevice device)
        {
            // Only a stored boolean true hides a device; a missing or non-boolean value counts as
            // visible.
            object value = ExtendedPropertiesHelper.Value[device, m_hiddenPropertyName];
            return (value is bool && (bool)value);
        }


        #endregion private methods

        #region IDisposable methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Detaches from the device collection in both the disposing and the finalizing paths,
            // so the collection stops calling back into a disposed view.
            HandleEvents(m_devices, false);

            if (disposing && this.components != null) 
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion



    }
}
