/*
 * Three selective search strategies: sssSingle 0, sssFast 1 and sssQuality 2.
 */
using System;

namespace Jaltevio.ObjectSets.Rectangles.Generation
{
    public enum SelectiveSearchStrategyEnum : global::System.UInt16
    {
        sssSingle = 0,
        sssFast = 1,
        sssQuality = 2
    }
}
