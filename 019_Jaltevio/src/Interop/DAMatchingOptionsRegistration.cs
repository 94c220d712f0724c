using Jaltevio.Images.Matching;


namespace Jaltevio.Interop
{
	// Registration class
	internal class DAMatchingOptionsRegistration : IConversionRegistration
	{
	};
}
