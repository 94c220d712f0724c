/*
 * Gives NgbLUT its proxy handle, a lazily created NeighborLutProxyHandle. GetProxy returns the
 * handle's stored pointer typed as TableHeader*.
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

	public partial class NgbLUT :
		Jaltevio.Interop.IProxyContainer
	, INgbLUT
	, Jaltevio.System.IPropertyChangeEvents
	, Jaltevio.System.IExtendedPropertiesContainer
	, IDisposable
	{
		private NeighborLutProxyHandle m_proxy;

		/// <summary>
		/// Reads m_proxy without the null check in ProxyHandle. It therefore relies on the
		/// constructor having already gone through ProxyHandle to store the pointer.
		/// </summary>
		internal unsafe TableHeader* GetProxy()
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
					m_proxy = new Jaltevio.Interop.Template.NeighborLutProxyHandle();
				}

				return m_proxy;
			}
		}
	}
}
