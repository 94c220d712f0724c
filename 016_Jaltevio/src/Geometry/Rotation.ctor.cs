/*
 * Wraps an existing unmanaged object in Rotation by allocating a native proxy block, building it
 * through Module1 and storing its pointer in ProxyHandle.
 */
namespace Jaltevio.Geometry
{
	using global::System;

	using Jaltevio_.Interop;
	using Jaltevio_.System.Template;

	using Jaltevio.Interop;
	using Jaltevio.Interop.Template;

	public partial class Rotation
	{
		internal unsafe Rotation(NativeHandle54* unmanagedObject)
		{
			NativeBlock45* p = (NativeBlock45*)Module1.@new(96ul);
			NativeBlock45* q = null;

			try
			{
				if (p != null)
				{
					q = Module1.Rotation_new0(p, this, unmanagedObject, true, 1);
				}
			}
			catch
			{
				// Frees the raw block only if the native build throws, then rethrows; the size
				// matches the one given to new.
				Module1.delete(p, 96ul);
				throw;
			}

			ProxyHandle.Handle = (IProxy*)q;

			GC.KeepAlive(this);
		}
	}
}
