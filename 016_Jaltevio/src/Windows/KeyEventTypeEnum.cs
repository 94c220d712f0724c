/*
 * Keyboard event codes numbered 0xB–0xD to share values with InputEventTypeEnum.
 */
namespace Jaltevio.Windows
{
    public enum KeyEventTypeEnum : ushort
    {
        ketDown = 0xB,
        ketUp = 0xC,
        ketPress = 0xD
    }
}
