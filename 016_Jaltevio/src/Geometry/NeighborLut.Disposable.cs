/*
 * Disposes NgbLUT by clearing the proxy pointer held in ProxyHandle; the finalizer path (disposing
 * false) leaves it untouched.
 */
namespace Jaltevio.Geometry
{
	using global::System;
	using global::System.Runtime.InteropServices;

	using Jaltevio.Interop;
	using Jaltevio.Interop.Template;

	public partial class NgbLUT
	{
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
