/*
 * An Equidistant sampler with no gap, so fields tile the region edge to edge.
 */
using Jaltevio.Microscopy;

namespace Jaltevio.Microscopy.RegionSamplers
{
    public class Mosaic : Equidistant
    {
        public Mosaic() : base(0.0, 0.0) { }
    }
}
