/*
 * ClassifierBase is an abstract classifier whose settings are virtual auto-properties kept in
 * backing fields. These cover input count, feature subset and limits, input range, usable classes
 * and names. Its native side is a ClassifierProxyHandle created on the first read of ProxyHandle.
 * Disposing never disposes that handle object; it only clears the handle's pointer, and only when
 * disposing is true.
 */
using System;
using Jaltevio.Interop;

namespace Jaltevio.Math.Classification
{
	public abstract partial class ClassifierBase : IProxyContainer, IClassifier, IDisposable
	{
		#region Private Data

		/// <summary>
		/// Internal rather than private, so other code in the assembly can read or replace the
		/// handle directly.
		/// </summary>
		internal Jaltevio.Interop.Template.ClassifierProxyHandle m_proxy;

		#endregion

		#region Public Constructors

		public ClassifierBase()
		{
		}

		#endregion

		#region Public Properties

		public virtual Int32 InputCount
		{
			get;
			set;
		}

		public virtual Int32[] Subset
		{
			get;
			set;
		}

		public virtual IRangeD[] FeaturesLimits
		{
			get;
			set;
		}

		public virtual IRangeD InputRange
		{
			get;
			set;
		}

		/// <summary>
		/// Publicly get-only; derived classes may set it.
		/// </summary>
		public virtual Int32 UsedClassesCount
		{
			get;
			protected set;
		}

		public virtual Boolean[] UsableClasses
		{
			get;
			set;
		}

		public virtual String[] FeaturesNames
		{
			get;
			set;
		}

		public virtual String[] ClassNames
		{
			get;
			set;
		}

		#endregion

		#region IProxyContainer interface

		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public virtual SafeProxyHandle ProxyHandle
		{
			get
			{
				if (m_proxy == null)
				{
					m_proxy = new Jaltevio.Interop.Template.ClassifierProxyHandle();
				}

				return m_proxy;
			}
		}

		#endregion

		#region IDisposable Members

		private unsafe void Dispose_FreeProxy()
		{
			ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			// The handle is fetched through ProxyHandle, so one is created if missing before its
			// pointer is cleared.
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
