/*
 * Wraps a native profile in a managed object joined to a native proxy block that the constructor
 * makes. Per-series data is reached through small indexer objects; each holds the owning Profile
 * and forwards every read or write to one of its Get or Set methods. Series and x series are
 * read-only arrays indexed by int, bounds and x bounds are readable and writable ranges indexed by
 * int, and coordinates are indexed by long. Dispose clears the proxy handle.
 */
using System;
using Jaltevio.Interop;
using Jaltevio;
using Jaltevio.Geometry;
using Jaltevio.Math;
using Jaltevio.System.Collections;
using Jaltevio.System.Generic;
using Jaltevio.Charts;

namespace Jaltevio.Measurements
{
	/// <summary>
	/// Represents a profile, i.e., a two-dimensional array of values that each have their own x coordinate. The profile provides three pieces of information for each series: First, a pair of one-dimensional arrays composed from the series of x and y values, second, a two-dimensional coordinate array of x and y values, and third, x and y bounds.
	/// </summary>
	public partial class Profile : IProxyContainer, IProfile, IChartable2D, IDisposable
	{
		/// <summary>
		/// Returns the indexer set at construction; the getter never builds one.
		/// </summary>
		public virtual IIndexer<ICoordinates,long> Coordinates
		{
			get
			{
				return m_coordinatesIndexer;
			}
		}

		public virtual IReadOnlyIndexer<double[],int> Series
		{
			get
			{
				return m_seriesIndexer;
			}
		}

		public virtual IReadOnlyIndexer<double[],int> XSeries
		{
			get
			{
				return m_xSeriesIndexer;
			}
		}

		public virtual IIndexer<IRangeD,int> Bounds
		{
			get
			{
				return m_boundsIndexer;
			}
		}

		public virtual IIndexer<IRangeD,int> XBounds
		{
			get
			{
				return m_xBoundsIndexer;
			}
		}

		/// <summary>
		/// Creates four of the five indexers. The coordinates indexer is made separately by
		/// Initialize and the constructor, so calling this alone leaves Coordinates unchanged.
		/// </summary>
		private void InitializeIndexers()
		{
			m_seriesIndexer = new SeriesIndexer(this);
			m_xSeriesIndexer = new XSeriesIndexer(this);
			m_boundsIndexer = new BoundsIndexer(this);
			m_xBoundsIndexer = new XBoundsIndexer(this);
		}

