using System;

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// Bits of ThresholdView.ShowButtons, one a button of the panel; 7 shows all three.
    /// </summary>
    [Flags]
    public enum ShownButtonEnum
    {
        CreateBinaryImages = 1,
        CreateLabelImage = 2,
        MergeCreateBinaryImage = 4
    }
}
