using System;
using Jaltevio.Geometry;
using Jaltevio.System;

namespace Jaltevio.Images
{
	/// <summary>
	/// The pixel part of Bitmap: its size and memory, held here. A bitmap made from a .NET bitmap
	/// keeps that bitmap with it, and its pixels' values: one band of grey levels when every pixel
	/// is grey (red, green and blue equal) and color is false, else three bands, red, green and blue.
	/// </summary>
	public partial class Bitmap
	{
		private ICoordinates m_size;
		private IMemory m_memory;
		private global::System.Drawing.Bitmap m_dotNetBitmap;
		private int[] m_pixels;
		private int m_bands;

		public Bitmap(global::System.Drawing.Bitmap bitmap, bool color = false)
		{
			global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
			m_dotNetBitmap = bitmap;
			m_pixels = new int[bitmap.Width * bitmap.Height];
			global::System.Drawing.Imaging.BitmapData data = bitmap.LockBits(new global::System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), global::System.Drawing.Imaging.ImageLockMode.ReadOnly, global::System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			try
			{
				for (int y = 0; y < bitmap.Height; y++)
					global::System.Runtime.InteropServices.Marshal.Copy(data.Scan0 + y * data.Stride, m_pixels, y * bitmap.Width, bitmap.Width);
			}
			finally
			{
				bitmap.UnlockBits(data);
			}
			m_bands = 1;
			foreach (int pixel in m_pixels)
			{
				if (color || ((pixel >> 16) & 0xFF) != ((pixel >> 8) & 0xFF) || ((pixel >> 8) & 0xFF) != (pixel & 0xFF))
				{
					m_bands = 3;
					break;
				}
			}
			m_size = new Coordinates(bitmap.Width, bitmap.Height, m_bands == 3 ? AxisEnum.XY | AxisEnum.B : AxisEnum.XY);
			if (m_bands == 3)
				m_size.B = 3;
		}

		internal Bitmap(ICoordinates size, IMemory memory)
		{
			global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
			m_size = size;
			m_memory = memory;
		}

		public virtual ICoordinates Size
		{
			get
			{
				return m_size;
			}
		}

		internal global::System.Drawing.Bitmap DotNetBitmap
		{
			get
			{
				return m_dotNetBitmap;
			}
		}

		/// <summary>
		/// The bands of the .NET bitmap's pixels: 1 (grey) or 3 (red, green, blue); 0 without one.
		/// </summary>
		internal int Bands
		{
			get
			{
				return m_bands;
			}
		}

		/// <summary>
		/// The value of the .NET bitmap's pixel at location: a byte of one band, or the bytes of
		/// the three; null outside the bitmap or without one.
		/// </summary>
		internal object Pixel(ICoordinates location)
		{
			long x = location.X ?? 0, y = location.Y ?? 0;
			if (m_pixels == null || x < 0 || y < 0 || x >= m_size.X || y >= m_size.Y)
			{
				return null;
			}
			int pixel = m_pixels[y * m_size.X.Value + x];
			if (m_bands == 1)
			{
				return (byte)pixel;
			}
			return new byte[] { (byte)(pixel >> 16), (byte)(pixel >> 8), (byte)pixel };
		}

		public virtual IMemory Memory
		{
			get
			{
				return m_memory;
			}
		}

		/// <summary>
		/// A bitmap of the same size over the same memory and .NET bitmap.
		/// </summary>
		public virtual object Clone()
		{
			Bitmap clone = new Bitmap(m_size, m_memory);
			clone.m_dotNetBitmap = m_dotNetBitmap;
			clone.m_pixels = m_pixels;
			clone.m_bands = m_bands;
			return clone;
		}
	}
}
