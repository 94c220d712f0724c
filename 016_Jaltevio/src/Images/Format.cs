using System.Runtime.InteropServices;
using Jaltevio.System;
using Jaltevio.Geometry;

namespace Jaltevio.Images
{
	/// <summary>
  /// Data format.
  /// </summary>
  public interface IFormat
  {
    /// <summary>
    /// Gets or sets the numeric type.
    /// </summary>
    /// <remarks>
    /// Sets both the bitsize as well as the representation.
    /// Supported representations are <c>ntIntegerUnsigned</c> and <c>ntIntegerSigned</c>.
    /// </remarks>
    NumericTypeEnum NumericType
    {
      // A single enum value fixes both bit size and representation. Only the unsigned and signed
      // integer forms are supported.
      get;
      set;
    }
    /// <summary>
    /// Gets or sets the alignment.
    /// </summary>
    /// <remarks>
    /// The alignment is to be viewed as a discription of the 'box' in which every block is located. Each
    /// block is iterated along the x-axis, followed by the y-axis, followed by the z-axis. Each axis iterated
    /// in the positive direction, unless reversed, in which case the iterating takes place in the negative
    /// direction.
    /// </remarks>
    /// <example>
    /// alignment = (x+, y+, z+) pixel coordinate (0, 0, 0) -> memory location of sample 1 of block 1
    /// alignment = (x-, y+, z+) pixel coordinate (0, 0, 0) -> memory location of sample n of block 1
    /// alignment = (x+, y-, z+) pixel coordinate (0, 0, 0) -> memory location of sample 1 of block n
    /// alignment = (x-, y-, z-) pixel coordinate (0, 0, 0) -> memory location of sample n of block n
    /// </example>
    ICoordinates Alignment
    {
      // Each component gives the traversal direction along one axis. A reversed axis moves pixel
      // (0, 0, 0) to the other end of the block.
      get;
      set;
    }
    /// <summary>
    /// Gets or sets the low border size in pixels along the x-, y- and z-axis.
    /// </summary>
    /// <remarks>
    /// This property defines a region surrounding the positive boundary of the image, the values
    /// of which are not considered particularily usefull. The admissable low border size may be limited to a
    /// fraction of the size of the image.
    /// <para>
    /// In a dataset stored in plane buffer(s), it makes no ddifference whether the remainder of a
    /// partially filled buffer is left unspecified, or padded with a fixed value.
    /// </para>
    /// </remarks>
    ICoordinates LowBorderSize
    {
      // Borders are counted in pixels per axis, and the allowed size may be capped at a fraction
      // of the image size. Set the low border with the high border in mind, because changing the
      // low border can remove the high border.
      get;
      set;
    }
    /// <summary>
    /// Gets or sets the high border size in pixels along the x-, y- and z-axis.
    /// </summary>
    /// <remarks>
    /// This property defines a region surrounding the negative boundary of the image, the values
    /// of which are not considered particularily usefull. The admissable high border size may be limited to a
    /// fraction of the size of the image.
    /// <para>
    /// The high border may vanish, when the low border size is altered, but still needs to be
    /// taken into account when setting the low border size.
    /// </para>
    /// </remarks>
    ICoordinates HighBorderSize
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the storage order.
    /// </summary>
    IStorageOrder StorageOrder
    {
      // Order in which axes are laid out in memory. See IStorageOrder.
      get;
      set;
    }

    /// <summary>
    /// Returns the size in bits of the data.
    /// </summary>
    long BitSize(ICoordinates size);

    /// <summary>
    /// Returns the size in bytes of the data.
    /// </summary>
    long ByteSize(ICoordinates size);

  }

  public interface IStorageOrder
  {
    string Code
    {
      get;
    }
    /// <summary>
    /// Axis stored at position index. AxisIndex is its inverse: AxisIndex(Axis(i)) == i.
    /// </summary>
    AxisEnum Axis(int index);
    int AxisIndex(AxisEnum axis);
    /// <summary>
    /// True when the axis is traversed in the negative direction, consistent with Alignment.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool IsReverse(AxisEnum axis);
  }
}
