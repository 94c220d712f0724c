/*
 * Passes IUnit, ConversionDelegate and the Unit class to IConversionRegistration as one
 * registration.
 */
namespace Jaltevio.Measurements
{
    using Jaltevio.Interop;

    internal class IUnitRegistration : IConversionRegistration
    {
        public IUnitRegistration() : base(typeof(IUnit), typeof(ConversionDelegate), typeof(Unit))
        {
        }
    }
}
