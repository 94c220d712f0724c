using System;
using Jaltevio.Geometry;
using Jaltevio.System;

namespace Jaltevio.Images
{
    /// <summary>
    /// The pixels of an image: their size and the memory that holds them.
    /// </summary>
    public interface IBitmap
    {
        ICoordinates Size
        {
            get;
        }
        IMemory Memory
        {
            get;
        }
    }

    /// <summary>
    /// Access to the bitmap of an image, given with the options asked; disposing it ends the access.
    /// </summary>
    public interface IBitmapAccess : IDisposable
    {
        IBitmap Bitmap
        {
            get;
        }
    }

    /// <summary>
    /// What a bitmap access is asked for: read or write, and the format wanted.
    /// </summary>
    public interface IBitmapAccessProperties
    {
        BitmapAccessOptionsEnum Options
        {
            get;
            set;
        }
        IFormat Format
        {
            get;
            set;
        }
    }

    /// <summary>
    /// An object whose bitmap can be accessed.
    /// </summary>
    public interface IBitmapAccessProvider
    {
        IBitmapAccess BitmapAccess(IBitmapAccessProperties properties);
    }
}

namespace Jaltevio.Images
{
    /// <summary>
    /// What a bitmap access is for: one bit to read, one to write.
    /// </summary>
    [Flags]
    public enum BitmapAccessOptionsEnum : ushort
    {
        Read = 1,
        Write = 2
    }

    /// <summary>
    /// How an image takes a bitmap given to it: one bit to read it, one to write it.
    /// </summary>
    [Flags]
    public enum DataOptionsEnum : ushort
    {
        Read = 1,
        Write = 2,
        ReadWrite = Read | Write
    }
}
