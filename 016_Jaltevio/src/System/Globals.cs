using System.Runtime.CompilerServices;

namespace Jaltevio.System
{
    /// <summary>
    /// What the whole program shares: the devices that the drivers add.
    /// </summary>
    public class Globals
    {
        private static readonly DeviceCollection s_devices = new DeviceCollection();

        public static IDeviceCollection Devices
        {
            get { return s_devices; }
        }
    }
}
