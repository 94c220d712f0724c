/*
 * Base for wrappers holding one ProxyContainerHandle, made on the first ProxyHandle read and
 * reused afterwards. Dispose(true) sets that handle's pointer to null through ProxyHandle, so it
 * creates a handle even if none existed. Because m_proxy is internal, code in this assembly may
 * also read it directly.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;

namespace Jaltevio.Math.Classification;

public class ProxyContainerBase2 : IProxyContainer, IDisposable
{
	internal ProxyContainerHandle m_proxy;

	[ReadOnly(true)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[Browsable(false)]
	public virtual SafeProxyHandle ProxyHandle
	{
		get
		{
			if (m_proxy == null)
			{
				m_proxy = new ProxyContainerHandle();
			}
			return m_proxy;
		}
	}

	private unsafe void ReleaseProxy()
	{
		ProxyHandle.Handle = null;
		GC.KeepAlive(this);
	}

	public ProxyContainerBase2()
	{
	}

	protected virtual unsafe void Dispose(bool disposing)
	{
		if (disposing)
		{
			ProxyHandle.Handle = null;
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
