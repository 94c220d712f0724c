/*
 * Read-only contract that exposes the picked objects and their positions as two collections.
 */
using Jaltevio.Geometry;
using Jaltevio.System.Collections;

namespace Jaltevio.Images.ThreeD {
  public interface IPickedEventArgs {
    // Properties
    ICollection Objects { get; }
    ICoordinatesDCollection Positions { get; }
  }
}
