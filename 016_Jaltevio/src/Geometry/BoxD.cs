/*
 * Wraps a native box whose proxy is held as a QueueHeader pointer. The internal constructor
 * reserves 160 bytes and has Module1.bcfe build the proxy around a NativeHandle58 object, then
 * stores it in the handle. Each of the two property events keeps its own weak list and switches
 * native notification on with the first handler and off with the last. Text output formats P1 and
 * P2 with a shared format and provider inside braces. Disposing clears the handle.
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
	public partial class BoxD : IProxyContainer, IBoxD, IPropertyChangeEvents, ICloneable, IFormattable, IDisposable
	{
		/// <summary>
		/// Initialized with the object, so m_proxy is never null when the event accessors run.
		/// </summary>
		private BoxDProxyHandle m_proxy = new BoxDProxyHandle();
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
				// A false value before Add marks the first subscriber. Only then is Module1.bcfd
				// called on the proxy.
				bool TEMP1 = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!TEMP1)
				{
					QueueHeader* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bcfd(TEMP2);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool TEMP_1_ = true;
				bool TEMP1 = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				// Module1.bcfc fires only when the list goes from true to false in this call, so a
				// redundant Remove makes no native call.
				if (TEMP1 == TEMP_1_ && !GetPropertyChanging())
				{
					QueueHeader* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bcfc(TEMP2);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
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
				// Same first-subscriber rule as PropertyChanging, but with its own list and the
				// calls bcfb and bcfa, so the two events are switched on and off independently.
				bool TEMP1 = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!TEMP1)
				{
					QueueHeader* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bcfb(TEMP2);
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
					QueueHeader* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bcfa(TEMP2);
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

		internal unsafe QueueHeader* GetProxy()
		{
			QueueHeader* TEMP1 = m_proxy.Proxy();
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
					m_proxy = new BoxDProxyHandle();
				}
				return m_proxy;
			}
		}

		public override string ToString()
		{
			// Passes null format and provider, which the IFormattable convention treats as the
			// general format and the current culture.
			return ToString(null, null);
		}

		public virtual string ToString(string format, IFormatProvider formatProvider)
		{
			// P1 and P2 must each implement IFormattable, or the cast throws InvalidCastException.
			// Both get the same format and provider; with ListSeparator "," and parts "x" and "y",
			// the result is "{x,y}".
			string TEMP0 = string.Format("{{{0}{2}{1}}}", ((IFormattable) P1).ToString(format, formatProvider), ((IFormattable) P2).ToString(format, formatProvider), StringConversionHelper.ListSeparator);
			GC.KeepAlive(this);
			return TEMP0;
		}

		internal unsafe BoxD(NativeHandle58* unmanagedObject)
		{
			QueueHeader* TEMP0 = (QueueHeader*)Module1.@new(160ul);
			bool TEMP1 = false;
			QueueHeader* TEMP2;
			try
			{
				if (TEMP0 != null)
				{
					// If this call throws, the flag stays false and the finally block frees the
					// 160 bytes with Module1.delete.
					TEMP2 = Module1.bcfe(TEMP0, this, unmanagedObject, true, 1);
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
			// The pointer is stored only after the try block succeeds. A null allocation stores
			// null.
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
		/// Only a call with disposing true clears the handle.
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
	internal class BoxDProxyHandle
		: SafeProxyHandle
	{
	    /// <summary>
	    /// Casts Handle to a QueueHeader pointer with no check.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.Template.QueueHeader* Proxy() { return (global::Jaltevio.Interop.Template.QueueHeader*)Handle; }
		public BoxDProxyHandle()
		{
		}
	}
}
namespace Jaltevio.Geometry
{
	internal class IBoxDRegistration
		: IConversionRegistration
	{
		public IBoxDRegistration()
		{
		}
	}
}
