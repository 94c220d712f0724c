// Type: Jaltevio.IO.IReaderCollection

using Jaltevio.Interop;
using Jaltevio.IO;
using Jaltevio.System;
using Jaltevio.System.Collections;

namespace Jaltevio.IO
{
	/// <summary>Interop class for type Jaltevio.IO.IReaderCollection</summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification = "Type manages native code pointers")]
    internal class IReaderCollectionRegistration : IConversionRegistration
    {
    }
}
