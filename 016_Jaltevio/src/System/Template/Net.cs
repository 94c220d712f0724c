/*
 * Binds native objects to managed wrapper classes. Each wrapper's internal constructor allocates a
 * 96-byte native block, has a Module1 routine build a proxy in it from the wrapper and the given
 * native pointer, and stores that proxy in a lazily created, typed SafeProxyHandle subclass.
 * GetProxy later reads the typed pointer back through that handle, and Dispose clears the handle's
 * pointer. Net also supplies a fixed thumbnail name and image, a lazily created handler list for
 * thumbnail changes, XML reading through its Read method, and collection of the non-null tags of
 * its inputs. The small sequential structs at the top each forward their own pointer to one
 * Module1 routine.
 */
using global::Jaltevio.Interop;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.ComponentModel.Design;
using global::System.Diagnostics;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Drawing.Design;
using global::Jaltevio.Interop.Template;
using global::Jaltevio.System.Template;
using global::System;
using global::Jaltevio.DeepLearning;
using global::System.Xml;
using global::Jaltevio.System;
namespace Jaltevio.System.Template
{
	/// <summary>
	/// Fixes the struct at 8 bytes in sequential layout, so its managed size equals that of its one
	/// long field and a pointer to it can be passed to the Module1 routine as is.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeReleaseA
	{
		private long m_value;

		[SpecialName]
		public unsafe static void ReleaseInstanceA(NativeReleaseA* instance)
		{
			// Passes the caller's pointer straight to Module1.bpvs with no check, so a null
			// pointer reaches that routine unchanged.
			Module1.bpvs(instance);
		}
	}
	
	/// <summary>
	/// Same 8-byte, single-long shape as NativeReleaseA; only the Module1 routine its static method
	/// calls differs.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeReleaseB
	{
		private long m_value;

		[SpecialName]
		public unsafe static void ReleaseInstanceB(NativeReleaseB* instance)
		{
			Module1.bpvu(instance);
		}
	}
	
	/// <summary>
	/// Same shape again; its static method forwards to Module1.bsjn.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeReleaseC
	{
		private long m_value;

		[SpecialName]
		public unsafe static void ReleaseInstanceC(NativeReleaseC* instance)
		{
			Module1.bsjn(instance);
		}
	}
	
	/// <summary>
	/// Same shape; forwards to Module1.bscz.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeReleaseD
	{
		private long m_value;

		[SpecialName]
		public unsafe static void ReleaseInstanceD(NativeReleaseD* instance)
		{
			Module1.bscz(instance);
		}
	}
	
	/// <summary>
	/// Same shape; forwards to Module1.bsed.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeReleaseE
	{
		private long m_value;

		[SpecialName]
		public unsafe static void ReleaseInstanceE(NativeReleaseE* instance)
		{
			Module1.bsed(instance);
		}
	}
	
	/// <summary>
	/// Same shape; forwards to Module1.bsbu.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeReleaseF
	{
		private long m_value;

		[SpecialName]
		public unsafe static void ReleaseInstanceF(NativeReleaseF* instance)
		{
			Module1.bsbu(instance);
		}
	}
	
	/// <summary>
	/// Same shape; forwards to Module1.bsfh.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeReleaseG
	{
		private long m_value;

		[SpecialName]
		public unsafe static void ReleaseInstanceG(NativeReleaseG* instance)
		{
			Module1.bsfh(instance);
		}
	}
	
	/// <summary>
	/// Same shape; forwards to Module1.brzw.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeReleaseH
	{
		private long m_value;

		[SpecialName]
		public unsafe static void ReleaseInstanceH(NativeReleaseH* instance)
		{
			Module1.brzw(instance);
		}
	}
}

namespace Jaltevio.DeepLearning
{
	public partial class ImageOutput : Jaltevio.Interop.IProxyContainer, IImageOutput, IDisposable
	{
		/// <summary>
		/// Created on the first read of ProxyHandle. GetProxy reads this field directly, so it
		/// relies on the constructor having already gone through ProxyHandle.
		/// </summary>
		private Jaltevio.Interop.Template.ImageOutputProxyHandle m_proxy;
		/// <summary>
		/// Plain storage behind InputTags; nothing in this class fills it.
		/// </summary>
		private object[] m_inputTags;

