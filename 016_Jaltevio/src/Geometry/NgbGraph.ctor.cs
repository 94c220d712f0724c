/*
 * Constructs NgbGraph around an existing unmanaged object by allocating a native proxy block,
 * building it through Module1 and storing its pointer in ProxyHandle.
 */
namespace Jaltevio.Geometry
{
	using global::System;

	using Jaltevio_.Interop;
	using Jaltevio_.System.Template;

	using Jaltevio.Interop;
	using Jaltevio.Interop.Template;

	public partial class NgbGraph
	{
		static NgbGraph()
		{
			// Runs once, before the first use of NgbGraph, so the library is initialized before
			// any native call.
			Jaltevio.Library.Initialize();
		}

		internal unsafe NgbGraph(NativeHandle212* unmanagedObject)
		{
			NativeTemplateRecord16* p = (NativeTemplateRecord16*)Module1.@new(160ul);
			NativeTemplateRecord16* q = null;

			try
			{
				if (p != null)
				{
					q = Module1.NgbGraph_new0(p, this, unmanagedObject, 1);
				}
			}
			catch
			{
				// Frees the block only if the native build throws, with the same size passed to
				// new.
				Module1.delete(p, 160ul);
				throw;
			}

			ProxyHandle.Handle = (IProxy*)q;

			GC.KeepAlive(this);
		}
	}
}
