/*
 * Builds hidden per-facet devices for two emulated microscopes and registers them globally for the
 * lifetime of the library. Initialize wraps each facet of each microscope in its own single-facet
 * device, marks it hidden, adds it to Globals.Devices and also keeps it in a local list. Terminate
 * walks that list to take the same devices back out, so Initialize must run before Terminate for
 * anything to be removed. Initialize also sets the image cache limit.
 */
using System.Collections.Generic;

using Jaltevio.System;
using Jaltevio.Microscopy.Emulation;

namespace Jaltevio.Driver.EmulatedMicroscope
{
    public class Library : ILibrary
    {
        /// <summary>
        /// Holds exactly the devices this library added to Globals.Devices, so Terminate removes
        /// only those.
        /// </summary>
        List<Device> m_devices = new List<Device>();
        Device[] m_microscopes;

        public void Initialize()
        {
            m_microscopes = new Device[]
            {
             new EmulatedOpticalMicroscope(),
             new EmulatedSEM()
            };

            //composite device
            foreach (Device microscope in m_microscopes)
            {
                foreach (IDeviceFacet facet in microscope.Facets)
                {
                    // Each facet gets a fresh collection, so every wrapper device exposes a single
                    // facet of its microscope.
                    DeviceFacetCollection facets = new DeviceFacetCollection();
                    facets.Add(facet);

                    // The display name is the microscope name, a space and the facet label; an
                    // unrecognised facet gives an empty label, leaving a trailing space.
                    Device device = new Device(
                        new LIString("Jaltevio.Driver.EmulatedMicroscope"), //type
                        new LIString(microscope.Name.Value + " " + this.FacetName(facet), true),
                        "", //address
                        facets
                    );

                    //hide this device
                    ExtendedPropertiesHelper.Value[device, new LIString("Property.Device.Hidden")] = true;

                    //add this device and store for later device removal
                    Globals.Devices.Add(device);
                    m_devices.Add(device);
                }
            }

            //extend image cache size to 500MB
            Images.Globals.ImageCache.MaximumSize = 500 * 1000 * 1000; // 500MB
        }

        public void Terminate()
        {
            //remove global device added in Initialize()
            foreach (Device device in m_devices)
            {
                Globals.Devices.Remove(device);
            }
        }

        /// <summary>
        /// The first matching type wins, so the order of the checks decides the label for a facet
        /// that implements more than one of these interfaces.
        /// </summary>
        string FacetName(IDeviceFacet facet)
        {
            if (facet is Microscopy.IStage) return "Stage";
            if (facet is Microscopy.ISEM) return "SEM";
            if (facet is Microscopy.IMicroscope) return "Microscope";
            if (facet is Images.Capture.IVideoCamera) return "Camera";
            return "";
        }
    }
}