		/// <summary>
		/// Returns the typed native pointer held by the handle. KeepAlive keeps this wrapper
		/// reachable until the pointer has been read, so the garbage collector cannot reclaim it
		/// partway through the call.
		/// </summary>
		unsafe internal Jaltevio.Interop.Template.NativeBlock06* GetProxy()
		{
			Jaltevio.Interop.Template.NativeBlock06* proxy = this.m_proxy.Proxy();
			GC.KeepAlive(this);
			return proxy;
		}

		unsafe internal ImageOutput(Jaltevio.System.Template.NativeStub42* unmanagedObject)
		{
			// Raw 96-byte block from Module1.@new. The same size is passed to Module1.delete
			// below, so the two numbers must change together.
			Jaltevio.Interop.Template.NativeBlock06* memory = (Jaltevio.Interop.Template.NativeBlock06*)Module1.@new(96uL);
			bool constructed = false;
			Jaltevio.Interop.Template.NativeBlock06* proxy;
			try
			{
				// If the allocation returned null, no proxy is built and null is later stored in
				// the handle. Otherwise Module1.ayfz builds the proxy in the block from this
				// wrapper and the native object.
				proxy = memory != null ? Module1.ayfz(memory, this, unmanagedObject, true, 1) : null;
				// Set only after ayfz returns normally. If it throws, the flag stays false and the
				// finally block frees the 96 bytes before the exception propagates, so the block
				// is not leaked.
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(memory, 96uL);
				}
			}
			// Goes through ProxyHandle rather than m_proxy, which creates the handle on first use;
			// GetProxy depends on that.
			this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
			// Keeps the wrapper reachable until the handle holds the proxy, because this object
			// was passed to the native routine above.
			GC.KeepAlive(this);
		}
		
		#region ReleaseProxy
		/// <summary>
		/// Drops the proxy pointer from the handle, the same step as Dispose(true), but without
		/// suppressing finalization.
		/// </summary>
		private unsafe void ReleaseProxy()
		{
			this.ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}
		#endregion
		#region Dispose(bool)
		/// <summary>
		/// Only the disposing path clears the handle. Called with false, it does nothing.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}
		#endregion
		#region Dispose()
		/// <summary>
		/// Clears the handle, then tells the garbage collector not to finalize this object. A
		/// second call sets the handle to null again and has no other effect.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion
		/// <summary>
		/// Get and set with no checks; the array reference is stored as given, including null.
		/// </summary>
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
		/// Lazily creates the typed handle on the first read and returns that same instance
		/// afterwards. The attributes hide it from property grids, designers and debugger views.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if (this.m_proxy == null)
					this.m_proxy = new Jaltevio.Interop.Template.ImageOutputProxyHandle();
				return this.m_proxy;
			}
		}
	}
}
namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Typed view over SafeProxyHandle: Proxy reinterprets the stored Handle as the native block
	/// type that ImageOutput's proxy was built in.
	/// </summary>
	unsafe class ImageOutputProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock06* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock06*)Handle; }
		public ImageOutputProxyHandle()
			: base()
		{
		}
	};
}namespace Jaltevio.DeepLearning
{
	
	/// <summary>
	/// Declares no members of its own; all it has comes from IConversionRegistration.
	/// </summary>
	internal class IImageOutputRegistration : IConversionRegistration
	{
	}
}
namespace Jaltevio.DeepLearning
{
    
	public partial class Net : Jaltevio.Interop.IProxyContainer, INet, IExtendedPropertiesContainer, Jaltevio.System.Serialization.Xml.ISerializable, Jaltevio.Preview.IThumbnailsProvider, IDisposable
    {
		private Jaltevio.Interop.Template.NetProxyHandle m_proxy;
		/// <summary>
		/// Static, so every Net instance shares the single name collection filled by the static
		/// constructor.
		/// </summary>
		private static Jaltevio.System.ILIStringCollection m_previewNames;

		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Jaltevio.System.ILIStringCollection ThumbnailNames
        {
            get
            {
				// Returns the shared collection itself, not a copy, so a change made through one
				// instance is seen by all.
				return Net.m_previewNames;
            }
        }
				
