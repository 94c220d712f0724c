/*
 * Sets when a measurement is shown: never, always, when selected, or on hover.
 */
namespace Jaltevio.Measurements
{
    public enum MeasurementDisplayModeEnum
    {
        mdmNever, mdmAlways, mdmSelection, mdmHover
    }
}
