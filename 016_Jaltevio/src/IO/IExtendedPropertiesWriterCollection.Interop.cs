/*
 * Conversion registration for the collection interface. Its parameterless constructor does
 * nothing.
 */
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.IO;
namespace Jaltevio.IO {
	internal class IExtendedPropertiesWriterCollectionRegistration : Jaltevio.Interop.IConversionRegistration {
		public IExtendedPropertiesWriterCollectionRegistration() {
		}
	}
}
