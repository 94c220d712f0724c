/*
 * Lists five focus method choices; fmNone, first, has value zero.
 */
namespace Aphelion4.Controls
    {
    public enum FocusMethodEnum
        {
        fmNone, 

        fmManual, 

        fmAutomatic, 

        fmAutoWTriangulation, 

        fmTriangulation
        }
    }
