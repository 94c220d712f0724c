/*
 * Registers one device holding a single stage facet in the global device list when a native call
 * returns nonzero, and removes that device again on termination.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microscopy = Jaltevio.Microscopy;
using Systems = Jaltevio.Microscopy.Marzhauser.Tango;

namespace Jaltevio.Driver.Tango.Driver.Tango {
	public class Library : System.ILibrary {

		private System.Device m_tangoDevice;

		[DllImport("Jaltevio_.dll", EntryPoint = "_Dummy", CallingConvention = CallingConvention.Cdecl)]
		private static extern int _Dummy(int i);

		public void Initialize() {
			// Registration happens only on a nonzero return; otherwise m_tangoDevice stays unset.
			if (_Dummy(0x40) != 0) {
				System.IDeviceFacetCollection deviceFacets = new System.DeviceFacetCollection();

				deviceFacets.Add(
					new Systems.Stage()
				);

				m_tangoDevice = new System.Device(
					new System.LIString("Jaltevio.Driver.Tango.Tango Driver"),
					new System.LIString("Jaltevio.Driver.Tango.Tango Stage Controller"),
					"#1",
					deviceFacets
				);

				((ICollection<System.IDevice>)System.Globals.Devices).Add(m_tangoDevice);
			}
		}

		/// <summary>
		/// Removes the instance stored by Initialize, so Initialize must run first.
		/// </summary>
		public void Terminate() {
			((ICollection<System.IDevice>)System.Globals.Devices).Remove(m_tangoDevice);
		}
	}
}
