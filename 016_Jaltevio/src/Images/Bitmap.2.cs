using System;
using Jaltevio.Geometry;
using Jaltevio.System;

namespace Jaltevio.Images
{
	/// <summary>
	/// The pixel part of Bitmap: its size and memory, held here. A bitmap made from a .NET bitmap
	/// keeps that bitmap with it.
	/// </summary>
	public partial class Bitmap
	{
		private ICoordinates m_size;
		private IMemory m_memory;
		private global::System.Drawing.Bitmap m_dotNetBitmap;

		public Bitmap(global::System.Drawing.Bitmap bitmap)
		{
			global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
			m_dotNetBitmap = bitmap;
			m_size = new Coordinates(bitmap.Width, bitmap.Height);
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
			return clone;
		}
	}
}
