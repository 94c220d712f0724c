/*
 * Chooses a keypoint detector; its fourteen members run from 0 to 13. Numbers do not line up with
 * DescriptorExtractorEnum: SIFT is 8 here but 4 there.
 */
using System;

namespace Jaltevio.ObjectSets.Points.Generation
{
    public enum KeyPointDetectorEnum : global::System.UInt16
    {
        kpdFAST = 0,
        kpdSTAR = 1,
        kpdORB = 2,
        kpdBRISK = 3,
        kpdMSER = 4,
        kpdGFTT = 5,
        kpdHarris = 6,
        kpdSimpleBlob = 7,
        kpdSIFT = 8,
        kpdSURF = 9,
        kpdAGAST = 10,
        kpdAKAZE = 11,
        kpdKAZE = 12,
        kpdMSD = 13
    }
}