		/// <summary>
		/// Runs once, before Net is first used, and registers a single thumbnail name.
		/// </summary>
		static Net()
		{
			Net.m_previewNames = Module1.CreateLIStringCollection();
			Net.m_previewNames.Add(new Jaltevio.System.LIString("Net.Thumbnail.Default"));
		}

		/// <summary>
		/// Neither ThumbnailNames nor sizes is read. The result always holds one image that
		/// Module1.bfmv makes from the resource named "Net", whatever the arguments are.
		/// </summary>
		public virtual Jaltevio.Images.IImageCollection Thumbnails(Jaltevio.System.ILIStringCollection ThumbnailNames, Jaltevio.Drawing.ISizeCollection sizes)
		{
			global::Jaltevio.Images.IImageCollection thumbnails;

			global::System.Drawing.Bitmap bitmap;
			// The as cast yields null if the resource is missing or is not a Bitmap, and that null
			// goes to bfmv unchanged.
			bitmap = Library.ResourceManager.GetObject("Net") as global::System.Drawing.Bitmap;
			thumbnails = Module1.CreateImageCollection();
			thumbnails.Add(Module1.bfmv(bitmap));
			GC.KeepAlive(this);
			return thumbnails;
		}

		/// <summary>
		/// Created on the first add, remove or raise, so raising with no subscribers still
		/// allocates it.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate m_ThumbnailsChanged;

		/// <summary>
		/// Lazy getter shared by the event accessors and raise_ThumbnailsChanged; each of them goes
		/// through it rather than the field.
		/// </summary>
		private Jaltevio.System.WeakMulticastDelegate GetThumbnailsChanged()
		{
			if (this.m_ThumbnailsChanged == null)
				this.m_ThumbnailsChanged = new Jaltevio.System.WeakMulticastDelegate();
			return this.m_ThumbnailsChanged;
		}

