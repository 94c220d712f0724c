namespace Jaltevio.Geometry.ThreeD
{
	/// <summary>Dynamically handles casting of native objects to abstract types.</summary>
	internal class IPolyhedronFRegistration : Jaltevio.Interop.IConversionRegistration
	{
	} // class IPolyhedronFRegistration
} // namespace Jaltevio.Geometry.ThreeD
