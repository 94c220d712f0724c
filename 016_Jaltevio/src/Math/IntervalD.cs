/*
 * Wraps a native interval, which holds one minimum-maximum range per dimension, behind the managed
 * interval interfaces. The internal constructor allocates a 160-byte native record, builds it
 * around this instance and the given native object, stores it in the lazily created proxy handle
 * and then creates the Range indexer. That indexer forwards to the interval's own indexer.
 * PropertyChanging and PropertyChanged keep their handlers in weak delegate lists and register or
 * revoke their native callbacks when a list's Boolean state flips. ToString lists each dimension's
 * bounds in brackets.
 */
namespace Jaltevio.Math
{
	using Jaltevio.Interop;
	using Jaltevio.System;
	using Jaltevio.System.Generic;
	using System = global::System;
	using GC = global::System.GC;
	
	
	#region Range
	public partial class IntervalD
	{
/// <include
///		file='Header.Include.xml'
///		path='Jaltevio/IntervalD[@name="member" and @fullname="Range"]/*'
///	/>
		[System.ComponentModel.Description("TODO")]
		public virtual IIndexer<IRangeD, System.Int32> Range
		{
			// Set in the constructor after the native handle, so it is available once construction
			// completes.
			get { return m_rangeIndexer; }
		}
		/// <summary>
		/// Reads and writes pass straight to the owning interval's indexer with the same band
		/// number, so both views see the same ranges.
		/// </summary>
		public class RangeIndexer : IIndexer<IRangeD, System.Int32>
		{
			private IntervalD m_owner;
			public RangeIndexer(IntervalD owner)
			{
				m_owner = owner;
			}
			public virtual IRangeD this[System.Int32 band]
			{
				set { m_owner[band] = value; }
				get
				{
					IRangeD returnValue = m_owner[band];
					// Keeps the indexer reachable until the owner's getter has returned.
					GC.KeepAlive(this);
					return returnValue;
				}
			}
		}
	}
	#endregion
}
namespace Jaltevio.Math
{
	using Jaltevio.Interop;
	using Jaltevio.System;
	using System = global::System;
	using GC = global::System.GC;
	
	
	#region Events
	
	public partial class IntervalD
	{
		/// <summary>
		/// Weak list of PropertyChanging handlers, created on first use by GetPropertyChanging,
		/// even by a remove or raise that comes first.
		/// </summary>
		private WeakMulticastDelegate m_PropertyChanging;
		private WeakMulticastDelegate GetPropertyChanging()
		{
			if( m_PropertyChanging == null )
			{
				m_PropertyChanging = new WeakMulticastDelegate();
			}
			return m_PropertyChanging;
		}
		public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				Jaltevio.Interop.Template.StreamMap* unmanagedObject;
				System.Boolean wasRegistered;
				// The native PropertyChanging callback is registered only when the list converted
				// to false before this handler was added, so later subscriptions reuse it.
				wasRegistered = GetPropertyChanging();
				GetPropertyChanging().Add( (System.Delegate)value );
				if ( ! wasRegistered )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RegisterIntervalPropertyChanging( unmanagedObject );
				}
				
				GC.KeepAlive(this);
			}
			remove
			{
				const System.Boolean InvocationListModified = true;
				Jaltevio.Interop.Template.StreamMap* unmanagedObject;
				System.Boolean wasRegistered;
				wasRegistered = GetPropertyChanging();
				GetPropertyChanging().Remove( (System.Delegate)value );
				// Revokes the native callback only when the list converted to true before this
				// removal and converts to false after it.
				if( ( wasRegistered == InvocationListModified ) && ( ! GetPropertyChanging() ) )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RevokeIntervalPropertyChanging( unmanagedObject );
				}
				GC.KeepAlive(this);
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanging ( System.Object sender, IPropertyChangingEventArgs e )
		{
			// Handlers receive sender and e as a two-element argument array.
			GetPropertyChanging().Invoke( new object[]
			{
				sender,
				e
			} );
			
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Weak list of PropertyChanged handlers, created lazily like the PropertyChanging list.
		/// </summary>
		private WeakMulticastDelegate m_PropertyChanged;
		private WeakMulticastDelegate GetPropertyChanged()
		{
			if( m_PropertyChanged == null )
			{
				m_PropertyChanged = new WeakMulticastDelegate();
			}
			return m_PropertyChanged;
		}
		public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				Jaltevio.Interop.Template.StreamMap* unmanagedObject;
				System.Boolean wasRegistered;
				// Registers the native PropertyChanged callback only when the pre-add state is
				// false.
				wasRegistered = GetPropertyChanged();
				GetPropertyChanged().Add( (System.Delegate)value );
				if ( ! wasRegistered )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RegisterIntervalPropertyChanged( unmanagedObject );
				}
				
				GC.KeepAlive(this);
			}
			remove
			{
				const System.Boolean InvocationListModified = true;
				Jaltevio.Interop.Template.StreamMap* unmanagedObject;
				System.Boolean wasRegistered;
				wasRegistered = GetPropertyChanged();
				GetPropertyChanged().Remove( (System.Delegate)value );
				// Revokes the native PropertyChanged callback only on a true-to-false change
				// caused by this removal.
				if( ( wasRegistered == InvocationListModified ) && ( ! GetPropertyChanged() ) )
				{
					unmanagedObject = m_proxy.Proxy();
					
					GC.KeepAlive( this );
					Module1.RevokeIntervalPropertyChanged( unmanagedObject );
				}
				GC.KeepAlive(this);
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		public virtual void raise_PropertyChanged ( System.Object sender, IPropertyChangedEventArgs e )
		{
			GetPropertyChanged().Invoke( new object[]
			{
				sender,
				e
			} );
			
			GC.KeepAlive(this);
		}

	}
	#endregion
}
namespace Jaltevio.Math
{
	using Jaltevio.Interop;
	using Jaltevio.System;
	using System = global::System;
	using GC = global::System.GC;
	
	
	#region IntervalD
	
