/*
 * Kriging model functions are exposed here as managed wrappers around a native proxy handle.
 * ModelBase keeps two handler lists for property-change events, each created on first use. It
 * passes the native proxy pointer to Module1 routines when a list's bool value changes across an
 * add or remove. Three indexer objects, built in the constructor, forward parameter,
 * parameter-name and sill access to the owner's get and set methods. ReadXml restores state in a
 * fixed element order, sizes the native object by the sill count, then applies the values it read;
 * Nugget builds itself from XML and disposes its proxy handle before the base clears it.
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
	public abstract unsafe partial class ModelBase : global::System.IDisposable, Jaltevio.Interop.IProxyContainer, Jaltevio.Images.Filtering.Kriging.IFunction, Jaltevio.System.Collections.ICollectionItem, Jaltevio.System.IPropertyChangeEvents, Jaltevio.System.Serialization.Xml.ISerializable
	{
		/// <summary>
		/// Both lists stay null until first needed, so code must reach them through the Get methods
		/// below rather than through the fields.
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
				// The list's bool conversion is read before the add, so Module1.omk runs only when
				// that value was false beforehand; later adds make no native call.
				bool has_handler = GetPropertyChanging();
				GetPropertyChanging().Add( value );
				if( !has_handler )
					Module1.omk( GetProxy() );
				// KeepAlive holds this object until the native call has used the pointer taken
				// from its proxy handle.
				GC.KeepAlive( this );
			}
			remove
			{
				// Module1.omj runs only when the bool value was true before the removal and is
				// false after it, mirroring the add path.
				bool has_handler = GetPropertyChanging();
				GetPropertyChanging().Remove( value );
				if( has_handler && !GetPropertyChanging() )
					Module1.omj( GetProxy() );
				GC.KeepAlive( this );
			}
		} // END event PropertyChanging

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanging( object sender, Jaltevio.System.IPropertyChangingEventArgs e )
		{
			// Sender and arguments are packed into one object array for the list's Invoke.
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
				// Same rule as PropertyChanging, using Module1.omi for the add and Module1.omh for
				// the last removal.
				bool has_handler = GetPropertyChanged();
				GetPropertyChanged().Add( value );
				if( !has_handler )
					Module1.omi( GetProxy() );
				GC.KeepAlive( this );
			}
			remove
			{
				bool has_handler = GetPropertyChanged();
				GetPropertyChanged().Remove( value );
				if( has_handler && !GetPropertyChanged() )
					Module1.omh( GetProxy() );
				GC.KeepAlive( this );
			}
		} // END event PropertyChanged

		[global::System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanged( object sender, Jaltevio.System.IPropertyChangedEventArgs e )
		{
			GetPropertyChanged().Invoke( new object[] { sender, e } );
			GC.KeepAlive( this );
		}
		internal Jaltevio.Interop.Template.ModelNativeProxy* GetProxy()
		{
			// Reinterprets the handle's raw value as the native proxy pointer; unlike ProxyHandle,
			// this reads m_proxy directly and does not create it, so the handle must already
			// exist.
			Jaltevio.Interop.Template.ModelNativeProxy* returnValue = m_proxy.Proxy();
			GC.KeepAlive( this );
			return returnValue;
		}
		internal Jaltevio.Interop.Template.ModelProxyHandle m_proxy = null;
		[global::System.ComponentModel.Browsable( false )]
		[global::System.Diagnostics.DebuggerBrowsable( global::System.Diagnostics.DebuggerBrowsableState.Never )]
		[global::System.ComponentModel.ReadOnly( true )]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				// Created lazily, so reading ProxyHandle never returns null, even before any
				// native object is attached.
				if( m_proxy == null )
					m_proxy = new Jaltevio.Interop.Template.ModelProxyHandle();
				
				return m_proxy;
			}
		}
		internal ParameterNameIndexer m_parameterNameIndexer = null;
		internal ParameterIndexer m_parameterIndexer = null;
		internal SillIndexer m_sillIndexer = null;
		public ModelBase()
		{
			// Each indexer keeps a back reference to this instance, so the same three objects
			// serve for the whole lifetime of the model.
			m_parameterNameIndexer = new ParameterNameIndexer( this );
			m_parameterIndexer = new ParameterIndexer( this );
			m_sillIndexer = new SillIndexer( this );
		}
		unsafe void ClearProxyHandle()
		{
			{
				// Goes through ProxyHandle rather than m_proxy, so if no handle exists yet one is
				// created just to have its Handle set to null.
				ProxyHandle.Handle = null;
			}
			
			GC.KeepAlive( this );
		}
		/// <summary>
		/// Empty here; ReadXml calls it with the number of sill values read, before any property or
		/// sill is set, so a derived type can allocate its native object at that size.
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
		/// Base default of 0 makes ReadXml skip both parameter assignments unless a derived type
		/// overrides it.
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
		/// Elements must arrive in this exact order: Filter, icX, icY, IsAnisotropic, Angle,
		/// Anisotropy, then Sill. Each value is parsed at once, so a malformed one throws before
		/// anything is applied. Numbers use InvariantCulture, so "0.5" reads the same under any
		/// locale.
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
			// Positions the reader on the Sill element so its attributes can be queried before
			// ReadStartElement consumes it.
			r.MoveToContent();
			// Probes Value_0, Value_1 and so on, stopping at the first missing index: Value_0 and
			// Value_2 without Value_1 yield one value.
			for( long i = 0; ; ++i )
			{
				string sValue = r.GetAttribute( string.Format( "Value_{0}", i ) );
				if( sValue == null ) break;
				values.Add( Double.Parse( sValue, global::System.Globalization.CultureInfo.InvariantCulture ) );
			}
			r.ReadStartElement( "Sill" );
			
			// Sizing comes before any setter. With Value_0="1.5" and Value_1="2" this receives 2,
			// then SetSill(0, 1.5) and SetSill(1, 2) follow.
			CreateUnmanagedObject( values.Count );
			
			IsAnisotropic = isAnisotropic;
			Angle         = angle;
			Anisotropy    = anisotropy;
			Filter        = filter;
			
			for( int i=0; i<values.Count; ++i )
			{
				SetSill( i, values[i] );
			}
			
			// icX goes to parameter 1 and icY to parameter 2, each only when the count covers that
			// index; parameter 0 is never set from XML, and with ParameterCount 3 both are
			// applied.
			if( ParameterCount > 1 ) SetParameter( 1, icX );
			if( ParameterCount > 2 ) SetParameter( 2, icY );
			
		} // END void ReadXml( XmlReader r )
		protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
		{
			// Only an explicit dispose clears the handle; the finalizer path (false) does nothing
			// here.
			if( disposing )
			{
				ClearProxyHandle();
			}
		}
		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
			GC.KeepAlive( this );
		}
		public class ParameterNameIndexer : Jaltevio.System.Generic.IReadOnlyIndexer<Jaltevio.System.LIString, int>
		{
			ModelBase m_owner = null;
			public ParameterNameIndexer( ModelBase owner )
			{
				m_owner = owner;
			}
			public virtual Jaltevio.System.LIString this[int axis]
			{
				get
				{
					// Forwards the index to the owner unchanged; the parameter and sill indexers
					// below do the same for their get and set.
					Jaltevio.System.LIString returnValue = m_owner.GetParameterName( axis );
					GC.KeepAlive( this );
					return returnValue;
				}
			}
		}
		public class ParameterIndexer : Jaltevio.System.Generic.IIndexer<double, int>
		{
			ModelBase m_owner = null;
			public ParameterIndexer( ModelBase owner )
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
			ModelBase m_owner = null;
			public SillIndexer( ModelBase owner )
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
	public unsafe partial class Nugget : Jaltevio.Images.Filtering.Kriging.ModelBase
	{
		public Nugget( global::System.Xml.XmlReader xmlReader )
		{
			bool allocationSucceeded = false;
			try
			{
				// If ReadXml throws, the flag stays false and the finally calls the base
				// Dispose(bool) directly, clearing the proxy handle; the exception still reaches
				// the caller.
				this.ReadXml( xmlReader );
				allocationSucceeded = true;
			}
			finally
			{
				if( !allocationSucceeded )
					base.Dispose( true );
			} // END try-finally
		} // END public Nugget( XmlReader xmlReader )
		void DisposeProxy(  )
		{
			( (global::System.IDisposable)m_proxy ).Dispose();
			GC.KeepAlive( this );
		}
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
		{
			// The base Dispose sits in finally so the handle is cleared even if disposing the
			// proxy throws; the finalizer path goes straight to the base.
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
	} // END public class Nugget
} // END namespace Jaltevio.Images.Filtering.Kriging.Functions
namespace Jaltevio.Interop.Template
{
	internal class ModelProxyHandle : Jaltevio.Interop.SafeProxyHandle
	{
		/// <summary>
		/// Casts the SafeProxyHandle's Handle value to a typed native pointer.
		/// </summary>
		internal unsafe global::Jaltevio.Interop.Template.ModelNativeProxy* Proxy() { return (global::Jaltevio.Interop.Template.ModelNativeProxy*)Handle; }
		public ModelProxyHandle()
		{}
	}
}
namespace Jaltevio.Images.Filtering.Kriging.Functions
{
	internal class  Nugget_IFunctionRegistration : Jaltevio.Interop.IConversionRegistration
	{
		public Nugget_IFunctionRegistration()
		{
		}
	}
}
