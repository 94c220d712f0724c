/*
 * Declares an empty internal type implementing IConversionRegistration with no members.
 */
using Jaltevio.Interop;

namespace Jaltevio.System
{
    #region Property Types Registration

    internal class ICompositeDeviceControlRegistration :
            IConversionRegistration
    {

    }
    #endregion
}
