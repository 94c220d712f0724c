/*
 * Declares an internal conversion registration for function collections; the class holds no
 * fields, and its only member is an empty constructor.
 */
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.Images.Filtering.Kriging;
using IFunctionCollection = Jaltevio.Images.Filtering.Kriging.IFunctionCollection;

namespace Jaltevio.Images.Filtering.Kriging
{
    /// <summary>
    /// Converts a function collection instance.
    /// </summary>
    internal class IFunctionCollectionRegistration : IConversionRegistration
    {
        /// <summary>
        /// Takes no arguments and sets no state, so creating a registration does nothing beyond
        /// allocating it.
        /// </summary>
        public IFunctionCollectionRegistration()
        { }
    }
}
