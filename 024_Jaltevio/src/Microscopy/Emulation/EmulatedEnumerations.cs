using Jaltevio.System;
using Jaltevio.Interop;


namespace Jaltevio.Microscopy.Emulation
{
    /// <summary>Specifies the size of captured image, specified by emulated control CtrlImageSize</summary>
    public enum ImageSizeEnum
    {
		/// <summary>512x384</summary>
		is512x384 = 0,
        /// <summary>1024x768</summary>
		is1024x768,
        /// <summary>2048x1536</summary>
		is2048x1536,
        /// <summary>3072x2304</summary>
		is3072x2304,
    }

    /// <summary>
    /// Values are 1, 2, 4 with 3 equal to INLENS plus SE2, matching bit combinations.
    /// </summary>
    public enum DetectorTypeEnum
    {
        dtINLENS = 1,
        dtSE2 = 2,
        dtINLENSAndSE2 = 3,
        dtMixed = 4,
    }
}
