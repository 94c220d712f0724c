/*
 * Pairs IUnitCollection with IUnitCollectionCreator and the UnitCollection class by passing all
 * three types to IConversionRegistration.
 */
namespace Jaltevio.Measurements
{
    using Jaltevio.Interop;

    internal class IUnitCollectionRegistration : IConversionRegistration
    {
        public IUnitCollectionRegistration() : base(typeof(IUnitCollection), typeof(IUnitCollectionCreator), typeof(UnitCollection))
        {
        }
    }
}
