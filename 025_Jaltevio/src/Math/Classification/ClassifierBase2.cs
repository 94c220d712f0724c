/*
 * Declares an abstract classifier base that keeps its settings in plain virtual properties and
 * owns an interop proxy, which ProxyHandle creates lazily. It also declares two empty types for
 * the proxy and for a conversion registration. Dispose() runs Dispose(true), which clears the
 * proxy's handle, and then suppresses finalization.
 */
#pragma warning disable 1591

namespace Jaltevio.Math.Classification
{
	using global::System;
	using global::System.ComponentModel;
	using global::System.Diagnostics;
	using global::System.Runtime.InteropServices;
	using global::System.Xml.Serialization;

	using Jaltevio.Interop;

	public abstract partial class ClassifierBase2 : Jaltevio.Interop.IProxyContainer, IClassifier, IDisposable
	{
		internal Jaltevio.Interop.Template.ClassifierBaseProxy m_proxy;
		public virtual int InputCount { get; set; }
		public virtual int[] Subset { get; set; }
		public virtual IRangeD[] FeaturesLimits { get; set; }
		public virtual IRangeD InputRange { get; set; }
		public virtual int UsedClassesCount{ get; }
		public virtual bool[] UsableClasses { get; set; }
		public virtual string[] FeaturesNames { get; set; }
		public virtual string[] ClassNames { get; set; }
		[Browsable(false)]
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				// The proxy is created on the first read and reused after that, so every caller of
				// ProxyHandle sees the same instance.
				if (this.m_proxy == null)
				{
					this.m_proxy = new Jaltevio.Interop.Template.ClassifierBaseProxy();
				}
				return this.m_proxy;
			}
		}
		private unsafe void ResetHandle()
		{
			this.ProxyHandle.Handle = null;
GC.KeepAlive(this);
		}
		public ClassifierBase2()
		{
		}
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Reading ProxyHandle here creates a proxy if none existed, so after this branch runs
			// m_proxy is non-null and its Handle is null.
			if (disposing) {
this.ProxyHandle.Handle = null;
GC.KeepAlive(this);
}
		}

		#region Implementation of IDisposable
		public void Dispose()
		{
			this.Dispose(true);
			global::System.GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion Implementation of IDisposable
	}
}
namespace Jaltevio.Interop.Template
{
	internal class ClassifierBaseProxy : SafeProxyHandle
	{
	}
}
namespace Jaltevio.NeuralNetworks.Classification
{
	internal class IClassifierRegistration : Jaltevio.Interop.IConversionRegistration
	{
	}
}

#pragma warning restore 1591
