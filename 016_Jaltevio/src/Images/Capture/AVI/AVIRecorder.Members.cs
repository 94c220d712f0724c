using System;
using Jaltevio.System;

namespace Jaltevio.Images.Capture.AVI
{
	/// <summary>
	/// The members of AVIRecorder that the engine's side of the class held: the source it records,
	/// the file, memory and frame rates, and the frame it stands at. The AVI codec is the engine's,
	/// which the stand-in has not: it records no frame and writes no file.
	/// </summary>
	public partial class AVIRecorder
	{
		private IImageSource m_imageSource;
		private string m_fileName;
		private IMemory m_memory;
		private int m_maximumMemorySize;
		private int m_currentFrameIndex;
		private float m_recordingFrameRate;
		private int m_playBackFrameRate;

		public unsafe AVIRecorder()
			: this((global::Jaltevio_.System.Template.Block8Part31*)null)
		{
		}

		public virtual IImageSource ImageSource
		{
			get { return m_imageSource; }
			set { m_imageSource = value; }
		}

		public virtual string FileName
		{
			get { return m_fileName; }
			set { m_fileName = value; }
		}

		public virtual IMemory Memory
		{
			get { return m_memory; }
			set { m_memory = value; }
		}

		public virtual int MaximumMemorySize
		{
			get { return m_maximumMemorySize; }
			set { m_maximumMemorySize = value; }
		}

		public virtual int CurrentMemorySize
		{
			get { return 0; }
		}

		public virtual int LastFrameIndex
		{
			get { return -1; }
		}

		public virtual int CurrentFrameIndex
		{
			get { return m_currentFrameIndex; }
		}

		public virtual float RecordingFrameRate
		{
			get { return m_recordingFrameRate; }
			set { m_recordingFrameRate = value; }
		}

		public virtual int PlayBackFrameRate
		{
			get { return m_playBackFrameRate; }
			set { m_playBackFrameRate = value; }
		}

		public virtual void Record()
		{
		}

		public virtual void Pause()
		{
		}

		public virtual void Resume()
		{
		}

		public virtual void Stop()
		{
		}

		public virtual void Rewind(int frameIndex)
		{
			m_currentFrameIndex = frameIndex;
		}

		public virtual void Rewind()
		{
			Rewind(0);
		}

		public virtual void Write(string fileName)
		{
		}

		public virtual void ShowOptions(IntPtr windowHandle)
		{
		}

		public virtual void LoadOptions(string fileName)
		{
		}

		public virtual void SaveOptions(string fileName)
		{
		}
	}
}
