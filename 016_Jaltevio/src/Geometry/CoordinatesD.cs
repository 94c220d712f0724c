/*
 * Wraps native coordinates whose proxy is held as a QueueChunk pointer. The internal constructor
 * reserves 160 bytes and has Module1.bckf build the proxy around a NativeHandle42 object. XML
 * writing and reading go through the shared serialization helper under the element name
 * "Coordinates". The two property events keep weak lists and call the proxy only on a list's first
 * subscription and last removal. Disposing clears the handle.
 */
using global::System;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Xml;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;
using Jaltevio_.System.Template;

namespace Jaltevio.Geometry
{
	public partial class CoordinatesD : IProxyContainer, ICoordinatesD, IPropertyChangeEvents, ICloneable, ISerializable, IFormattable, IDisposable
	{
		// The handle is made with the wrapper, so subscribing reaches the engine through an empty proxy.
		private CoordinatesDProxyHandle m_proxy = new CoordinatesDProxyHandle();

		/// <summary>
		/// Passes this as ICoordinatesD with the element name "Coordinates" and null for the last
		/// argument. ReadXml uses the same name, so the two must stay in step.
		/// </summary>
		public virtual void WriteXml(XmlWriter w)
		{
			global::Jaltevio.System.Serialization.Xml.Helper.Write(w, (ICoordinatesD)this, "Coordinates", null);
		}

		public virtual void ReadXml(XmlReader r)
		{
			// The helper takes the object by ref, so this is copied into a local of the interface
			// type first.
			ICoordinatesD TEMP1 = this;
			global::Jaltevio.System.Serialization.Xml.Helper.Read(r, ref TEMP1, "Coordinates", null);
			GC.KeepAlive(this);
		}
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
				// Read before Add. A false value means this is the first handler, so Module1.bcke
				// is called once on the proxy.
				bool TEMP1 = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!TEMP1)
				{
					QueueChunk* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bcke(TEMP2);
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool TEMP_1_ = true;
				bool TEMP1 = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				// Module1.bckd runs only when this Remove empties a list that held handlers. A
				// Remove on an empty list makes no native call.
				if (TEMP1 == TEMP_1_ && !GetPropertyChanging())
				{
					QueueChunk* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bckd(TEMP2);
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
			// The array carries sender at index 0 and args at index 1 into the list's Invoke. An
			// empty list is created first if none exists.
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
				// PropertyChanged follows the same rule with its own list: Module1.bckc is called
				// for the first handler and Module1.bckb when the last one leaves.
				bool TEMP1 = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!TEMP1)
				{
					QueueChunk* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bckc(TEMP2);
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
					QueueChunk* TEMP2 = m_proxy.Proxy();
					GC.KeepAlive(this);
					Module1.bckb(TEMP2);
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

		/// <summary>
		/// Returns the typed pointer stored in the handle. It is null after a null allocation in
		/// the constructor or after the handle has been cleared.
		/// </summary>
		internal unsafe QueueChunk* GetProxy()
		{
			QueueChunk* TEMP1 = m_proxy.Proxy();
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
					m_proxy = new CoordinatesDProxyHandle();
				}
				return m_proxy;
			}
		}

		public override string ToString()
		{
			// Defers to the IFormattable overload with null format and provider.
			return ToString(null, null);
		}

		internal unsafe CoordinatesD(NativeHandle42* unmanagedObject)
		{
			// If Module1.bckf throws, the flag stays false and the finally block frees the 160
			// bytes through Module1.delete. A null allocation gives a null proxy.
			QueueChunk* TEMP0 = (QueueChunk*)Module1.@new(160ul);
			bool TEMP1 = false;
			QueueChunk* TEMP2;
			try
			{
				if (TEMP0 != null)
				{
					TEMP2 = Module1.bckf(TEMP0, this, unmanagedObject, true, 1);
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
			// Assigned only after the try block completes, so a throwing construction never leaves
			// a pointer to freed memory in the handle.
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
		/// Only an explicit dispose, with disposing true, clears the handle.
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
	internal class CoordinatesDProxyHandle
		: SafeProxyHandle
	{
	    /// <summary>
	    /// Reinterprets Handle as a QueueChunk pointer with no check.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.Template.QueueChunk* Proxy() { return (global::Jaltevio.Interop.Template.QueueChunk*)Handle; }
		public CoordinatesDProxyHandle()
		{
		}
	}
}
