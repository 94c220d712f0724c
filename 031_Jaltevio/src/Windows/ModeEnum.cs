/*
 * Internal mode switch with two values: None or ContrastBrightness.
 */
namespace Jaltevio.Windows
{
    enum ModeEnum
    {
        None,
        ContrastBrightness
    }
}
