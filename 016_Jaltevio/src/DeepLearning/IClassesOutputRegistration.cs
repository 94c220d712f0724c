/*
 * An empty internal type implementing IConversionRegistration, with only a parameterless
 * constructor.
 */
#pragma warning disable 1591

namespace Jaltevio.DeepLearning
{
	internal class IClassesOutputRegistration : global::Jaltevio.Interop.IConversionRegistration
	{
		public IClassesOutputRegistration()
		{
		}
	}
}
#pragma warning restore 1591
