/*
 * Owns a DeviationsEvaluatorProxy whose Handle is read as a NativeBufferG pointer. ProxyHandle
 * creates the handle on first read. Unlike the measure classes, disposal calls Dispose on the
 * handle object itself instead of nulling its pointer. GetProxy and disposal use m_proxy directly,
 * so they see only a handle that already exists.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;

namespace Jaltevio.NeuralNetworks;

public partial class DeviationsEvaluator : IDeviationsEvaluator, IProxyContainer, IDisposable
{
	private DeviationsEvaluatorProxy m_proxy;

	internal unsafe NativeBufferG* GetProxy()
	{
		NativeBufferG* result = m_proxy.Proxy();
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
				m_proxy = new DeviationsEvaluatorProxy();
			}
			return m_proxy;
		}
	}

	private void ReleaseProxy()
	{
		((IDisposable)m_proxy).Dispose();
		GC.KeepAlive(this);
	}

	protected virtual void Dispose(bool disposing)
	{
		// m_proxy is used directly here, not through ProxyHandle; if it was never created there is
		// nothing to release.
		if (disposing)
		{
			((IDisposable)m_proxy)?.Dispose();
			GC.KeepAlive(this);
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
