using System.Security.Permissions;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using Jaltevio.Interop;

namespace Jaltevio.System
{
    // Interface registration
    internal class IExtendedPropertyRegistration : IConversionRegistration
    {
    }

    // Interface registration
    internal class IScalarExtendedPropertyRegistration : IConversionRegistration
    {
    }
}
