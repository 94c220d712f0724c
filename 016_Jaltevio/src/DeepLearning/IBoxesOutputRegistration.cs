/*
 * Declares an empty conversion registration type with only a parameterless constructor.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace Jaltevio.DeepLearning
{
	internal class IBoxesOutputRegistration : Interop.IConversionRegistration
	{
		public IBoxesOutputRegistration()
		{
		}
	}
}
