namespace Jaltevio.System
{
    /// <summary>
    /// Registration to support proxy conversion
    /// </summary>
    internal class IUndoableActionStackRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
