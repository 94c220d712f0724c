/*
 * Wraps a native measurement object. The constructor builds a 96-byte native block through
 * Module1.azwc, tied to this wrapper and the given NativeCloseHandle pointer, and stores the
 * result in a MeasurementProxyHandle. GetProxy reads that pointer back for native calls, ToString
 * returns Name.LocalizedString, and Dispose clears the handle.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Template;

namespace Jaltevio.Measurements
{
	/// <summary>
	/// Represents a measurement object.
	/// </summary>
	public partial class Measurement : Jaltevio.Interop.IProxyContainer, Jaltevio.System.IExtendedPropertiesContainer, IMeasurement, IDisposable
	{
		/// <summary>
		/// Created lazily by ProxyHandle, which the constructor calls, so it is non-null once
		/// construction finishes.
		/// </summary>
		private MeasurementProxyHandle m_proxy;

		internal unsafe NativeBlock20* GetProxy()
		{
			NativeBlock20* result = m_proxy.Proxy();
			GC.KeepAlive(this);
			return result;
		}

		[Browsable(false)]
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new MeasurementProxyHandle();
				}
				return m_proxy;
			}
		}

		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		public override string ToString()
		{
			string result = Name.LocalizedString;
			GC.KeepAlive(this);
			return result;
		}

		internal unsafe Measurement(NativeCloseHandle* unmanagedObject)
		{
			// The block goes back to Module1.delete with its 96-byte size only when Module1.azwc
			// throws. A null block skips construction and leaves the handle null.
			NativeBlock20* memory = (NativeBlock20*)Module1.@new(96uL);
			NativeBlock20* handle = default(NativeBlock20*);
			bool constructed = false;
			try
			{
				if (memory != null)
				{
					handle = Module1.azwc(memory, this, unmanagedObject, true, 1);
					constructed = true;
				}
				else
				{
					handle = null;
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(memory, 96uL);
				}
			}
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)handle;
			GC.KeepAlive(this);
		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}

		/// <inheritdoc />
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
