/*
 * Wraps a native axis object in a managed one. The internal constructor reserves a 160-byte native
 * block, has Module1.bcbw build a proxy in it around the given NativeBlockTwo object, and stores
 * that pointer in an AxisProxyHandle. Two weak handler lists back PropertyChanging and
 * PropertyChanged. A native call on the proxy happens only when a list gains its first handler or
 * loses its last, and the raise_ methods pass sender and arguments to the stored handlers. Title
 * reads and writes through the same handle, and Dispose or ReleaseProxy clear it.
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

namespace Jaltevio.Drawing.ThreeD
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class Axis : IAxis, IProxyContainer, IPropertyChangeEvents, IDisposable
	{
		/// <summary>
		/// A static constructor runs before the first instance is made or any static member is
		/// used, so Library.Initialize has finished before the constructor below calls into
		/// Module1.
		/// </summary>
		static Axis()
		{
			Library.Initialize();
		}

		/// <summary>
		/// Stays null until ProxyHandle is first read. The internal constructor reads it, so
		/// objects built there have it set before any event accessor dereferences it.
		/// </summary>
		private AxisProxyHandle m_proxy;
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
				// The list's bool conversion is read before Add. When it was false this is the
				// first subscriber, so Module1.bcbv is called on the proxy once and later
				// additions skip it.
				bool TEMP1 = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!TEMP1)
				{
					BufferEntry* TEMP2 = m_proxy.Proxy();
					// Keeps this wrapper reachable until the raw pointer has been read, so the
					// collector cannot reclaim it while the pointer is in use.
					GC.KeepAlive(this);
					Module1.bcbv(TEMP2);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool TEMP_1_ = true;
				bool TEMP1 = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				// Module1.bcbu runs only when this Remove turned the list from true to false.
				// Removing a handler from a list that was already false makes no native call.
				if (TEMP1 == TEMP_1_ && !GetPropertyChanging())
				{
					BufferEntry* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bcbu(TEMP2);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
			// Invoke receives the sender in slot 0 and the event args in slot 1. If no list exists
			// yet, the getter creates an empty one first.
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
					BufferEntry* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bcbt(TEMP2);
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
					BufferEntry* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bcbs(TEMP2);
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

		internal unsafe BufferEntry* GetProxy()
		{
			BufferEntry* TEMP1 = m_proxy.Proxy();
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
					m_proxy = new AxisProxyHandle();
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// The title the native axis shows beside it.
		/// </summary>
		public virtual unsafe string Title
		{
			// Both accessors call the native layer every time and keep no copy here. ToString
			// returns this getter's result.
			get { return Module1.GetAxisTitle(ProxyHandle.Handle); }
			set { Module1.SetAxisTitle(ProxyHandle.Handle, value); }
		}

		public override string ToString()
		{
			return Title;
		}

		internal unsafe Axis(Jaltevio.System.Template.NativeBlockTwo* unmanagedObject)
		{
			// If Module1.bcbw throws, the flag stays false and the finally block returns the 160
			// bytes through Module1.delete. If the allocation returns null, construction is
			// skipped and the handle is given null.
			BufferEntry* TEMP0 = (BufferEntry*)Module1.@new(160ul);
			bool TEMP1 = false;
			BufferEntry* TEMP2;
			try
			{
				if (TEMP0 != null)
				{
					TEMP2 = Module1.bcbw(TEMP0, this, unmanagedObject, true, 1);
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
			// Goes through ProxyHandle rather than the field, so the handle object is created
			// before the pointer is stored. Because this line comes after the try block, a failed
			// construction never stores a pointer to freed memory.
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
		/// The handle is cleared only when disposing is true. A call with false leaves it as it is.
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
	internal class AxisProxyHandle
		: SafeProxyHandle
	{
	    /// <summary>
	    /// Casts whatever Handle holds to a BufferEntry pointer without checking it.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.Template.BufferEntry* Proxy() { return (global::Jaltevio.Interop.Template.BufferEntry*)Handle; }
		public AxisProxyHandle()
		{
		}
	}
}
namespace Jaltevio.Drawing.ThreeD
{
	internal class IAxisRegistration
		: IConversionRegistration
	{
		public IAxisRegistration()
		{
		}
	}
}
