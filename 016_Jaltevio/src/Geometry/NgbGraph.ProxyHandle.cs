/*
 * Gives NgbGraph its proxy handle, a NeighborGraphProxyHandle. GetProxy returns its stored pointer
 * typed as NativeTemplateRecord16* for the Module1 calls.
 */
namespace Jaltevio.Geometry
{
	using global::System;
	using global::System.ComponentModel;
	using global::System.Diagnostics;

	using Jaltevio_.Interop;
	using Jaltevio_.System.Template;

	using Jaltevio.Interop;
	using Jaltevio.Interop.Template;

	public partial class NgbGraph :
		INgbGraph
	, Jaltevio.System.Collections.ICollectionEvents
	, IProxyContainer
	, IDisposable
	{
		/// <summary>
		/// The field initializer runs before any constructor body, so the handle exists when the
		/// constructor stores the native pointer and when GetProxy reads it directly.
		/// </summary>
		private NeighborGraphProxyHandle m_proxy = new NeighborGraphProxyHandle();

		internal unsafe NativeTemplateRecord16* GetProxy()
		{
			var ptr = m_proxy.Proxy();
			GC.KeepAlive(this);
			return ptr;
		}

		[
			DebuggerBrowsable(DebuggerBrowsableState.Never),
			Browsable(false),
			ReadOnly(true)
		]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				if (null == m_proxy)
				{
					m_proxy = new Jaltevio.Interop.Template.NeighborGraphProxyHandle();
				}

				return m_proxy;
			}
		}
	}
}