		public virtual event Jaltevio.Preview.PreviewsChangedEventHandler ThumbnailsChanged
		{
			add
			{
				GetThumbnailsChanged().Add(value);
				GC.KeepAlive(this);
			}
			remove
			{
				GetThumbnailsChanged().Remove(value);
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public virtual void raise_ThumbnailsChanged(object sender, Jaltevio.Preview.IPreviewsChangedEventArgs e)
		{
			// Packs sender and e into an object array for Invoke, in the order of the handler's
			// two parameters.
			GetThumbnailsChanged().Invoke(new object[]{sender, e});
			GC.KeepAlive(this);
		}

		unsafe internal Jaltevio.Interop.Template.NativeBlock07* GetProxy()
		{
			Jaltevio.Interop.Template.NativeBlock07* proxy = this.m_proxy.Proxy();
			GC.KeepAlive(this);
			return proxy;
		}

		/// <summary>
		/// Same allocate, build and store sequence as ImageOutput's constructor, here with
		/// Module1.ayha and NativeBlock07. The 96-byte size again appears twice and must stay
		/// matched.
		/// </summary>
		unsafe internal Net(Jaltevio.System.Template.NativeStub30* unmanagedObject)
		{
			Jaltevio.Interop.Template.NativeBlock07* memory = (Jaltevio.Interop.Template.NativeBlock07*)Module1.@new(96uL);
			bool constructed = false;
			Jaltevio.Interop.Template.NativeBlock07* proxy;
			try
			{
				proxy = memory != null ? Module1.ayha(memory, this, unmanagedObject, true, 1) : null;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(memory, 96uL);
				}
			}
			this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Returns the non-null tags of inputs in input order. The inputs array and each of its
		/// elements must be non-null, because Length and Tag are read without checks.
		/// </summary>
		internal object[] GetTags(INetInput[] inputs)
		{
			int count = 0;
			// The first pass only counts the non-null tags, so the result array can be sized
			// exactly.
			for (int index = 0; index < inputs.Length; index++)
			{
				if (inputs[index].Tag != null)
					count++;
			}
			// With no tags, which includes an empty inputs array, the method returns null rather
			// than an empty array.
			if (count != 0)
			{
				object[] tags = new object[count];
				int position = 0;
				// The second pass copies the tags, and position tracks the next free slot. For
				// inputs tagged a, null and b, count is 2 and the result is {a, b}.
				for (int index = 0; index < inputs.Length; index++)
				{
					INetInput input = inputs[index];
					if (input.Tag != null)
					{
						tags[position] = input.Tag;
						position++;
					}
				}
				GC.KeepAlive(this);
				return tags;
			}
			GC.KeepAlive(this);
			return null;
		}
		
		#region ReadXml()
		public virtual void ReadXml(XmlReader r)
		{
			// ReadOuterXml returns the current element with its markup as one string and moves the
			// reader past that element. The string is then handed to Read.
			Read(r.ReadOuterXml());
			GC.KeepAlive(this);
		}
		#endregion
		#region WriteXml()
		public virtual void WriteXml(XmlWriter w)
		{
		}
		#endregion
		#region ReleaseProxy
		/// <summary>
		/// Same handle clearing as Dispose(true), without suppressing finalization.
		/// </summary>
		private unsafe void ReleaseProxy()
		{
			this.ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}
		#endregion
		#region Dispose(bool)
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}
		#endregion
		#region Dispose()
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion
		[Browsable(false)]
        [ReadOnly(true)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
        {
            get
            {
                // Lazy creation of the typed handle, as in ImageOutput; the constructor relies on
                // it before GetProxy can work.
                if (this.m_proxy == null)
					this.m_proxy = new Jaltevio.Interop.Template.NetProxyHandle();
                return this.m_proxy;
            }
        }
    }
}
namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Proxy reinterprets Handle as the NativeBlock07 that Net's constructor built.
	/// </summary>
	unsafe class NetProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock07* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock07*)Handle; }
		public NetProxyHandle()
			: base()
		{
		}
	};
}namespace Jaltevio.DeepLearning
{
	
	/// <summary>
	/// Declares no members of its own.
	/// </summary>
	internal class INetRegistration : IConversionRegistration
	{
	}
}
namespace Jaltevio.DeepLearning
{
	public class NetInput : Jaltevio.Interop.IProxyContainer, INetInput, IDisposable
    {
		private Jaltevio.Interop.Template.NetInputProxyHandle m_proxy;
		/// <summary>
		/// Backing field for Tag. Net.GetTags skips inputs whose Tag is null, so null here means
		/// the input contributes nothing to that result.
		/// </summary>
		private object tag;

		/// <summary>
		/// Stored and returned as given, with no checks.
		/// </summary>
		public virtual object Tag
		{
			get
			{
				return this.tag;
			}
			set
			{
				this.tag = value;
			}
		}

		unsafe internal Jaltevio.Interop.Template.NativeBlock08* GetProxy()
		{
			Jaltevio.Interop.Template.NativeBlock08* proxy = this.m_proxy.Proxy();
			GC.KeepAlive(this);
			return proxy;
		}

		/// <summary>
		/// Builds its proxy in a 96-byte block through Module1.ayjh. The block is freed only if
		/// that call throws, and a null allocation leaves the handle holding null.
		/// </summary>
		unsafe internal NetInput(Jaltevio.System.Template.NativeStub32* unmanagedObject)
		{
			Jaltevio.Interop.Template.NativeBlock08* memory = (Jaltevio.Interop.Template.NativeBlock08*)Module1.@new(96uL);
			bool constructed = false;
			Jaltevio.Interop.Template.NativeBlock08* proxy;
			try
			{
				proxy = memory != null ? Module1.ayjh(memory, this, unmanagedObject, true, 1) : null;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(memory, 96uL);
				}
			}
			// Creates the handle through ProxyHandle, which GetProxy needs before it can read
			// m_proxy.
			this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
			GC.KeepAlive(this);
		}
		
