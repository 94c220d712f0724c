using Jaltevio;
using Jaltevio.Collections;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.Numerics;
using Jaltevio.SDL;
using Jaltevio.SDL.Geometric;
using Jaltevio.SDL.Graphics;
using Jaltevio.SDL.UI;
using Jaltevio.Sdn;
using Jaltevio.Win32.UI.Shell;
using Jaltevio.Win32.UI.WindowsAndMessaging;
using Meta.Numerics.Statistics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Management;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Jaltevio.System
{
    /// <summary>
    /// A conversion registration for IExtendedPropertyDictionary with only a parameterless
    /// constructor; it declares no members of its own.
    /// </summary>
    internal class IExtendedPropertyDictionaryRegistration : Jaltevio.Interop.IConversionRegistration
    {
        public IExtendedPropertyDictionaryRegistration()
        {
        }

    }
}