		/// <summary>
		/// The finally keeps this alive until the pointer has been read from the handle.
		/// </summary>
		internal unsafe Jaltevio.Interop.Template.NativeBlock25 * GetProxy()
		{
			Jaltevio.Interop.Template.NativeBlock25 * proxy = m_proxy.Proxy();
			try
			{
				return proxy;
			}
			finally
			{
				GC.KeepAlive(this);
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.Browsable(false)]
		public virtual Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if(m_proxy == null)
				{
					m_proxy = new Interop.Template.ProfileProxyHandle();
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// Holds only its owner, so each read reaches the Profile's current data rather than a
		/// copy.
		/// </summary>
		public class SeriesIndexer : IReadOnlyIndexer<double[],int>
		{
			private Profile m_owner;

			public SeriesIndexer(Profile owner)
			{
				m_owner = owner;
			}

			/// <summary>
			/// Forwards to GetSeries on the owner; this indexer checks no range itself.
			/// </summary>
			public virtual double[] this[int seriesIndex]
			{
				get
				{
					double[] series = m_owner.GetSeries(seriesIndex);
					GC.KeepAlive(this);
					return series;
				}
			}
		}

		public class XSeriesIndexer : IReadOnlyIndexer<double[],int>
		{
			private Profile m_owner;

			public XSeriesIndexer(Profile owner)
			{
				m_owner = owner;
			}

			public virtual double[] this[int seriesIndex]
			{
				get
				{
					double[] xSeries = m_owner.GetXSeries(seriesIndex);
					GC.KeepAlive(this);
					return xSeries;
				}
			}
		}

		public class BoundsIndexer : IIndexer<IRangeD,int>
		{
			private Profile m_owner;

			public BoundsIndexer(Profile owner)
			{
				m_owner = owner;
			}

			/// <summary>
			/// A set forwards to SetBounds on the owner with the same series index.
			/// </summary>
			public virtual IRangeD this[int seriesIndex]
			{
				get
				{
					IRangeD bounds = m_owner.GetBounds(seriesIndex);
					GC.KeepAlive(this);
					return bounds;
				}
				set
				{
					m_owner.SetBounds(seriesIndex, value);
				}
			}
		}

		public class XBoundsIndexer : IIndexer<IRangeD,int>
		{
			private Profile m_owner;

			public XBoundsIndexer(Profile owner)
			{
				m_owner = owner;
			}

			/// <summary>
			/// Reads and writes go through GetXBounds and SetXBounds, separate from the y bounds.
			/// </summary>
			public virtual IRangeD this[int seriesIndex]
			{
				get
				{
					IRangeD xBounds = m_owner.GetXBounds(seriesIndex);
					GC.KeepAlive(this);
					return xBounds;
				}
				set
				{
					m_owner.SetXBounds(seriesIndex, value);
				}
			}
		}

		public class CoordinatesIndexer : IIndexer<ICoordinates,long>
		{
			private Profile m_owner;

			public CoordinatesIndexer(Profile owner)
			{
				m_owner = owner;
			}

			/// <summary>
			/// Indexed by long rather than int, matching the owner's GetCoordinates and
			/// SetCoordinates.
			/// </summary>
			public virtual ICoordinates this[long index]
			{
				get
				{
					ICoordinates coordinates = m_owner.GetCoordinates(index);
					GC.KeepAlive(this);
					return coordinates;
				}
				set
				{
					m_owner.SetCoordinates(index, value);
				}
			}
		}

		private unsafe void ReleaseProxy()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Builds all five indexers, the same set the constructor creates.
		/// </summary>
		private void Initialize()
		{
			InitializeIndexers();
			m_coordinatesIndexer = new CoordinatesIndexer(this);
		}

		/// <summary>
		/// Only a call with disposing true clears the handle.
		/// </summary>
		protected virtual unsafe void Dispose(bool disposing)
		{
			if(disposing)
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

		private Interop.Template.ProfileProxyHandle m_proxy;

		private SeriesIndexer m_seriesIndexer;

		private XSeriesIndexer m_xSeriesIndexer;

		private BoundsIndexer m_boundsIndexer;

		private XBoundsIndexer m_xBoundsIndexer;

		private CoordinatesIndexer m_coordinatesIndexer;

		/// <summary>
		/// Allocates the native block, builds the proxy from it with this and unmanagedObject,
		/// stores the handle, then creates the indexers. If any of these steps throws, including
		/// indexer creation, the block is freed with its allocation size and the exception is
		/// rethrown.
		/// </summary>
		internal unsafe Profile(Jaltevio_.System.Template.UnmanagedProfile * unmanagedObject)
		{
			var nativeMemory = (Jaltevio.Interop.Template.NativeBlock25*)Module1.@new(96u);
			try
			{
				Jaltevio.Interop.Template.NativeBlock25* proxy;
				if(nativeMemory != null)
				{
					proxy = Module1.baga(nativeMemory, this, unmanagedObject, true, 1);
				}
				else
				{
					proxy = null;
				}
				ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
				InitializeIndexers();
				m_coordinatesIndexer = new CoordinatesIndexer(this);
			}
			catch
			{
				if(nativeMemory != null)
				{
					Module1.delete((void*)nativeMemory, 96u);
				}
				throw;
			}
		}
	}
}

namespace Jaltevio.Interop.Template
{
	internal class ProfileProxyHandle : SafeProxyHandle
	{
	    /// <summary>
	    /// Reinterprets the stored handle as the block pointer without any check.
	    /// </summary>
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock25* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock25*)Handle; }
		public ProfileProxyHandle()
		{
		}
	}
}
