/*
 * Label pairs for a boolean editor, or custom labels.
 */
namespace Jaltevio.System
{
    public enum BooleanEditorLabelsEnum
    {
        belTrueFalse = 0,
        belYesNo = 1,
        belOnOff = 2,
        belCustom = 3
    }
}
