/*
 * Wraps one native object in a managed class. The constructor passes a new 160-byte native block,
 * this wrapper and the given unmanaged object to Module1.bgpx, then stores the returned pointer in
 * a lazily created CustomModeHandle; GetProxy reads that pointer back as a HandleMap pointer. The
 * PropertyChanging and PropertyChanged events keep their handlers in weak multicast lists. They
 * call into Module1 only when a list's bool value flips: once on the add that turns it true, once
 * on the remove that turns it false. Dispose(true) clears the handle, and ToString prefers a
 * localized name from the extended properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Template;

namespace Jaltevio.Images.Capture
{
	public partial class CustomMode : IProxyContainer, ICustomMode, IExtendedPropertiesContainer, IPropertyChangeEvents, IDisposable
	{
		/// <summary>
		/// Created on the first read of ProxyHandle. GetProxy reads this field directly, so it
		/// relies on the constructor having already assigned through ProxyHandle.
		/// </summary>
		private CustomModeHandle m_proxy;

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
				// The bool value is captured before Add, and bgpw runs only when it was false. A
				// second subscriber joins the list without another native call.
				bool hadHandlers = (bool)GetPropertyChanging();
				try
				{
					GetPropertyChanging().Add(value);
					if (!hadHandlers)
					{
						HandleMap* proxy = GetProxy();
						// Keeps the wrapper, and with it the handle holding the pointer, reachable
						// until the raw pointer has been read.
						GC.KeepAlive(this);
						Module1.bgpw(proxy);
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
					// bgpv runs only when the value was true before Remove and is false after it.
					if (hadHandlers && !(bool)GetPropertyChanging())
					{
						HandleMap* proxy = GetProxy();
						GC.KeepAlive(this);
						Module1.bgpv(proxy);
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
			// Going through GetPropertyChanging creates the list if needed, so raising before
			// anyone has subscribed never meets a null field.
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
						HandleMap* proxy = GetProxy();
						GC.KeepAlive(this);
						Module1.bgpu(proxy);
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
						HandleMap* proxy = GetProxy();
						GC.KeepAlive(this);
						Module1.bgpt(proxy);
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
			GetPropertyChanged().Invoke(new object[2]
			{
				sender,
				e
			});
			GC.KeepAlive(this);
		}

		internal unsafe HandleMap* GetProxy()
		{
			HandleMap* result = m_proxy.Proxy();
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
					m_proxy = new CustomModeHandle();
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// The 160-byte block is freed only if the native constructor throws before constructed is set.
		/// </summary>
		internal unsafe CustomMode(Block8Part34* unmanagedObject)
		{
			HandleMap* memory = (HandleMap*)Module1.@new(160ul);
			HandleMap* ptr = null;
			bool constructed = false;
			try
			{
				if (memory != null)
				{
					ptr = Module1.bgpx(memory, this, unmanagedObject, true, 1);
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
			// This read of ProxyHandle creates m_proxy, which GetProxy and the event accessors use
			// without a null check.
			ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)ptr;
			GC.KeepAlive(this);
		}

		public override string ToString()
		{
			LIString lIString = ExtendedPropertiesHelper.Name[this];
			// Casting to object makes this a plain reference test, bypassing any equality operator
			// that LIString may define.
			if ((object)lIString != null)
			{
				return lIString.LocalizedString;
			}
			return base.ToString();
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
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
