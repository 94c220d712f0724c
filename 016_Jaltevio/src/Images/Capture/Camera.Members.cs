using System;
using Jaltevio.System;

namespace Jaltevio.Images.Capture
{
	/// <summary>
	/// The members of Camera that the engine's side of the class held: whether it is open, its
	/// device, its modes and the one in use. No camera is attached to the stand-in: a capture gives
	/// one blank image of the mode's size and format.
	/// </summary>
	public partial class Camera
	{
		private bool m_open;
		private IDevice m_device;
		private IModeDictionary m_availableModes = new ModeDictionary();
		private IMode m_mode;

		public virtual bool Open
		{
			get { return m_open; }
			set { m_open = value; }
		}

		public virtual IDevice Device
		{
			get { return m_device; }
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

		public virtual IImageCollection Capture()
		{
			ImageCollection images = new ImageCollection();
			images.Add(new Image(m_mode.Size, m_mode.Format));
			return images;
		}
	}
}
