/*
 * Wraps a native color-format object behind a proxy handle and exposes two property-change events,
 * whose handlers live in weak multicast lists created on first use. The internal constructor
 * allocates 160 bytes and passes them to Module1.bhqo together with this wrapper and the native
 * handle, then stores the result in ProxyHandle. The first subscriber to an event and the removal
 * of its last subscriber each make one Module1 call with the proxy pointer. raise_PropertyChanging
 * and raise_PropertyChanged pass the sender and args to the handlers, and Dispose clears the proxy
 * handle.
 */
using global::Jaltevio.Interop;
using global::Jaltevio.Interop.Template;
using global::Jaltevio.System;
using global::Jaltevio_.System.Template;
using global::System;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;

namespace Jaltevio.Images.Color;

public partial class UniformColorFormat : IProxyContainer, IColorFormat, IPropertyChangeEvents, ICloneable, IDisposable
{
	private ColorFormatProxyHandle m_proxy;

	private WeakMulticastDelegate? m_PropertyChanging;

	private WeakMulticastDelegate? m_PropertyChanged;

	private WeakMulticastDelegate GetPropertyChanging()
	{
		if (m_PropertyChanging == null)
		{
			m_PropertyChanging = new WeakMulticastDelegate();
		}
		return m_PropertyChanging;
	}

	public virtual event global::Jaltevio.System.PropertyChangingEventHandler? PropertyChanging
	{
		add
		{
			// Only the change from no handlers to some calls Module1.bhqn, so later subscribers
			// make no further native call.
			bool hadHandlers = (bool)GetPropertyChanging();
			GetPropertyChanging().Add(value);
			if (!hadHandlers)
			{
				unsafe
				{
					RecordState* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhqn(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
		remove
		{
			bool hadHandlers = (bool)GetPropertyChanging();
			GetPropertyChanging().Remove(value);
			// Module1.bhqm runs only when this removal empties a list that had handlers.
			if (hadHandlers && !(bool)GetPropertyChanging())
			{
				unsafe
				{
					RecordState* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhqm(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
	}

	[SpecialName]
	public virtual void raise_PropertyChanging(object? sender, IPropertyChangingEventArgs e)
	{
		// Sender and args are passed as a two-element object array, in that order; raising with no
		// subscribers creates an empty list first.
		object[] array = new object[2] { sender!, e };
		GetPropertyChanging().Invoke(array);
		GC.KeepAlive(this);
	}

	private WeakMulticastDelegate GetPropertyChanged()
	{
		if (m_PropertyChanged == null)
		{
			m_PropertyChanged = new WeakMulticastDelegate();
		}
		return m_PropertyChanged;
	}

	public virtual event global::Jaltevio.System.PropertyChangedEventHandler? PropertyChanged
	{
		add
		{
			bool hadHandlers = (bool)GetPropertyChanged();
			GetPropertyChanged().Add(value);
			if (!hadHandlers)
			{
				unsafe
				{
					RecordState* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhql(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
		remove
		{
			bool hadHandlers = (bool)GetPropertyChanged();
			GetPropertyChanged().Remove(value);
			if (hadHandlers && !(bool)GetPropertyChanged())
			{
				unsafe
				{
					RecordState* intPtr = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bhqk(intPtr);
				}
			}
			GC.KeepAlive(this);
		}
	}

	[SpecialName]
	public virtual void raise_PropertyChanged(object? sender, IPropertyChangedEventArgs e)
	{
		object[] array = new object[2] { sender!, e };
		GetPropertyChanged().Invoke(array);
		GC.KeepAlive(this);
	}

	internal unsafe RecordState* GetProxy()
	{
		RecordState* result = m_proxy.Proxy();
		GC.KeepAlive(this);
		return result;
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[ReadOnly(true)]
	[Browsable(false)]
	public virtual SafeProxyHandle ProxyHandle
	{
		get
		{
			if (m_proxy == null)
			{
				m_proxy = new ColorFormatProxyHandle();
			}
			return m_proxy;
		}
	}

	internal unsafe UniformColorFormat(Jaltevio.System.Template.NativeHandle* unmanagedObject)
	{
		// The 160-byte block is handed to Module1.bhqo; if the allocation returned null, the
		// handle is simply set to null.
		RecordState* ptr = (RecordState*)Module1.@new(160uL);
		bool constructed = false;
		RecordState* handle;
		try
		{
			if (ptr != null)
			{
				handle = Module1.bhqo(ptr, this, unmanagedObject, true, 1);
				constructed = true;
			}
			else
			{
				handle = null;
				constructed = true;
			}
		}
		finally
		{
			// Frees the block only if Module1.bhqo threw before constructed was set, so a failed
			// construction does not leak it.
			if (!constructed)
			{
				Module1.delete(ptr, 160uL);
			}
		}
		ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)handle;
		GC.KeepAlive(this);
	}

	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			// Only when disposing is true is the proxy detached, by setting its Handle to null;
			// with false nothing is done.
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}
	}

	public void Dispose()
	{
		// SuppressFinalize follows the explicit dispose, so the object is not queued for
		// finalization afterwards.
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
