/*
 * Declares an empty internal type that implements IConversionRegistration.
 */
using global::Jaltevio.Interop;
using System.Runtime.CompilerServices;
namespace Jaltevio.Windows
{
	internal class IWindowCollectionRegistration : IConversionRegistration
	{
	}
}
