/*
 * Maps native type-name strings for spatial attributes to unmanaged function pointers that turn a
 * native cell into a managed object. Register passes each name and its pointer to
 * Converter.Register. The seven two-dimensional geometry names all share ToSpatialAttribute2D, and
 * the six three-dimensional names all share ToSpatialAttribute3D. The converter picked for a name
 * therefore depends only on the dimension named in the string.
 */
using System;

using Jaltevio.Interop;
using Jaltevio_.System.Template;

namespace Jaltevio.ObjectSets {

	internal class ISpatialAttributeRegistration : IConversionRegistration
	{
		/// <summary>
		/// Lookups for these names can only find a converter after this has run. Each entry is the
		/// address of a static method rather than a delegate, so no delegate instance has to be
		/// kept alive for native code to call it.
		/// </summary>
		public static unsafe void Register()
		{
			// The typed function pointer, taking NativeCell01* and returning object, is cast to
			// void* and wrapped in IntPtr. Converter.Register therefore receives an untyped
			// address, and whoever calls it must use that exact signature.
			Converter.Register("Jaltevio_::ObjectSets::Template::CSpatialAttribute<Jaltevio_::Geometry::TwoD::IBitmapShape>", new IntPtr((void*)(delegate*<NativeCell01*, object>)&NativeMethods.ToSpatialAttribute2D));
			Converter.Register("Jaltevio_::ObjectSets::Template::CSpatialAttribute<Jaltevio_::Geometry::TwoD::IRectangleF>", new IntPtr((void*)(delegate*<NativeCell01*, object>)&NativeMethods.ToSpatialAttribute2D));
			Converter.Register("Jaltevio_::ObjectSets::Template::CSpatialAttribute<Jaltevio_::Geometry::TwoD::ILineF>", new IntPtr((void*)(delegate*<NativeCell01*, object>)&NativeMethods.ToSpatialAttribute2D));
			Converter.Register("Jaltevio_::ObjectSets::Template::CSpatialAttribute<Jaltevio_::Geometry::TwoD::IChainF>", new IntPtr((void*)(delegate*<NativeCell01*, object>)&NativeMethods.ToSpatialAttribute2D));
			Converter.Register("Jaltevio_::ObjectSets::Template::CSpatialAttribute<Jaltevio_::Geometry::TwoD::IPointF>", new IntPtr((void*)(delegate*<NativeCell01*, object>)&NativeMethods.ToSpatialAttribute2D));
			Converter.Register("Jaltevio_::ObjectSets::Template::CSpatialAttribute<Jaltevio_::Geometry::TwoD::IPolygonF>", new IntPtr((void*)(delegate*<NativeCell01*, object>)&NativeMethods.ToSpatialAttribute2D));
			Converter.Register("Jaltevio_::ObjectSets::Template::CSpatialAttribute<Jaltevio_::Geometry::TwoD::IShape>", new IntPtr((void*)(delegate*<NativeCell01*, object>)&NativeMethods.ToSpatialAttribute2D));
			// From here the names carry ThreeD geometry and map to ToSpatialAttribute3D instead.
			Converter.Register("Jaltevio_::ObjectSets::Template::CSpatialAttribute<Jaltevio_::Geometry::ThreeD::IBitmapShape>", new IntPtr((void*)(delegate*<NativeCell01*, object>)&NativeMethods.ToSpatialAttribute3D));
			Converter.Register("Jaltevio_::ObjectSets::Template::CSpatialAttribute<Jaltevio_::Geometry::ThreeD::IShape>", new IntPtr((void*)(delegate*<NativeCell01*, object>)&NativeMethods.ToSpatialAttribute3D));
			Converter.Register("Jaltevio_::ObjectSets::Template::CSpatialAttribute<Jaltevio_::Geometry::ThreeD::IParallelepipedF>", new IntPtr((void*)(delegate*<NativeCell01*, object>)&NativeMethods.ToSpatialAttribute3D));
			Converter.Register("Jaltevio_::ObjectSets::Template::CSpatialAttribute<Jaltevio_::Geometry::ThreeD::ILineF>", new IntPtr((void*)(delegate*<NativeCell01*, object>)&NativeMethods.ToSpatialAttribute3D));
			Converter.Register("Jaltevio_::ObjectSets::Template::CSpatialAttribute<Jaltevio_::Geometry::ThreeD::IEllipsoidF>", new IntPtr((void*)(delegate*<NativeCell01*, object>)&NativeMethods.ToSpatialAttribute3D));
			Converter.Register("Jaltevio_::ObjectSets::Template::CSpatialAttribute<Jaltevio_::Geometry::ThreeD::IPointF>", new IntPtr((void*)(delegate*<NativeCell01*, object>)&NativeMethods.ToSpatialAttribute3D));
		}
	}
}
