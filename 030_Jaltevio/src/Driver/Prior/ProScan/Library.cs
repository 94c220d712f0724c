/*
 * Registers a stage controller device in the global device list when a native call through
 * platform invocation returns nonzero, and removes it again on termination. The static constructor
 * builds the device, with one stage facet, before the class is first used; Terminate removes that
 * same shared instance, and Initialize does nothing.
 */
using Jaltevio.System;
using Jaltevio.Microscopy.Prior.ProScan;
using System.Runtime.InteropServices;

namespace Jaltevio.Driver.Prior.ProScan
{
    /// <summary>
    /// The Library class. WARNING: Uses platform invocation.
    /// </summary>
    public class Library : ILibrary
    {
        /// <summary>
        /// Stays null when the native call returned zero; Terminate passes it to Remove either way.
        /// </summary>
        private static Device m_proscanDevice;

        static Library()
        {
            if (_Dummy(65) != 0)
            {
                DeviceFacetCollection facets = new DeviceFacetCollection();
                facets.Add(new Jaltevio.Microscopy.Prior.ProScan.Stage());
                m_proscanDevice = new Device(new LIString("Jaltevio.Driver.ProScan.ProScan Driver"),
                                            new LIString("Jaltevio.Driver.ProScan.ProScan Stage Controller"),
                                            "#1", facets);
                Globals.Devices.Add(m_proscanDevice);
            }
        }

        [DllImport("Jaltevio_.dll", CallingConvention = CallingConvention.Cdecl)]
        private extern static int _Dummy(int i);

        #region ILibrary Members

        /// <summary>
        /// Initializes this library after it is loaded.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Terminates this library before it is unloaded.
        /// </summary>
        public void Terminate()
        {
            Jaltevio.System.Globals.Devices.Remove(m_proscanDevice);
        }

        #endregion /* ILibrary */
    }
}
