/*
 * An abstract class with no members, so deriving from it adds no state or behaviour.
 */
namespace Jaltevio.Geometry.ThreeD
{
    public abstract class Shape
    {
    }
}
