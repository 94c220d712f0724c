/*
 * Wraps a BalancedMeanSquareErrorProxy created lazily by ProxyHandle, which returns the same
 * handle on every later read. Disposing sets that handle's pointer to null, going through
 * ProxyHandle, so an unused instance gets a handle just to clear it. Serialization is empty: Read
 * and Write ignore their arguments, so even null is accepted.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Serialization.Binary;

namespace Jaltevio.Math.DeviationEvaluationFunctions;

public class BalancedMeanSquareError : IBalancedMeanSquareError, IProxyContainer, ISerializable, IDisposable
{
	internal BalancedMeanSquareErrorProxy m_proxy;

	/// <summary>
	/// Uses the field rather than ProxyHandle, so it depends on the handle having been created; the
	/// cast happens in Proxy().
	/// </summary>
	internal unsafe BalancedMeanSquareErrorNativeProxy* GetProxy()
	{
		BalancedMeanSquareErrorNativeProxy* result = m_proxy.Proxy();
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
				m_proxy = new BalancedMeanSquareErrorProxy();
			}
			return m_proxy;
		}
	}

	private unsafe void ReleaseProxy()
	{
		ProxyHandle.Handle = null;
		GC.KeepAlive(this);
	}

	protected virtual unsafe void Dispose(bool disposing)
	{
		if (disposing)
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}
	}


	/// <summary>
	/// The measure has no parameters, so nothing is read or written.
	/// </summary>
	public virtual void Read(IReader reader)
	{
	}

	public virtual void Write(IWriter writer)
	{
	}
	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
