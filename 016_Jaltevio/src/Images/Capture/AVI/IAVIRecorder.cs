using System;
using Jaltevio.System;
using Jaltevio.Images.Capture;

namespace Jaltevio.Images.Capture.AVI
{
  /// <summary>
  /// An interface for images.
  /// </summary>
  public interface IAVIRecorder : IVideoRecorder
  {
    /// <summary>
    /// Gets the avi file frame rate.
    /// </summary>
    float RecordingFrameRate
    {
      // Rate at which frames are captured. PlayBackFrameRate is the rate stored for playback. When
      // the two differ, playback runs faster or slower than real time.
      get;
      set;
    }

    /// <summary>
    /// Gets the avi file frame rate.
    /// </summary>
    int PlayBackFrameRate
    {
      get;
      set;
    }

    /// <summary>
    /// windowHandle is a native window handle that owns the options dialog.
    /// </summary>
    void ShowOptions(IntPtr windowHandle);

    /// <summary>
    /// Options are saved to a file and loaded back, so settings persist between sessions.
    /// </summary>
    void LoadOptions(string fileName);

    void SaveOptions(string fileName);
  }
}