		#region ReleaseProxy
		private unsafe void ReleaseProxy()
		{
			this.ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}
		#endregion
		#region Dispose(bool)
		/// <summary>
		/// Only the disposing path clears the handle; with false, nothing happens.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}
		#endregion
		#region Dispose()
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[Browsable(false)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if (this.m_proxy == null)
					this.m_proxy = new Jaltevio.Interop.Template.NetInputProxyHandle();
				return this.m_proxy;
			}
		}
	}
}
namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Proxy reinterprets Handle as the NativeBlock08 built for NetInput.
	/// </summary>
	unsafe class NetInputProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock08* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock08*)Handle; }
		public NetInputProxyHandle()
			: base()
		{
		}
	};
}namespace Jaltevio.DeepLearning
{
	
	internal class INetInputRegistration : IConversionRegistration
	{
	}
}
namespace Jaltevio.DeepLearning
{
    
	public partial class ScalarOutput : Jaltevio.Interop.IProxyContainer, IScalarOutput, IDisposable
    {
		private Jaltevio.Interop.Template.ScalarOutputProxyHandle m_proxy;
		private object[] m_inputTags;

		unsafe internal Jaltevio.Interop.Template.NativeBlock09* GetProxy()
		{
			Jaltevio.Interop.Template.NativeBlock09* proxy = this.m_proxy.Proxy();
			GC.KeepAlive(this);
			return proxy;
		}

		/// <summary>
		/// Same construction sequence as the other wrappers, with Module1.aykg and NativeBlock09;
		/// its native argument is a Block8Part04 pointer.
		/// </summary>
		unsafe internal ScalarOutput(Jaltevio.System.Template.Block8Part04* unmanagedObject)
		{
			Jaltevio.Interop.Template.NativeBlock09* memory = (Jaltevio.Interop.Template.NativeBlock09*)Module1.@new(96uL);
			bool constructed = false;
			Jaltevio.Interop.Template.NativeBlock09* proxy;
			try
			{
				proxy = memory != null ? Module1.aykg(memory, this, unmanagedObject, true, 1) : null;
				constructed = true;
			}
			finally
			{
				// Frees the block only when aykg did not return normally.
				if (!constructed)
				{
					Module1.delete(memory, 96uL);
				}
			}
			this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
			GC.KeepAlive(this);
		}
		
		#region ReleaseProxy
		private unsafe void ReleaseProxy()
		{
			this.ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}
		#endregion
		#region Dispose(bool)
		/// <summary>
		/// Only the disposing path clears the handle; with false, nothing happens.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}
		#endregion
		#region Dispose()
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion
		/// <summary>
		/// Get and set with no checks; the array reference is stored as given.
		/// </summary>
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
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[Browsable(false)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if (this.m_proxy == null)
					this.m_proxy = new Jaltevio.Interop.Template.ScalarOutputProxyHandle();
				return this.m_proxy;
			}
		}
	}
}
namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Proxy reinterprets Handle as the NativeBlock09 built for ScalarOutput.
	/// </summary>
	unsafe class ScalarOutputProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock09* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock09*)Handle; }
		public ScalarOutputProxyHandle()
			: base()
		{
		}
	};
}namespace Jaltevio.DeepLearning
{
	
	internal class IScalarOutputRegistration : IConversionRegistration
	{
	}
}
namespace Jaltevio.DeepLearning
{
    
	public partial class TensorFlowExecutionOptions : Jaltevio.Interop.IProxyContainer, ITensorFlowExecutionOptions, IDisposable
    {
		private Jaltevio.Interop.Template.TensorFlowExecutionOptionsProxyHandle m_proxy;

		unsafe internal Jaltevio.Interop.Template.NativeBlock10* GetProxy()
		{
			Jaltevio.Interop.Template.NativeBlock10* proxy = this.m_proxy.Proxy();
			GC.KeepAlive(this);
			return proxy;
		}

		unsafe internal TensorFlowExecutionOptions(global::Jaltevio.System.Template.NativeStub44* unmanagedObject)
		{
			Jaltevio.Interop.Template.NativeBlock10* memory = (Jaltevio.Interop.Template.NativeBlock10*)Module1.@new(96uL);
			bool constructed = false;
			Jaltevio.Interop.Template.NativeBlock10* proxy;
			try
			{
				proxy = memory != null ? Module1.ayle(memory, this, unmanagedObject, true, 1) : null;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(memory, 96uL);
				}
			}
			// Creates the handle on first use, so GetProxy can read m_proxy afterwards.
			this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
			GC.KeepAlive(this);
		}
		
