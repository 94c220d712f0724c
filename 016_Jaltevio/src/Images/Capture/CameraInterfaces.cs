using System;
using System.Runtime.InteropServices;
using Jaltevio.System;
using Jaltevio.System.Generic;
using Jaltevio.System.Collections.Generic;
using Jaltevio.IO;
using Jaltevio.Images;


namespace Jaltevio.Images.Capture
{
  /// <summary>
  /// Camera interface.
  /// </summary>
  public interface ICamera : IImager, IImagesSource
  {
    /// <summary>
    /// Starts capturing.
    /// </summary>
    IImageCollection Capture();
  }

  /// <summary>
  /// An interface for images.
  /// </summary>
  public interface IVideoCamera : IImager, IImageSource
  {
    /// <summary>
    /// Activates or deactivates image capture.
    /// </summary>
    bool Grabbing
    {
      // Setting this to true starts continuous acquisition and false stops it. ImageAvailable is
      // the delivery path while grabbing.
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }


    /// <summary>
    /// Instructs the camera to immediately take a picture.
    /// </summary>
    IImage Snap();

    /// <summary>
    /// Gets or sets the memory from which the acquired images are read.
    /// </summary>
    IMemory Memory
    {
      // Acquired images are read from this memory, so it has to be assigned before grabbing.
      get;
      set;
    }

  }

  /// <summary>
  /// An interface for images.
  /// </summary>
  public interface IVideoPlayer : IVideoCamera
  {
    bool Reverse
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }

    /// <summary>
    /// Read-only. It comes from the source being played, not from a setting.
    /// </summary>
    float FrameRate
    {
      get;
    }

    DateTime StartTime
    {
      get;
    }

    DateTime EndTime
    {
      get;
    }

    /// <summary>
    /// 'new' hides a CurrentTime member from a base interface. Callers that use the base type reach
    /// the other member.
    /// </summary>
    new DateTime CurrentTime
    {
      get;
      set;
    }
  }
}
