using System;
using Jaltevio.System;

namespace Jaltevio.Images.Capture
{
	/// <summary>
	/// The members of VideoCamera that the engine's side of the class held: whether it is open and
	/// grabbing, its device, its modes and the one in use, and the memory the frames are read from.
	/// No camera is attached to the stand-in: a snap gives a blank image of the mode's size and
	/// format.
	/// </summary>
	public partial class VideoCamera
	{
		private bool m_open;
		private IDevice m_device;
		private IModeDictionary m_availableModes = new ModeDictionary();
		private IMode m_mode;
		private bool m_grabbing;
		private IMemory m_memory;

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
		/// A video camera's images come as a stream.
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

		/// <summary>
		/// A change is told to the camera's listeners (the capture tool enables Live and Pause by it).
		/// </summary>
		public virtual bool Grabbing
		{
			get { return m_grabbing; }
			set
			{
				bool old = m_grabbing;
				m_grabbing = value;
				if (old != value) raise_PropertyChanged(this, new PropertyChangedEventArgs("Grabbing", old));
			}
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
	}
}
