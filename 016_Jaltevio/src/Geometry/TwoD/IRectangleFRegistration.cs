namespace Jaltevio.Geometry.TwoD
{
    using Jaltevio.Numerics;

    /// <summary>
    /// Conversion registration for IRectangleF.
    /// </summary>
    internal class IRectangleFRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
}
