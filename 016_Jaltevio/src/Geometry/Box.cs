/*
 * Wraps a native box in a managed object. The internal constructor reserves a 160-byte block, has
 * Module1.bcdo build a proxy around the given NativeHandle192 object, and stores the pointer in a
 * BoxProxyHandle that already exists from field initialization. PropertyChanging and
 * PropertyChanged keep weak handler lists, and the proxy is called only when a list gains its
 * first handler or loses its last. ToString prints P1 and P2 inside braces. Dispose and
 * ReleaseProxy clear the handle.
 */
using global::System;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio_.System.Template;

namespace Jaltevio.Geometry
{
	public partial class Box : IProxyContainer, IBox, IPropertyChangeEvents, IDisposable
	{
		/// <summary>
		/// Created with the instance, so the event accessors can dereference m_proxy even before
		/// ProxyHandle has been read. The lazy branch in the getter then finds it already set.
		/// </summary>
		private BoxProxyHandle m_proxy = new BoxProxyHandle();
		private WeakMulticastDelegate m_PropertyChanging;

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
				// Read before Add. A false value means there were no handlers yet, so Module1.bcdn
				// is called once for the first subscriber and never for later ones.
				bool TEMP1 = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!TEMP1)
				{
					BufferDescriptor* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bcdn(TEMP2);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool TEMP_1_ = true;
				bool TEMP1 = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				// Module1.bcdm runs only when this Remove took the list from true to false.
				// Removing from an empty list, or removing an unknown handler while others remain,
				// makes no native call.
				if (TEMP1 == TEMP_1_ && !GetPropertyChanging())
				{
					BufferDescriptor* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bcdm(TEMP2);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
			// Puts sender and args into a two-element array for Invoke. The getter creates an
			// empty list first if none exists.
			object[] TEMP1 = new object[2];
			TEMP1[0] = sender;
			TEMP1[1] = e;
			GetPropertyChanging().Invoke(TEMP1);
			GC.KeepAlive(this);
		}

		private WeakMulticastDelegate m_PropertyChanged;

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
				bool TEMP1 = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!TEMP1)
				{
					BufferDescriptor* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bcdl(TEMP2);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool TEMP_1_ = true;
				bool TEMP1 = GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (TEMP1 == TEMP_1_ && !GetPropertyChanged())
				{
					BufferDescriptor* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bcdk(TEMP2);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			object[] TEMP1 = new object[2];
			TEMP1[0] = sender;
			TEMP1[1] = e;
			GetPropertyChanged().Invoke(TEMP1);
			GC.KeepAlive(this);
		}

		internal unsafe BufferDescriptor* GetProxy()
		{
			BufferDescriptor* TEMP1 = m_proxy.Proxy();
			GC.KeepAlive(this);
			return TEMP1;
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
					m_proxy = new BoxProxyHandle();
				}
				return m_proxy;
			}
		}

		internal unsafe Box(NativeHandle192* unmanagedObject)
		{
			// If Module1.bcdo throws, the flag stays false and the finally block frees the 160
			// bytes. If the allocation returns null, the handle is given null instead.
			BufferDescriptor* TEMP0 = (BufferDescriptor*)Module1.@new(160ul);
			bool TEMP1 = false;
			BufferDescriptor* TEMP2;
			try
			{
				if (TEMP0 != null)
				{
					TEMP2 = Module1.bcdo(TEMP0, this, unmanagedObject, true, 1);
					TEMP1 = true;
				}
				else
				{
					TEMP2 = null;
					TEMP1 = true;
				}
			}
			finally
			{
				if (!TEMP1)
				{
					Module1.delete(TEMP0, 160ul);
				}
			}
			// The handle takes the pointer only after the try block, so a throwing construction
			// never stores a pointer to freed memory.
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)TEMP2;
			GC.KeepAlive(this);
		}

		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		public override string ToString()
		{
			// Doubled braces are literal, and the separator is argument 2 even though it sits
			// between arguments 0 and 1. For example, P1 printing as "a", P2 as "b" and
			// ListSeparator ";" give "{a;b}".
			string TEMP0 = string.Format("{{{0}{2}{1}}}", P1, P2, StringConversionHelper.ListSeparator);
			GC.KeepAlive(this);
			return TEMP0;
		}

		#region IDisposable Members

		/// <summary>
		/// The handle is cleared only on the explicit path. When disposing is false, nothing
		/// happens.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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

		#endregion
	}
}
namespace Jaltevio.Interop.Template
{
	internal class BoxProxyHandle
		: SafeProxyHandle
	{
	    /// <summary>
	    /// Reinterprets Handle as a BufferDescriptor pointer without any check.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.Template.BufferDescriptor* Proxy() { return (global::Jaltevio.Interop.Template.BufferDescriptor*)Handle; }
		public BoxProxyHandle()
		{
		}
	}
}
namespace Jaltevio.Geometry
{
	internal class IBoxRegistration
		: IConversionRegistration
	{
		public IBoxRegistration()
		{
		}
	}
}
