// The kgm file's checks and its keys: a kgm file is an initialization file, [Section] headers
// over Key=Value lines.
using System;
using System.IO;
using Jaltevio.IO;
using Jaltevio.System;

namespace Jaltevio.Images.Filtering.Kriging
{
    public partial class KgmReader
    {
        /// <summary>
        /// The file can be read when its extension is one of this reader's (or the caller knows it is)
        /// and it exists; otherwise exception tells why.
        /// </summary>
        private bool CanRead(string fileName, ref ConversionOptionsEnum conversionOptions, ref IException exception, bool extensionMatches)
        {
            if (!extensionMatches)
            {
                exception = new Jaltevio.System.Exception(string.Format(Library.LocalizedString("The extension of {0} is not one of the kgm file reader"), fileName));
                return false;
            }
            if (!global::System.IO.File.Exists(fileName))
            {
                exception = new Jaltevio.System.Exception(string.Format(Library.LocalizedString("File {0} not found"), fileName));
                return false;
            }
            return true;
        }

        /// <summary>
        /// The value of key in section, as written after its '='; defaultValue when the file has no
        /// such key. Section and key names are matched whatever their case.
        /// </summary>
        private static string ReadString(string fileName, string section, string key, string defaultValue)
        {
            bool inSection = false;
            foreach (string rawLine in global::System.IO.File.ReadAllLines(fileName))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int equal = line.IndexOf('=');
                if (inSection && equal > 0 && string.Equals(line.Substring(0, equal).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(equal + 1).Trim();
                }
            }
            return defaultValue;
        }
    }
}
