namespace Jaltevio.System.Diagnostic
{
    /// <summary>
    /// Registration to support proxy conversion
    /// </summary>
    internal class ITraceManagerRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
