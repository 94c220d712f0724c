/*
 * Wraps a native box whose proxy is held as a QueueState pointer. The internal constructor
 * reserves a 160-byte block and has Module1.bcej build the proxy around a NativeHandle57 object;
 * the result goes into a BoxFProxyHandle made at field initialization. PropertyChanging and
 * PropertyChanged each hold a weak handler list, and the proxy is notified only on a list's first
 * add and its last remove. ToString formats P1 and P2 inside braces. Dispose and ReleaseProxy
 * empty the handle.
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
	public partial class BoxF : IProxyContainer, IBoxF, IPropertyChangeEvents, IDisposable
	{
		/// <summary>
		/// Exists from construction, so the event accessors can read m_proxy before anything has
		/// touched ProxyHandle.
		/// </summary>
		private BoxFProxyHandle m_proxy = new BoxFProxyHandle();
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
				// Captured before Add. If it is false, the list had no handlers, and Module1.bcei
				// is called so the native side starts reporting.
				bool TEMP1 = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!TEMP1)
				{
					QueueState* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bcei(TEMP2);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool TEMP_1_ = true;
				bool TEMP1 = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				// Module1.bceh is called only when the list held handlers before this Remove and
				// none after. Any other removal stays managed.
				if (TEMP1 == TEMP_1_ && !GetPropertyChanging())
				{
					QueueState* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bceh(TEMP2);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
			// Packs sender and args into a two-element array for the list's Invoke. The getter
			// creates an empty list first if none exists yet.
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
				// Same pattern for PropertyChanged with its own list. Module1.bceg is called on
				// the first subscription and Module1.bcef on the last removal.
				bool TEMP1 = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!TEMP1)
				{
					QueueState* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bceg(TEMP2);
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
					QueueState* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bcef(TEMP2);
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

		internal unsafe QueueState* GetProxy()
		{
			QueueState* TEMP1 = m_proxy.Proxy();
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
					m_proxy = new BoxFProxyHandle();
				}
				return m_proxy;
			}
		}

		public override string ToString()
		{
			// Null format and provider select the IFormattable defaults for both points.
			return ToString(null, null);
		}

		public virtual string ToString(string format, IFormatProvider formatProvider)
		{
			// Casting P1 or P2 to IFormattable throws InvalidCastException if that type does not
			// implement it. For example, parts "p" and "q" with ListSeparator ";" yield "{p;q}".
			string TEMP0 = string.Format("{{{0}{2}{1}}}", ((IFormattable) P1).ToString(format, formatProvider), ((IFormattable) P2).ToString(format, formatProvider), StringConversionHelper.ListSeparator);
			GC.KeepAlive(this);
			return TEMP0;
		}

		internal unsafe BoxF(NativeHandle57* unmanagedObject)
		{
			QueueState* TEMP0 = (QueueState*)Module1.@new(160ul);
			bool TEMP1 = false;
			QueueState* TEMP2;
			try
			{
				if (TEMP0 != null)
				{
					// If this throws, the flag is still false and the finally block releases the
					// 160 bytes. A null block instead leads to a null handle.
					TEMP2 = Module1.bcej(TEMP0, this, unmanagedObject, true, 1);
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
			// Stored after the try block, so the handle never receives a pointer from a
			// construction that threw.
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)TEMP2;
			GC.KeepAlive(this);
		}

		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		#region IDisposable Members

		/// <summary>
		/// Clears the handle only when disposing is true.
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
	internal class BoxFProxyHandle
		: SafeProxyHandle
	{
	    /// <summary>
	    /// Casts Handle to a QueueState pointer without validation.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.Template.QueueState* Proxy() { return (global::Jaltevio.Interop.Template.QueueState*)Handle; }
		public BoxFProxyHandle()
		{
		}
	}
}
namespace Jaltevio.Geometry
{
	internal class IBoxFRegistration
		: IConversionRegistration
	{
		public IBoxFRegistration()
		{
		}
	}
}
