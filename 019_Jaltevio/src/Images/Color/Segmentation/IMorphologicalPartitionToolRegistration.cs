using System.Drawing;

using Jaltevio.Interop;


namespace Jaltevio.Images.Color.Segmentation
{
////////////////////////////////////////////////////////////////////////////////
	internal class IMorphologicalPartitionToolRegistration : IConversionRegistration
	{
////////////////////////////////////////////////////////////////////////////////
	} // IMorphologicalPartitionToolRegistration
} // namespace Jaltevio.Images.Color.Segmentation
