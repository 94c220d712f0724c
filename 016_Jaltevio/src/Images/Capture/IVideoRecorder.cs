using System;
using Jaltevio.System;
using Jaltevio.System.Generic;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Images;
using Jaltevio.Drawing;
using Jaltevio.Windows;
using Jaltevio.IO;
using Jaltevio.Images.IO;


namespace Jaltevio.Images.Capture
{

  /// <summary>
  /// An interface for images.
  /// </summary>
  public interface IVideoRecorder
  {

    /// <summary>
    /// Gets or sets the source of images.
    /// </summary>
    IImageSource ImageSource
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the name of the file.
    /// </summary>
    string FileName
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the memory into which to store the frames.
    /// </summary>
    IMemory Memory
    {
      get;
      set;
    }

    /// <summary>
    /// Limit for CurrentMemorySize. The two are in the same units.
    /// </summary>
    int MaximumMemorySize
    {
      get;
      set;
    }

    int CurrentMemorySize
    {
      get;
    }

    /// <summary>
    /// Gets the index of the last frame in the current memory.
    /// </summary>
    int LastFrameIndex
    {
      get;
    }

    /// <summary>
    /// Gets the index of the current frame in the current memory.
    /// </summary>
    int CurrentFrameIndex
    {
      get;
    }

    /// <summary>
    /// Record starts capturing from ImageSource into Memory. Pause and Resume suspend and continue
    /// the same recording. Stop ends it.
    /// </summary>
    void Record();

    void Pause();

    void Resume();

    void Stop();

    /// <summary>
    /// Moves the pointer to rewind to the specified frame index.
    /// </summary>
    /// <param name="frameIndex"></param>
    void Rewind(int frameIndex);

    /// <summary>
    /// Without an index, rewinds to the first frame.
    /// </summary>
    void Rewind();

    /// <summary>
    /// Saves the recorded frames to fileName, independent of the FileName property.
    /// </summary>
    void Write(string fileName);
  }
}
