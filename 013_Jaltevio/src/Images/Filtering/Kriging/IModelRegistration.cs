using Jaltevio;

namespace Jaltevio.Images.Filtering.Kriging
{
    /// <summary>Registers the interop conversions of the kriging model.</summary>
    internal class IModelRegistration : Jaltevio.Interop.IConversionRegistration
    {
        /// <summary>
        /// No conversions are registered in this constructor.
        /// </summary>
        public IModelRegistration()
        {
        }
    }
}
