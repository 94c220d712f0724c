/*
 * Keeps a MeanSquareErrorProxy that ProxyHandle creates on first access and hands back on every
 * later access. Dispose(true) sets the handle's pointer to null, reaching it through ProxyHandle,
 * so an instance that was never used still gets a handle at disposal. Read and Write are empty and
 * never touch their arguments.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Serialization.Binary;

namespace Jaltevio.Math.DeviationEvaluationFunctions;

public class MeanSquareError : IMeanSquareError, IProxyContainer, ISerializable, IDisposable
{
	internal MeanSquareErrorProxy m_proxy;

	/// <summary>
	/// Reads m_proxy, not ProxyHandle, so call it only once the handle exists; the typed cast is
	/// done by Proxy().
	/// </summary>
	internal unsafe MeanSquareErrorNativeProxy* GetProxy()
	{
		MeanSquareErrorNativeProxy* result = m_proxy.Proxy();
		GC.KeepAlive(this);
		return result;
	}

	[ReadOnly(true)]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[Browsable(false)]
	public virtual SafeProxyHandle ProxyHandle
	{
		get
		{
			if (m_proxy == null)
			{
				m_proxy = new MeanSquareErrorProxy();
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
