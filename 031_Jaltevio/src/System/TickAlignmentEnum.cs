/*
 * Tick alignment options: to the minimum, to the maximum, or to multiples.
 */
namespace Jaltevio.System
{
    public enum TickAlignmentEnum
    {
        taMinimum = 0,
        taMaximum = 1,
        taMultiples = 2
    }
}
