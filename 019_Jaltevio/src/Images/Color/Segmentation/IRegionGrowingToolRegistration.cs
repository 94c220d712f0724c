using System.Drawing;

using Jaltevio.Interop;


namespace Jaltevio.Images.Color.Segmentation
{
////////////////////////////////////////////////////////////////////////////////
	internal class IRegionGrowingToolRegistration : IConversionRegistration
	{
////////////////////////////////////////////////////////////////////////////////
	} // IRegionGrowingToolRegistration
} // namespace Jaltevio.Images.Color.Segmentation
