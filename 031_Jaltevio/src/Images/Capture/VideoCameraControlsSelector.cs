/*
 * Keeps a dual selector's source list in step with a video camera's current mode. Setting
 * VideoCamera moves the PropertyChanged subscription from the old camera to the new one and
 * rebuilds the list, and a later "Mode" change rebuilds it again. The list holds the names of
 * controls flagged as having a control UI, and the two selections expose the standard and advanced
 * choices made from it.
 */
using System.ComponentModel;
using Jaltevio.System;

namespace Jaltevio.Images.Capture
{
    public class VideoCameraControlsSelector : LIStringCollectionDualSelector
    {
        private IVideoCamera m_videoCamera;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IVideoCamera VideoCamera
        {
            get { return m_videoCamera; }
            set
            {
                // Returning early on the same camera avoids unsubscribing, resubscribing and a
                // needless rebuild.
                if (m_videoCamera == value) return;
                // Detach from the old camera first so its mode changes stop rebuilding this list.
                HandleEvents(m_videoCamera, false);
                m_videoCamera = value;
                HandleEvents(m_videoCamera, true);

                UpdateControlNames();
            }
        }

        public ILIStringCollection StandardControlNames
        {
            get { return TopSelection; }
            set { TopSelection = value; }
        }

        public ILIStringCollection AdvancedControlNames
        {
            get { return BottomSelection; }
            set { BottomSelection = value; }
        }

        /// <summary>
        /// A single instance is handed to the base as Collection in the constructor, then only
        /// cleared and refilled, never replaced.
        /// </summary>
        private ILIStringCollection m_controlNames = new LIStringCollection();

        public VideoCameraControlsSelector()
        {
            TopLabel.Text = Library.LocalizedString("VideoCameraControlsSelectionView.Standard controls");
            BottomLabel.Text = Library.LocalizedString("VideoCameraControlsSelectionView.Advanced controls");
            TopSelector.SortCollection = true;
            BottomSelector.SortCollection = true;
            Collection = m_controlNames;
        }

        private void HandleEvents(IVideoCamera videoCamera, bool handle)
        {
            IPropertyChangeEvents events = videoCamera as IPropertyChangeEvents;
            // Cameras without property-change events are still accepted, but their list is only
            // rebuilt when VideoCamera is set.
            if (events == null) return;

            if (handle)
            {
                events.PropertyChanged += OnVideoCameraPropertyChanged;
            }
            else
            {
                events.PropertyChanged -= OnVideoCameraPropertyChanged;
            }
        }

        private void OnVideoCameraPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Mode")
            {
                UpdateControlNames();
            }
        }

        private void UpdateControlNames()
        {
            // Clearing before the null check means a null camera leaves an empty list.
            m_controlNames.Clear();
            if (m_videoCamera == null) return;
            IDeviceControlDictionary cameraControls = m_videoCamera.Mode.Controls;
            foreach (IDeviceControl deviceControl in cameraControls.Values)
            {
                // Bit test: a control present in the mode but lacking HasControlUI is left out.
                if ((deviceControl.ExtendedPropertyFeatures & ExtendedPropertyFeatures.HasControlUI) != 0)
                {
                    m_controlNames.Add(deviceControl.Name);
                }
            }
        }
    }
}