	public partial class IntervalD : Jaltevio.Interop.IProxyContainer, IIntervalD, Jaltevio.System.IPropertyChangeEvents, System.ICloneable, System.IFormattable, System.IDisposable
	{
		/// <summary>
		/// Created on the first read of ProxyHandle, which the constructor performs before anything
		/// reads m_proxy.
		/// </summary>
		private Jaltevio.Interop.Template.IntervalProxyHandle m_proxy;
		private RangeIndexer m_rangeIndexer;
		#region ProxyContainer Members
		internal unsafe Jaltevio.Interop.Template.StreamMap* GetProxy()
		{
			// Reinterprets the stored handle as the native record pointer.
			Jaltevio.Interop.Template.StreamMap* returnValue = m_proxy.Proxy();
			
			GC.KeepAlive( this );
			return returnValue;
		}
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.ReadOnly( true )]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				// Lazily creates the handle object, so this getter does not return null.
				if( m_proxy == null )
				{
					m_proxy = new Jaltevio.Interop.Template.IntervalProxyHandle();
				}
				return m_proxy;
			}
		}
		#endregion
		public override System.String ToString()
		{
			// Null format and provider are passed on to each bound's ToString.
			return ToString( null, null );
		}
		public virtual System.String ToString(System.String format, System.IFormatProvider formatProvider)
		{
			System.String returnValue = System.String.Empty;
			// The separator both splits the two bounds and follows each bracketed pair.
			System.String listSeparator = Jaltevio.System.StringConversionHelper.ListSeparator;
			returnValue = System.String.Empty;
			{
				int index = 0;
				for( ; index < Dimension; ++index )
				{
					// Each pass appends a bracketed pair plus a trailing separator. With separator
					// ',' and ranges 0..1 and 2..3 this builds '[0,1],[2,3],'.
					returnValue = System.String.Format( "{0}[{2}{1}{3}]{1}", returnValue, listSeparator, this[index].Minimum.ToString( format, formatProvider ), this[index].Maximum.ToString( format, formatProvider ), listSeparator );
				}
			}
			{
				// Drops the final separator, giving '[0,1],[2,3]'. With Dimension 0 the string is
				// empty, and Max keeps the substring length at 0 instead of a negative value.
				System.String returnValue_ = returnValue.Substring( 0, System.Math.Max( 0, returnValue.Length - listSeparator.Length ) );
				GC.KeepAlive( this );
				return returnValue_;
			}
		}
		internal unsafe IntervalD(Jaltevio_.System.Template.NativeHandle74* unmanagedObject)
			: base()
		{
			// The 160-byte block goes to Module1.delete only if ConstructIntervalD throws; a null
			// allocation leaves the handle holding null.
			Jaltevio.Interop.Template.StreamMap* allocated = ((Jaltevio.Interop.Template.StreamMap*)Module1.@new(160ul));
			System.Boolean constructed = false;
			Jaltevio.Interop.Template.StreamMap* newHandle;
			try
			{
				if( allocated != null )
				{
					newHandle = Module1.ConstructIntervalD( allocated, this, unmanagedObject, true, 1 );
				}
				else
				{
					newHandle = null;
				}
				// Set only after construction returns, so an exception leaves it false and the
				// finally clause frees the block.
				constructed = true;
			}
			finally
			{
				if( ! constructed )
				{
					Module1.delete( allocated, 160ul );
				}
			}
			// Reading ProxyHandle creates m_proxy before the handle is stored.
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)newHandle;
			#region Initialize Indexers
			// Created only after the handle is stored, so the indexer never sees an interval
			// without its native record.
			m_rangeIndexer = new RangeIndexer( this );
			#endregion
		}
		#region Dispose
		protected virtual unsafe void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean disposing)
		{
			// Only an explicit dispose clears the stored handle; a call with disposing false does
			// nothing here.
			if( disposing )
			{
				ProxyHandle.Handle = null;
				GC.KeepAlive( this );
			}
		}
		public void Dispose()
		{
			Dispose( true );
			// Removes this object from the finalization queue once Dispose(true) has run.
			System.GC.SuppressFinalize( this );
			System.GC.KeepAlive( this );
		}
		#endregion
	}
	
	#endregion
}
namespace Jaltevio.Interop.Template
{
	internal class IntervalProxyHandle : SafeProxyHandle
	{
	    /// <summary>
	    /// Reinterprets the stored Handle as a StreamMap pointer, for the event accessors and
	    /// GetProxy.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.Template.StreamMap* Proxy() { return (global::Jaltevio.Interop.Template.StreamMap*)Handle; }
		public IntervalProxyHandle()
		{
		}
	}
}
namespace Jaltevio.Math
{
	using Jaltevio.Interop;
	
	#region ConversionRegistration
	/// <summary>
	/// Declares no members beyond an empty constructor.
	/// </summary>
	internal class IIntervalDRegistration : Jaltevio.Interop.IConversionRegistration
	{
		public IIntervalDRegistration()
		{
		}
	}
	
	#endregion
}
