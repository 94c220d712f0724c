/*
 * Holds an ErrorRateProxy handle made on the first ProxyHandle read and reused afterwards.
 * Dispose(true) clears the handle's pointer via ProxyHandle, so disposing a fresh instance first
 * creates a handle. Read and Write have no body, leaving reader and writer untouched, null
 * included.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Serialization.Binary;

namespace Jaltevio.Math.DeviationEvaluationFunctions;

public class ErrorRate : IErrorRate, IProxyContainer, ISerializable, IDisposable
{
	internal ErrorRateProxy m_proxy;

	/// <summary>
	/// Bypasses ProxyHandle and reads m_proxy, so the handle must already exist; GC.KeepAlive keeps
	/// this object alive until the pointer is read.
	/// </summary>
	internal unsafe ErrorRateNativeProxy* GetProxy()
	{
		ErrorRateNativeProxy* result = m_proxy.Proxy();
		GC.KeepAlive(this);
		return result;
	}

	[ReadOnly(true)]
	[Browsable(false)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public virtual SafeProxyHandle ProxyHandle
	{
		get
		{
			if (m_proxy == null)
			{
				m_proxy = new ErrorRateProxy();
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
