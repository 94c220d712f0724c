/*
 * Wraps a native object with the same proxy scheme as the other wrappers. A new 160-byte block
 * goes to Module1.bgoc together with this wrapper and the unmanaged object, the result is stored
 * in a UniformFormatHandle, and GetProxy returns it as a StreamChunk pointer. PropertyChanging and
 * PropertyChanged keep weak handler lists that are created on first use. bgob and bgnz run when a
 * list's bool value first becomes true, and bgoa and bgny run when it returns to false.
 * Dispose(true) clears the handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using Jaltevio.Images.Capture;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Template;

namespace Jaltevio.Images
{
	public partial class UniformFormat : IProxyContainer, IUniformFormat, IFormat, IPropertyChangeEvents, ICloneable, IDisposable
	{
		private UniformFormatHandle m_proxy;

		private WeakMulticastDelegate m_PropertyChanging;

		private WeakMulticastDelegate m_PropertyChanged;

		private WeakMulticastDelegate GetPropertyChanging()
		{
			if (m_PropertyChanging == null)
			{
				m_PropertyChanging = new WeakMulticastDelegate();
			}
			return m_PropertyChanging;
		}

		public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// Example: with no subscribers the value is false, so the first add calls bgob.
				// While the value stays true, further adds only grow the list.
				bool hadHandlers = (bool)GetPropertyChanging();
				try
				{
					GetPropertyChanging().Add(value);
					if (!hadHandlers)
					{
						StreamChunk* proxy = GetProxy();
						GC.KeepAlive(this);
						Module1.bgob(proxy);
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
			remove
			{
				bool hadHandlers = (bool)GetPropertyChanging();
				try
				{
					GetPropertyChanging().Remove(value);
					// Checking hadHandlers stops bgoa from running when the value was already
					// false before this Remove.
					if (hadHandlers && !(bool)GetPropertyChanging())
					{
						StreamChunk* proxy = GetProxy();
						GC.KeepAlive(this);
						Module1.bgoa(proxy);
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
		}

		[SpecialName]
		public virtual unsafe void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
			GetPropertyChanging().Invoke(new object[2]
			{
				sender,
				e
			});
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

		public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				bool hadHandlers = (bool)GetPropertyChanged();
				try
				{
					GetPropertyChanged().Add(value);
					if (!hadHandlers)
					{
						StreamChunk* proxy = GetProxy();
						GC.KeepAlive(this);
						Module1.bgnz(proxy);
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
			remove
			{
				bool hadHandlers = (bool)GetPropertyChanged();
				try
				{
					GetPropertyChanged().Remove(value);
					if (hadHandlers && !(bool)GetPropertyChanged())
					{
						StreamChunk* proxy = GetProxy();
						GC.KeepAlive(this);
						Module1.bgny(proxy);
					}
				}
				finally
				{
					GC.KeepAlive(this);
				}
			}
		}

		[SpecialName]
		public virtual unsafe void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// The handlers receive an object array holding the sender and then the event args, in
			// that order.
			GetPropertyChanged().Invoke(new object[2]
			{
				sender,
				e
			});
			GC.KeepAlive(this);
		}

		internal unsafe StreamChunk* GetProxy()
		{
			StreamChunk* result = m_proxy.Proxy();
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
					m_proxy = new UniformFormatHandle();
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// Allocates 160 bytes and lets bgoc build the proxy there. If bgoc throws, constructed is
		/// still false, so the finally block frees the block before the exception propagates. If
		/// the allocation returns null, constructed is set anyway and the handle is assigned null.
		/// </summary>
		internal unsafe UniformFormat(NativeStub15* unmanagedObject)
		{
			StreamChunk* memory = (StreamChunk*)Module1.@new(160ul);
			StreamChunk* ptr = null;
			bool constructed = false;
			try
			{
				if (memory != null)
				{
					ptr = Module1.bgoc(memory, this, unmanagedObject, true, 1);
					constructed = true;
				}
				else
				{
					ptr = null;
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete((void*)memory, 160ul);
				}
			}
			// Going through ProxyHandle creates m_proxy here, before any event accessor can call
			// GetProxy.
			ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)ptr;
			GC.KeepAlive(this);
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only the disposing path detaches the proxy; a call with false changes nothing.
				ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
