using System.Diagnostics.CodeAnalysis;

namespace Aphelion4.Controls
    {
    /// <summary>
    /// Capture states; csStopped is not the zero default, so an unset value means csRunning.
    /// </summary>
    public enum CaptureStateEnum
        {
        /// <summary>Acquisition is in progress.</summary>
        csRunning,

        /// <summary>Acquisition is stopped.</summary>
        csStopped,

        /// <summary>Acquisition is paused.</summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly")]
        csPaused
        }
    }
