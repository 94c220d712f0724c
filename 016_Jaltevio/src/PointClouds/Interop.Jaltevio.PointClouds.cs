/*
 * Declares empty registration marker classes, four opaque eight-byte native structs and two proxy
 * handle types. Each struct's static method hands its pointer to a matching Module1 destroy
 * routine. Each handle type reinterprets its SafeProxyHandle.Handle as a typed native proxy
 * pointer.
 */
#pragma warning disable
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio.Interop;

namespace Jaltevio.PointClouds
{
internal class IPointCloudsShaderCollectionRegistration : IConversionRegistration
{
}

}


namespace Jaltevio.System.Template
{

	/// <summary>
	/// Sequential layout with Size = 8 and one long field gives this struct the same eight-byte
	/// footprint on every platform. It is reached through pointers.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeReleaser
	{
		private long m_storage;

		/// <summary>
		/// The struct keeps no cleanup logic of its own; this call passes the pointer straight to
		/// Module1.
		/// </summary>
		[SpecialName]
		public static unsafe void Release(NativeReleaser* instance)
			=> Module1.DestroyNativeReleaser(instance);

	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeDestroyer
	{
		private long m_storage;

		[SpecialName]
		public static unsafe void Destroy(NativeDestroyer* instance)
			=> Module1.DestroyNativeDestroyer(instance);

	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeCleanupHelper
	{
		private long m_storage;

		[SpecialName]
		public static unsafe void Cleanup(NativeCleanupHelper* instance)
			=> Module1.DestroyNativeCleanupHelper(instance);

	}

	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct NativeUnloader
	{
		private long m_storage;

		[SpecialName]
		public static unsafe void Unload(NativeUnloader* instance)
			=> Module1.DestroyNativeUnloader(instance);

	}

}


namespace Jaltevio.PointClouds
{

internal class IPointCloudsViewerRegistration : IConversionRegistration
{
}
}


namespace Jaltevio.Interop.Template
{

internal class ShaderCollectionProxyHandle : SafeProxyHandle
{
    /// <summary>
    /// Proxy only casts Handle, with no check, so a cleared handle yields a null pointer.
    /// </summary>
    internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord38* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord38*)Handle; }
}

}



namespace Jaltevio.Interop.Template
{

internal class PointCloudsViewerProxyHandle : SafeProxyHandle
{
    /// <summary>
    /// Proxy is the same unchecked cast as in ShaderCollectionProxyHandle, with LayerChunk as the
    /// target type.
    /// </summary>
    internal unsafe global::Jaltevio.Interop.Template.LayerChunk* Proxy() { return (global::Jaltevio.Interop.Template.LayerChunk*)Handle; }
}

}



#pragma warning restore
