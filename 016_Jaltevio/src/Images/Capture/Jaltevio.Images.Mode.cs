/*
 * Wraps a native object for managed callers. The constructor asks Module1.bgqs to build a proxy in
 * a new 160-byte block, passing this wrapper and the unmanaged object, and keeps the result in a
 * ModeHandle that is created on demand. GetProxy turns that handle back into a HandleEntry pointer
 * for the event accessors. Those accessors call Module1 only on the add that makes a handler
 * list's bool value true and on the remove that makes it false again. Dispose(true) detaches the
 * handle, and ToString falls back to the default text when no extended name is found.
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
	public partial class Mode : IProxyContainer, IMode, IExtendedPropertiesContainer, IPropertyChangeEvents, IDisposable
	{
		/// <summary>
		/// Only ProxyHandle assigns this field, so the constructor's handle assignment must come
		/// before any GetProxy call.
		/// </summary>
		private ModeHandle m_proxy;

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
				// Example: the first PropertyChanging subscriber sees false here and triggers
				// bgqr. A second subscriber sees true and only joins the list.
				bool hadHandlers = (bool)GetPropertyChanging();
				try
				{
					GetPropertyChanging().Add(value);
					if (!hadHandlers)
					{
						HandleEntry* proxy = GetProxy();
						GC.KeepAlive(this);
						Module1.bgqr(proxy);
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
					// Both conditions are needed, so bgqq fires only when this Remove turned a
					// true value into false.
					if (hadHandlers && !(bool)GetPropertyChanging())
					{
						HandleEntry* proxy = GetProxy();
						GC.KeepAlive(this);
						Module1.bgqq(proxy);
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
						HandleEntry* proxy = GetProxy();
						GC.KeepAlive(this);
						Module1.bgqp(proxy);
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
						HandleEntry* proxy = GetProxy();
						GC.KeepAlive(this);
						Module1.bgqo(proxy);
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

		internal unsafe HandleEntry* GetProxy()
		{
			// Returns the pointer the handle currently holds, cast to HandleEntry. The KeepAlive
			// keeps this wrapper, and the handle it references, reachable until the read is done.
			HandleEntry* result = m_proxy.Proxy();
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
					m_proxy = new ModeHandle();
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// The 160-byte block is freed only if the native constructor throws before constructed is set. A
		/// null allocation yields a null handle.
		/// </summary>
		internal unsafe Mode(NativeHandleBlock* unmanagedObject)
		{
			HandleEntry* memory = (HandleEntry*)Module1.@new(160ul);
			HandleEntry* ptr = null;
			bool constructed = false;
			try
			{
				if (memory != null)
				{
					// The trailing true and 1 are passed to bgqs as they are. The pointer bgqs
					// returns, not the raw memory, becomes the handle value.
					ptr = Module1.bgqs(memory, this, unmanagedObject, true, 1);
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
			// This line runs only after the try block has finished without throwing, so only the
			// pointer from bgqs or null ever reaches the handle.
			ProxyHandle.Handle = (global::Jaltevio_.Interop.IProxy*)ptr;
			GC.KeepAlive(this);
		}

		public override string ToString()
		{
			// A null result from the Name lookup falls through to base.ToString, which returns the
			// type's full name.
			LIString lIString = ExtendedPropertiesHelper.Name[this];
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
				// Only the disposing path reaches this assignment; Dispose(false) leaves the
				// handle untouched.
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
