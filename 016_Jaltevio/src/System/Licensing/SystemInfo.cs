using System;

namespace Jaltevio.System.Licensing
{
    /// <summary>
    /// The name and service pack of the operating system, shown in the identification text of the
    /// registration request.
    /// </summary>
    static class SystemInfo
    {
        public static string GetOSNameAndEdition()
        {
            OperatingSystem os = Environment.OSVersion;
            return string.Format("{0} {1}", os.Platform, os.Version);
        }

        public static string GetServicePack()
        {
            return Environment.OSVersion.ServicePack;
        }
    }
}
