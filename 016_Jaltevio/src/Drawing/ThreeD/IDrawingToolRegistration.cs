/*
 * Declares an empty IConversionRegistration with only a public parameterless constructor.
 */
namespace Jaltevio.Drawing.ThreeD
{
    internal class IDrawingToolRegistration : Jaltevio.Interop.IConversionRegistration
    {
        public IDrawingToolRegistration()
        {
        }
    }
}
