namespace Jaltevio.HelpUtilities
{
    /// <summary>
    /// Стратегия именования входных параметров метода.
    /// </summary>
    public enum ParamameterNamingMethodEnum
    {
        /// <summary>
        /// pnmNone is the default value 0. Reordering these members changes the numbers behind any
        /// stored or cast values.
        /// </summary>
        pnmNone,        // Входные параметры не используются.
        pnmOriginal,    // Входные параметры приводятся в виде @XXXXParam.
        pnmIndexed      // Входные параметры приводятся в виде @XXXXParam%i, где i - число.
    }
}