		#region ReleaseProxy
		private unsafe void ReleaseProxy()
		{
			this.ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}
		#endregion
		#region Dispose(bool)
		/// <summary>
		/// Only the disposing path clears the handle; with false, nothing happens.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}
		#endregion
		#region Dispose()
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[Browsable(false)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if (this.m_proxy == null)
					this.m_proxy = new Jaltevio.Interop.Template.TensorFlowExecutionOptionsProxyHandle();
				return this.m_proxy;
			}
		}
    }
}
namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Proxy reinterprets Handle as the NativeBlock10 built for TensorFlowExecutionOptions.
	/// </summary>
	unsafe class TensorFlowExecutionOptionsProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock10* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock10*)Handle; }
		public TensorFlowExecutionOptionsProxyHandle()
			: base()
		{
		}
	};
}namespace Jaltevio.DeepLearning
{
	
	internal class ITensorFlowExecutionOptionsRegistration : IConversionRegistration
	{
	}
}
namespace Jaltevio.DeepLearning
{
    
	public partial class VectorOutput : Jaltevio.Interop.IProxyContainer, IVectorOutput, IDisposable
    {
		private Jaltevio.Interop.Template.VectorOutputProxyHandle m_proxy;
		private object[] m_inputTags;

		unsafe internal Jaltevio.Interop.Template.NativeBlock11* GetProxy()
		{
			Jaltevio.Interop.Template.NativeBlock11* proxy = this.m_proxy.Proxy();
			GC.KeepAlive(this);
			return proxy;
		}

		/// <summary>
		/// Same construction sequence, with Module1.aymi and NativeBlock11; the finally block frees
		/// the 96 bytes only if aymi throws.
		/// </summary>
		unsafe internal VectorOutput(global::Jaltevio.System.Template.NativeStub40* unmanagedObject)
		{
			Jaltevio.Interop.Template.NativeBlock11* memory = (Jaltevio.Interop.Template.NativeBlock11*)Module1.@new(96uL);
			bool constructed = false;
			Jaltevio.Interop.Template.NativeBlock11* proxy;
			try
			{
				proxy = memory != null ? Module1.aymi(memory, this, unmanagedObject, true, 1) : null;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(memory, 96uL);
				}
			}
			// Creates the handle through ProxyHandle, which GetProxy depends on.
			this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
			GC.KeepAlive(this);
		}
		
		#region ReleaseProxy
		private unsafe void ReleaseProxy()
		{
			this.ProxyHandle.Handle = null;
			GC.KeepAlive(this);
		}
		#endregion
		#region Dispose(bool)
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ProxyHandle.Handle = null;
				GC.KeepAlive(this);
			}
		}
		#endregion
		#region Dispose()
		/// <summary>
		/// Clears the handle, then suppresses finalization; calling it again has no further effect.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion
		/// <summary>
		/// Get and set with no checks; the array reference is stored as given.
		/// </summary>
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
		[ReadOnly(true)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[Browsable(false)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
		{
			get
			{
				if (this.m_proxy == null)
					this.m_proxy = new Jaltevio.Interop.Template.VectorOutputProxyHandle();
				return this.m_proxy;
			}
		}
	}
}
namespace Jaltevio.Interop.Template
{
	/// <summary>
	/// Proxy reinterprets Handle as the NativeBlock11 built for VectorOutput.
	/// </summary>
	unsafe class VectorOutputProxyHandle : SafeProxyHandle
	{
	    internal unsafe global::Jaltevio.Interop.Template.NativeBlock11* Proxy() { return (global::Jaltevio.Interop.Template.NativeBlock11*)Handle; }
		public VectorOutputProxyHandle()
			: base()
		{
		}
	};
}namespace Jaltevio.DeepLearning
{
	
	/// <summary>
	/// Declares no members of its own; all it has comes from IConversionRegistration.
	/// </summary>
	internal class IVectorOutputRegistration : IConversionRegistration
	{
	}
}
