/*
 * VariogramModel is an abstract model, the base of Exponential, whose native side is reached
 * through an ExponentialProxyHandle. ReadXml parses a fixed sequence of elements plus sill
 * attributes, calls CreateUnmanagedObject with the sill count, then assigns properties, sills and
 * parameters. The constructor builds three indexers that route indexed access back to this model.
 * The two property-change events keep weak subscriber lists and attach native notification through
 * GetProxy, which needs m_proxy to exist already.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Generic;
using Jaltevio.System.Serialization.Xml;

namespace Jaltevio.Images.Filtering.Kriging
{
	public abstract partial class VariogramModel : IProxyContainer, IFunction, ICollectionItem, IPropertyChangeEvents, ISerializable, IDisposable
	{
		/// <summary>
		/// Created lazily by the ProxyHandle getter; GetProxy reads the field directly and does not
		/// create it.
		/// </summary>
		internal ExponentialProxyHandle m_proxy;

		/// <summary>
		/// The three indexers are built once in the constructor, each holding a reference back to
		/// this model.
		/// </summary>
		internal ParameterNameIndexer m_parameterNameIndexer;

		internal ParameterIndexer m_parameterIndexer;

		internal SillIndexer m_sillIndexer;

		private unsafe void ClearProxyHandle()
		{
			// Going through the ProxyHandle getter means an empty handle is created first if none
			// existed.
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		public virtual LIString Name
		{
			get;
		}

		public virtual int ParameterCount
		{
			get;
		}

		public virtual IReadOnlyIndexer<LIString, int> ParameterName
		{
			get
			{
				return m_parameterNameIndexer;
			}
		}

		public virtual IIndexer<double, int> Parameter
		{
			get
			{
				return m_parameterIndexer;
			}
		}

		public virtual IIndexer<double, int> Sill
		{
			get
			{
				return m_sillIndexer;
			}
		}

		public virtual bool IsAnisotropic
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		public virtual double Angle
		{
			get;
			set;
		}

		public virtual double Anisotropy
		{
			get;
			set;
		}

		public virtual bool Filter
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		public virtual object Collection
		{
			get;
			set;
		}

		/// <summary>
		/// Expects six elements in order: filter as bool text, two parameters, an anisotropic flag
		/// as bool text, then angle and anisotropy, with doubles parsed in the invariant culture; a
		/// Sill element follows. All parsing precedes any assignment, so a FormatException or
		/// XmlException leaves the properties unchanged.
		/// </summary>
		public virtual void ReadXml(XmlReader r)
		{
			List<double> list = null;
			bool filter = bool.Parse(r.ReadElementString());
			double parameter1 = double.Parse(r.ReadElementString(), CultureInfo.InvariantCulture);
			double parameter2 = double.Parse(r.ReadElementString(), CultureInfo.InvariantCulture);
			bool isAnisotropic = bool.Parse(r.ReadElementString());
			double angle = double.Parse(r.ReadElementString(), CultureInfo.InvariantCulture);
			double anisotropy = double.Parse(r.ReadElementString(), CultureInfo.InvariantCulture);
			list = new List<double>();
			long index = 0L;
			string attribute;
			r.MoveToContent();
			// Sills come from the current start tag's attributes, stopping at the first missing
			// index: Value_0 and Value_1 with no Value_2 give two sills, and a gap ends the scan
			// early.
			while ((attribute = r.GetAttribute($"Value_{index}")) != null)
			{
				list.Add(double.Parse(attribute, CultureInfo.InvariantCulture));
				index++;
			}
			// Throws XmlException unless the current element is Sill, and this happens before
			// CreateUnmanagedObject runs.
			r.ReadStartElement("Sill");
			CreateUnmanagedObject(list.Count);
			IsAnisotropic = isAnisotropic;
			Angle = angle;
			Anisotropy = anisotropy;
			Filter = filter;
			int i = 0;
			while (i < list.Count)
			{
				SetSill(i, list[i]);
				i++;
			}
			// Parameter 0 is never loaded; parameter1 goes to index 1 only if ParameterCount is at
			// least 2, and parameter2 goes to index 2 only if it is at least 3, else the parsed
			// value is dropped.
			if (ParameterCount > 1)
			{
				SetParameter(1, parameter1);
			}
			if (ParameterCount > 2)
			{
				SetParameter(2, parameter2);
			}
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
				// hadHandlers holds the delegate list's boolean conversion taken before the add. The
				// native attach runs only when that conversion was false.
				bool hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadHandlers)
				{
					NativeMethods.AttachPropertyChanging(GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				// Detach runs only when the conversion flips from true before the removal to false
				// after it, so it pairs with the one attach made in add.
				if (hadHandlers && !GetPropertyChanging())
				{
					NativeMethods.DetachPropertyChanging(GetProxy());
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
			// Arguments go to the weak list as an object array; the list is created on demand even
			// when nothing has subscribed.
			GetPropertyChanging().Invoke(new object[] { sender, e });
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
				// Same rule as PropertyChanging, kept in a separate list with its own native
				// attach call.
				bool hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!hadHandlers)
				{
					NativeMethods.AttachPropertyChanged(GetProxy());
				}
				GC.KeepAlive(this);
			}
			remove
			{
				bool hadHandlers = GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (hadHandlers && !GetPropertyChanged())
				{
					NativeMethods.DetachPropertyChanged(GetProxy());
				}
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			GetPropertyChanged().Invoke(new object[] { sender, e });
			GC.KeepAlive(this);
		}

		internal unsafe ExponentialProxy* GetProxy()
		{
			// Reads the typed pointer from the handle; the KeepAlive after it keeps this model
			// reachable until that read is done.
			ExponentialProxy* result = m_proxy.Proxy();
			GC.KeepAlive(this);
			return result;
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[Browsable(false)]
		[ReadOnly(true)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new ExponentialProxyHandle();
				}
				return m_proxy;
			}
		}

		public VariogramModel()
		{
			m_parameterNameIndexer = new ParameterNameIndexer(this);
			m_parameterIndexer = new ParameterIndexer(this);
			m_sillIndexer = new SillIndexer(this);
		}

		/// <summary>
		/// ReadXml passes the number of sill values here before assigning anything; the base body
		/// is empty.
		/// </summary>
		internal virtual void CreateUnmanagedObject(int variogramCount)
		{
		}

		protected int FunctionType
		{
			get;
		}

		/// <summary>
		/// Only disposing true does work, clearing the proxy handle; false does nothing at this
		/// level.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ClearProxyHandle();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Each indexer forwards the axis unchanged to the owner's get or set method for names,
		/// parameters or sills, with no range check of its own.
		/// </summary>
		public class ParameterNameIndexer : IReadOnlyIndexer<LIString, int>
		{
			private VariogramModel m_owner;
			public ParameterNameIndexer(VariogramModel owner)
			{
				m_owner = owner;
			}
			public virtual LIString this[int axis]
			{
				get
				{
					LIString parameterName = m_owner.GetParameterName(axis);
					GC.KeepAlive(this);
					return parameterName;
				}
			}
		}
		public class ParameterIndexer : IIndexer<double, int>
		{
			private VariogramModel m_owner;
			public ParameterIndexer(VariogramModel owner)
			{
				m_owner = owner;
			}
			public virtual double this[int axis]
			{
				get
				{
					double parameter = m_owner.GetParameter(axis);
					GC.KeepAlive(this);
					return parameter;
				}
				set
				{
					m_owner.SetParameter(axis, value);
				}
			}
		}
		public class SillIndexer : IIndexer<double, int>
		{
			private VariogramModel m_owner;
			public SillIndexer(VariogramModel owner)
			{
				m_owner = owner;
			}
			public virtual double this[int axis]
			{
				get
				{
					double sill = m_owner.GetSill(axis);
					GC.KeepAlive(this);
					return sill;
				}
				set
				{
					m_owner.SetSill(axis, value);
				}
			}
		}
	}
}
