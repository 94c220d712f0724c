/*
 * Chooses a feature descriptor extractor; its thirteen members are numbered 0 to 12 over a 16-bit
 * unsigned base.
 */
using System;

namespace Jaltevio.ObjectSets.Measurements
{
    public enum DescriptorExtractorEnum : global::System.UInt16
    {
        deBRIEF = 0,
        deBRISK = 1,
        deORB = 2,
        deFREAK = 3,
        deSIFT = 4,
        deSURF = 5,
        deAKAZE = 6,
        deKAZE = 7,
        deBoostDesc = 8,
        deDAISY = 9,
        deLATCH = 10,
        deLUCID = 11,
        deVGG = 12
    }
}
