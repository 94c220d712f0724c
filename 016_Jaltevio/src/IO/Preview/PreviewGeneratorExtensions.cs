using System;

namespace Jaltevio.IO.Preview
{
    /// <summary>
    /// Matches a file extension against the extensions a preview generator handles.
    /// </summary>
    internal static class PreviewGeneratorExtensions
    {
        /// <summary>
        /// True when the generator's extensions hold the given one, compared without the dot and
        /// in any case; unless exactMatch, "*" matches any extension.
        /// </summary>
        internal static bool Handles(IPreviewGenerator generator, string extension, bool exactMatch)
        {
            if (generator == null || generator.Extensions == null)
            {
                return false;
            }
            string wanted = (extension ?? "").TrimStart('.');
            foreach (string handled in generator.Extensions)
            {
                if (!exactMatch && handled == "*")
                {
                    return true;
                }
                if (string.Equals(handled.TrimStart('.'), wanted, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
