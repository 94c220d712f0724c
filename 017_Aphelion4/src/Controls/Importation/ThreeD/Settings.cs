/*
 * Choices for 3D import registration: register by correlation or reuse a saved transform, over the
 * entire image, a sub-volume or a custom region.
 */
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.Images;
using Jaltevio.Images.Color.Conversion;
using Jaltevio.System;
using IDataObject = System.Windows.Forms.IDataObject;

namespace Aphelion4.Controls.Importation.ThreeD
{
    public enum RegistrationMethodEnum
    {
        rmCorrelation,
        rmUseSavedTrans
    }

    public enum RegistrationROIEnum
    {
        rrEntireImg,
        rrSubVolume,
        rrCustom
    }
}
