/*
 * A measurement is shown either as plain text or in a bubble.
 */
namespace Jaltevio.Measurements
{
    public enum MeasurementDisplayStyleEnum
    {
        mdsText, mdsBubble
    }
}
