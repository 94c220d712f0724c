/*
 * Declares an empty conversion registration type whose constructor does nothing.
 */
namespace Jaltevio.Geometry
{
	using Jaltevio.Geometry;
	using Jaltevio.Interop;
	using Jaltevio.Interop.Template;

	class IRotationRegistration : IConversionRegistration
	{
		public IRotationRegistration()
		{
		}
	}
}
