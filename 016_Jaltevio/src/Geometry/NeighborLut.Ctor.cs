/*
 * Wraps an existing unmanaged object in NgbLUT by allocating a native proxy block, building it
 * through Module1 and storing its pointer in ProxyHandle.
 */
namespace Jaltevio.Geometry
{
	using global::System;

	using Jaltevio_.Interop;
	using Jaltevio_.System.Template;

	using Jaltevio.Interop;
	using Jaltevio.Interop.Template;

	public partial class NgbLUT
	{
		internal unsafe NgbLUT(NativeHandle38* unmanagedObject)
		{
			TableHeader* p = (TableHeader*)Module1.@new(160ul);
			TableHeader* q = null;

			try
			{
				if (p != null)
				{
					q = Module1.NeighborLut_new0(p, this, unmanagedObject, true, 1);
				}
			}
			catch
			{
				// Frees the raw block only when the native build throws, then rethrows; the size
				// must match the one given to new.
				Module1.delete(p, 160ul);
				throw;
			}

			ProxyHandle.Handle = (IProxy*)q;

			GC.KeepAlive(this);
		}
	}
}
