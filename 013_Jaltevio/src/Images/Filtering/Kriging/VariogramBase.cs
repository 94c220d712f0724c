/*
 * Kriging variogram functions are wrapped here as managed objects over a native proxy handle.
 * VariogramBase keeps weak handler lists for PropertyChanging and PropertyChanged, created when
 * first reached. When a list's bool value changes across an add or remove, it hands the native
 * proxy pointer to a Module1 routine. Parameter, parameter-name and sill access go through three
 * indexer objects that call back into the owning instance. ReadXml parses a fixed sequence of
 * elements, lets a derived type allocate for the sill count, then applies the parsed values.
 * Linear can be built from XML or from an existing native block, and on dispose releases its proxy
 * handle before the base clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jaltevio;
using Jaltevio.Images;
using Jaltevio.Interop;
using Jaltevio.Images.Filtering;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Generic;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.Images.Filtering.Kriging;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Jaltevio_;

namespace Jaltevio.Images.Filtering.Kriging
{
	public abstract unsafe partial class VariogramBase : global::System.IDisposable, Jaltevio.Interop.IProxyContainer, Jaltevio.Images.Filtering.Kriging.IFunction, Jaltevio.System.Collections.ICollectionItem, Jaltevio.System.IPropertyChangeEvents, Jaltevio.System.Serialization.Xml.ISerializable
	{
		/// <summary>
		/// Null until the first add, remove or raise; only the Get methods below create them.
		/// </summary>
		private WeakMulticastDelegate m_PropertyChanging = null;
		private WeakMulticastDelegate m_PropertyChanged = null;
		private WeakMulticastDelegate GetPropertyChanging()
		{
			if( m_PropertyChanging == null )
				m_PropertyChanging = new WeakMulticastDelegate();
			return m_PropertyChanging;
		}
		public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// The bool conversion is taken before adding, so Module1.okt runs only when that
				// value was false beforehand, not on every subscription.
				bool has_handler = GetPropertyChanging();
				GetPropertyChanging().Add( value );
				if( !has_handler )
					Module1.okt( GetProxy() );
				// Keeps this instance reachable until the pointer returned by GetProxy has been
				// passed on.
				GC.KeepAlive( this );
			}
			remove
			{
				// Module1.oks is called only when the value was true before the removal and false
				// after it.
				bool has_handler = GetPropertyChanging();
				GetPropertyChanging().Remove( value );
				if( has_handler && !GetPropertyChanging() )
					Module1.oks( GetProxy() );
				GC.KeepAlive( this );
			}
		} // END event PropertyChanging

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanging( object sender, Jaltevio.System.IPropertyChangingEventArgs e )
		{
			// Arguments travel to the list's Invoke as one object array holding sender and event
			// data.
			GetPropertyChanging().Invoke( new object[] { sender, e } );
			GC.KeepAlive( this );
		}
		private WeakMulticastDelegate GetPropertyChanged()
		{
			if( m_PropertyChanged == null )
				m_PropertyChanged = new WeakMulticastDelegate();
			return m_PropertyChanged;
		}
		public virtual event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				// Mirrors the PropertyChanging add, with Module1.okr called for the add and
				// Module1.okq for the last removal.
				bool has_handler = GetPropertyChanged();
				GetPropertyChanged().Add( value );
				if( !has_handler )
					Module1.okr( GetProxy() );
				GC.KeepAlive( this );
			}
			remove
			{
				bool has_handler = GetPropertyChanged();
				GetPropertyChanged().Remove( value );
				if( has_handler && !GetPropertyChanged() )
					Module1.okq( GetProxy() );
				GC.KeepAlive( this );
			}
		} // END event PropertyChanged

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanged( object sender, Jaltevio.System.IPropertyChangedEventArgs e )
		{
			GetPropertyChanged().Invoke( new object[] { sender, e } );
			GC.KeepAlive( this );
		}
		internal Jaltevio.Interop.Template.VariogramNativeProxy* GetProxy()
		{
			// Reads m_proxy directly, so the handle must exist by now; ProxyHandle is the path
			// that creates it.
			Jaltevio.Interop.Template.VariogramNativeProxy* returnValue = m_proxy.Proxy();
			GC.KeepAlive( this );
			return returnValue;
		}
		internal Jaltevio.Interop.Template.VariogramProxyHandle m_proxy = null;
		[global::System.ComponentModel.Browsable( false )]
		[global::System.ComponentModel.ReadOnly( true )]
		[global::System.Diagnostics.DebuggerBrowsable( global::System.Diagnostics.DebuggerBrowsableState.Never )]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				// Lazily created on first access, so callers of ProxyHandle always receive an
				// object.
				if( m_proxy == null )
					m_proxy = new Jaltevio.Interop.Template.VariogramProxyHandle();
				
				return m_proxy;
			}
		}
		internal ParameterNameIndexer m_parameterNameIndexer = null;
		internal ParameterIndexer m_parameterIndexer = null;
		internal SillIndexer m_sillIndexer = null;
		public VariogramBase()
		{
			// The indexers are built once here and each holds this instance, which is why the
			// three indexer properties can simply return the fields.
			m_parameterNameIndexer = new ParameterNameIndexer( this );
			m_parameterIndexer = new ParameterIndexer( this );
			m_sillIndexer = new SillIndexer( this );
		}
		unsafe void ClearProxyHandle()
		{
			{
				// Using the property means a missing handle is created first and then given a null
				// Handle.
				ProxyHandle.Handle = null;
			}
			
			GC.KeepAlive( this );
		}
		/// <summary>
		/// ReadXml invokes this with the number of sill values, ahead of every property and sill
		/// assignment; the base version does nothing.
		/// </summary>
		internal virtual void CreateUnmanagedObject( int variogramCount )
		{
		}
		protected int FunctionType
		{
			get
			{
				return 0;
			}
		}
		public virtual System.LIString Name
		{
			get
			{
				return null;
			}
		}
		
		/// <summary>
		/// With this default of 0, ReadXml applies neither icX nor icY.
		/// </summary>
		public virtual int ParameterCount
		{
			get
			{
				return 0;
			}
		}
		
		public virtual Jaltevio.System.Generic.IReadOnlyIndexer<Jaltevio.System.LIString, int> ParameterName
		{
			get
			{
				return m_parameterNameIndexer;
			}
		}
		
		public virtual Jaltevio.System.Generic.IIndexer<double, int> Parameter
		{
			get
			{
				return m_parameterIndexer;
			}
		}
		
		public virtual Jaltevio.System.Generic.IIndexer<double, int> Sill
		{
			get
			{
				return m_sillIndexer;
			}
		}
		
		public virtual bool IsAnisotropic
		{
			[return:MarshalAs(UnmanagedType.U1)]
			get;
			[param:MarshalAs(UnmanagedType.U1)]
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
			[return:MarshalAs(UnmanagedType.U1)]
			get;
			[param:MarshalAs(UnmanagedType.U1)]
			set;
		}
		
		public virtual object Collection
		{
			get;
			set;
		}
		/// <summary>
		/// The reader must supply Filter, icX, icY, IsAnisotropic, Angle and Anisotropy in that
		/// order, followed by a Sill element. Boolean.Parse and Double.Parse throw on bad text
		/// before any value is applied. Invariant culture makes "2.75" parse identically under
		/// every locale.
		/// </summary>
		public virtual void ReadXml(global::System.Xml.XmlReader r) 
		{
			//  Read Filter:
			bool filter = Boolean.Parse( r.ReadElementString() );
			
			//  Read icX:
			double icX = Double.Parse( r.ReadElementString(), global::System.Globalization.CultureInfo.InvariantCulture );
			
			//  Read icY:
			double icY = Double.Parse( r.ReadElementString(), global::System.Globalization.CultureInfo.InvariantCulture );
			
			//  Read IsAnisotropic:
			bool isAnisotropic = Boolean.Parse( r.ReadElementString() );
			
			//  Read Angle:
			double angle = Double.Parse( r.ReadElementString(), global::System.Globalization.CultureInfo.InvariantCulture );
			
			//  Read Anisotropy:
			double anisotropy = Double.Parse( r.ReadElementString(), global::System.Globalization.CultureInfo.InvariantCulture );
			
			//  Read Sill...
			global::System.Collections.Generic.List< double > values = new global::System.Collections.Generic.List< double >();
			// MoveToContent lands on the Sill element so its Value_ attributes are readable before
			// the element is consumed.
			r.MoveToContent();
			// Counts up from Value_0 and ends at the first absent attribute: three consecutive
			// attributes give three values, while a gap at Value_1 leaves only Value_0.
			for( long i = 0; ; ++i )
			{
				string sValue = r.GetAttribute( string.Format( "Value_{0}", i ) );
				if( sValue == null ) break;
				values.Add( Double.Parse( sValue, global::System.Globalization.CultureInfo.InvariantCulture ) );
			}
			r.ReadStartElement( "Sill" );
			
			// Called before the setters run. Three sill attributes of 1, 4 and 9 produce
			// CreateUnmanagedObject(3), then SetSill(0, 1), SetSill(1, 4) and SetSill(2, 9).
			CreateUnmanagedObject( values.Count );
			
			IsAnisotropic = isAnisotropic;
			Angle         = angle;
			Anisotropy    = anisotropy;
			Filter        = filter;
			
			for( int i=0; i<values.Count; ++i )
			{
				SetSill( i, values[i] );
			}
			
			// Index 0 is left untouched. ParameterCount 2 sets only parameter 1 from icX, and
			// ParameterCount 3 also sets parameter 2 from icY.
			if( ParameterCount > 1 ) SetParameter( 1, icX );
			if( ParameterCount > 2 ) SetParameter( 2, icY );
			
		} // END void ReadXml( XmlReader r )
		protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
		{
			// The finalizer path passes false and leaves the handle alone.
			if( disposing )
			{
				ClearProxyHandle();
			}
		}
		public void Dispose()
		{
			Dispose( true );
			// Dispose(true) has already released the handle, so finalization is suppressed.
			GC.SuppressFinalize( this );
			GC.KeepAlive( this );
		}
		public class ParameterNameIndexer : Jaltevio.System.Generic.IReadOnlyIndexer<Jaltevio.System.LIString, int>
		{
			VariogramBase m_owner = null;
			public ParameterNameIndexer( VariogramBase owner )
			{
				m_owner = owner;
			}
			public virtual Jaltevio.System.LIString this[int axis]
			{
				get
				{
					// Passes the index straight to the owner's GetParameterName; the other
					// indexers forward to GetParameter/SetParameter and GetSill/SetSill the same
					// way.
					Jaltevio.System.LIString returnValue = m_owner.GetParameterName( axis );
					GC.KeepAlive( this );
					return returnValue;
				}
			}
		}
		public class ParameterIndexer : Jaltevio.System.Generic.IIndexer<double, int>
		{
			VariogramBase m_owner = null;
			public ParameterIndexer( VariogramBase owner )
			{
				m_owner = owner;
			}
			public virtual double this[int axis]
			{
				get
				{
					double returnValue = m_owner.GetParameter( axis );
					GC.KeepAlive( this );
					return returnValue;
				}
				set
				{
					m_owner.SetParameter( axis, value );
				}
			}
		}
		public class SillIndexer : Jaltevio.System.Generic.IIndexer<double, int>
		{
			VariogramBase m_owner = null;
			public SillIndexer( VariogramBase owner )
			{
				m_owner = owner;
			}
			public virtual double this[int axis]
			{
				get
				{
					double returnValue = m_owner.GetSill( axis );
					GC.KeepAlive( this );
					return returnValue;
				}
				set
				{
					m_owner.SetSill( axis, value );
				}
			}
		}
	}
}
namespace Jaltevio.Images.Filtering.Kriging.Functions
{
	public unsafe partial class Linear : Jaltevio.Images.Filtering.Kriging.VariogramBase
	{
		/// <summary>
		/// Wraps an existing native block via the base, so no XML is read and CreateUnmanagedObject
		/// is not called on this path.
		/// </summary>
		internal Linear( Jaltevio.System.Template.CppBlockS* unmanagedObject ) : base( unmanagedObject )
		{}
		public Linear( global::System.Xml.XmlReader xmlReader )
		{
			bool allocationSucceeded = false;
			try
			{
				// A throwing ReadXml leaves the flag false, so the finally runs the base
				// Dispose(bool) to clear the proxy handle before the exception propagates.
				this.ReadXml( xmlReader );
				allocationSucceeded = true;
			}
			finally
			{
				if( !allocationSucceeded )
					base.Dispose( true );
			} // END try-finally
		} // END public Linear( XmlReader xmlReader )
		/// <summary>
		/// A null m_proxy is skipped; otherwise the cast reaches the handle's own Dispose.
		/// </summary>
		void DisposeProxy(  )
		{
			if( m_proxy != null )
				( (global::System.IDisposable)m_proxy ).Dispose();
			GC.KeepAlive( this );
		}
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
		{
			// DisposeProxy goes first; the base Dispose in finally still clears the handle if it
			// throws. Finalization skips the proxy and calls the base with false.
			if( disposing )
			{
				try
				{
					DisposeProxy();
				} // END try
				finally
				{
					base.Dispose( true );
				} // END try-finally
			} // END if( disposing )
			else
				base.Dispose( false );
		} // END protected override void Dispose( bool disposing )
	} // END public class Linear
} // END namespace Jaltevio.Images.Filtering.Kriging.Functions
namespace Jaltevio.Interop.Template
{
	internal class VariogramProxyHandle : Jaltevio.Interop.SafeProxyHandle
	{
		/// <summary>
		/// Turns the handle's raw Handle value into a typed VariogramNativeProxy pointer.
		/// </summary>
		internal unsafe global::Jaltevio.Interop.Template.VariogramNativeProxy* Proxy() { return (global::Jaltevio.Interop.Template.VariogramNativeProxy*)Handle; }
		public VariogramProxyHandle()
		{}
	}
}
namespace Jaltevio.Images.Filtering.Kriging.Functions
{
	internal class  Linear_IFunctionRegistration : Jaltevio.Interop.IConversionRegistration
	{
		public Linear_IFunctionRegistration()
		{
		}
	}
}
