using Jaltevio.System;

namespace Jaltevio.Images
{
    /// <summary>
    /// A format with a fixed number of bands, each with its name.
    /// </summary>
    public interface IFixedBandFormat
    {
        ILIStringCollection BandNames
        {
            get;
        }
    }
}
