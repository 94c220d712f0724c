/*
 * Declares a handle type built with fixed base arguments, and a registration that gives its base
 * ILineF's Interface property and static non-public FromPointer method, found by reflection.
 */
namespace Jaltevio.Interop.Template
{
	internal class ShapeProxyHandle3 : global::Jaltevio.Interop.SafeProxyHandle
	{
		public ShapeProxyHandle3()
			: base(585, false)
		{
		}
	}
}
namespace Jaltevio.Geometry.TwoD
{
internal class ILineFRegistration : global::Jaltevio.Interop.IConversionRegistration
{
	public ILineFRegistration()
		: base(typeof(global::Jaltevio.Geometry.TwoD.ILineF).GetProperty("Interface"), typeof(global::Jaltevio.Geometry.TwoD.ILineF).GetMethod("FromPointer", global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.NonPublic))
	{
	}
}
}
