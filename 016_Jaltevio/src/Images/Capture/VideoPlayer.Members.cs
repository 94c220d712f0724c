using System;
using Jaltevio.System;

namespace Jaltevio.Images.Capture
{
	/// <summary>
	/// The members of VideoPlayer that the engine's side of the class held: as for VideoCamera,
	/// with the times and frame rate of what it plays and its direction.
	/// Nothing is played by the stand-in: a snap gives a blank image of the mode's size and
	/// format.
	/// </summary>
	public partial class VideoPlayer
	{
		private bool m_open;
		private IDevice m_device;
		private IModeDictionary m_availableModes = new ModeDictionary();
		private IMode m_mode;
		private bool m_grabbing;
		private IMemory m_memory;
		private bool m_reverse;
		private float m_frameRate;
		private DateTime m_startTime;
		private DateTime m_endTime;
		private DateTime m_currentTime;

		public virtual bool Open
		{
			get { return m_open; }
			set { m_open = value; }
		}

		public virtual IDevice Device
		{
			get { return m_device; }
		}

		/// <summary>
		/// A video's images come as a stream.
		/// </summary>
		public virtual bool IsStream
		{
			get { return true; }
		}

		public virtual IModeDictionary AvailableModes
		{
			get { return m_availableModes; }
		}

		public virtual IMode Mode
		{
			get { return m_mode; }
			set { m_mode = value; }
		}

		public virtual bool Grabbing
		{
			get { return m_grabbing; }
			set { m_grabbing = value; }
		}

		public virtual IMemory Memory
		{
			get { return m_memory; }
			set { m_memory = value; }
		}

		public virtual IImage Snap()
		{
			return new Image(m_mode.Size, m_mode.Format);
		}

		public virtual bool Reverse
		{
			get { return m_reverse; }
			set { m_reverse = value; }
		}

		public virtual float FrameRate
		{
			get { return m_frameRate; }
		}

		public virtual DateTime StartTime
		{
			get { return m_startTime; }
		}

		public virtual DateTime EndTime
		{
			get { return m_endTime; }
		}

		public virtual DateTime CurrentTime
		{
			get { return m_currentTime; }
			set { m_currentTime = value; }
		}
	}
}
