/*
 * Measurement placement, where centered is the only value.
 */
namespace Jaltevio.Measurements
{
    public enum MeasurementPositioningModeEnum
    {
        mpmCentered
    }
}
