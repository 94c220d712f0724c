/*
 * Event arguments owning a GeneratorProxyHandle2 that ProxyHandle creates on first read and then
 * returns unchanged. GetProxy reads the field directly, not through ProxyHandle, so it relies on
 * the handle already existing. Dispose(true) nulls the handle's pointer through ProxyHandle, which
 * on a never-used instance first creates a handle just to clear it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
namespace Jaltevio.Math.Classification;
public partial class MOCAGeneratorEventArgs : EventArgs, IMOCAGeneratorEventArgs, IProxyContainer, IDisposable
{
	private GeneratorProxyHandle2 m_proxy;

	internal unsafe GeneratorNativeProxy* GetProxy()
	{
		GeneratorNativeProxy* result = m_proxy.Proxy();
		GC.KeepAlive(this);
		return result;
	}

	[Browsable(false)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[ReadOnly(true)]
	public virtual SafeProxyHandle ProxyHandle
	{
		get
		{
			if (m_proxy == null)
			{
				m_proxy = new GeneratorProxyHandle2();
			}
			return m_proxy;
		}
	}

	private unsafe void ReleaseProxy()
	{
		ProxyHandle.Handle = null;
		GC.KeepAlive(this);
	}

	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			ReleaseProxy();
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
