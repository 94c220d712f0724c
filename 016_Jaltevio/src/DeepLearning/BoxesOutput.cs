/*
 * Wraps a native object in a managed class. The internal constructor allocates a 96-byte native
 * block, initializes it through Module1.aycs with this instance and a NativeStub27 pointer, and
 * stores the result in a proxy handle that is created on first use. GetProxy reads that pointer
 * back as a NativeBlock04, and Dispose(true) sets the handle to null.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Jaltevio.DeepLearning
{
	public partial class BoxesOutput : Interop.IProxyContainer, IBoxesOutput, IDisposable
	{
		//! @name Proxy Cache Field
		//! @{

		private Interop.Template.NativeProxyHandle m_proxy;

		private object[] m_inputTags;

		//! @}

		//! @name Properties
		//! @{

		public virtual object[] InputTags
		{
			get
			{
				return this.m_inputTags;
			}
			set
			{
				this.m_inputTags = value;
			}
		}

		/// <summary>
		/// Reads through the m_proxy field directly, not through ProxyHandle; GC.KeepAlive keeps
		/// this instance reachable until the pointer has been read.
		/// </summary>
		internal unsafe Interop.Template.NativeBlock04* GetProxy()
		{
			var result = (Interop.Template.NativeBlock04*)this.m_proxy.Proxy();
			GC.KeepAlive(this);
			return result;
		}

		[Browsable(false)]
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual unsafe Interop.SafeProxyHandle ProxyHandle
		{
			// Creates the handle on first access, so the constructor's assignment through this
			// property always finds one.
			get
			{
				if (this.m_proxy is null)
				{
					m_proxy = new Interop.Template.NativeProxyHandle();
				}
				return this.m_proxy;
			}
		}

		//! @}

		//! @name Construction and Destruction
		//! @{

		internal unsafe BoxesOutput(Jaltevio.System.Template.NativeStub27* unmanagedObject)
		{
			var c_wrapper = (Interop.Template.NativeBlock04*)(Module1.@new(96ul));
			Interop.Template.NativeBlock04* managedObject;
			// Stays true only until Module1.aycs returns, so the finally block frees the 96 bytes
			// if initialization throws and keeps them once it succeeds.
			var delete_c_wrapper = true;
			try
			{
				if (!(c_wrapper is null))
				{
					managedObject = Module1.aycs(c_wrapper, this, unmanagedObject, true, 1);
					delete_c_wrapper = false;
				}
				else
				{
					// When the allocation returns null, the handle below is set to a null pointer.
					managedObject = null;
					delete_c_wrapper = false;
				}
			}
			finally
			{
				if (delete_c_wrapper)
				{
					Module1.delete(c_wrapper, 96ul);
				}
			}
			this.ProxyHandle.Handle = &*((Jaltevio_.Interop.IProxy*)(managedObject));
			GC.KeepAlive(this);
		}

		//! @}

		//! @name Cleanup
		//! @{

		private unsafe void __ReleaseUnmanagedProxy()
		{
			this.ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)]bool detachOwnedNative)
		{
			if (detachOwnedNative)
			{
				this.__ReleaseUnmanagedProxy();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		//! @}
	}
}
