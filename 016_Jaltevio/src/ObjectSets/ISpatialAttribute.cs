/*
 * Stores an IShapeND per object, reports its Dimension as an int and its Axes as AxisEnum, and
 * reads values through a Boolean-returning GetValue.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Jaltevio.Geometry;
using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
    [DefaultMember("Item")]
    public interface ISpatialAttribute : IAttribute
    {
        global::System.Int32 Dimension { get; }

        AxisEnum Axes { get; }

        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean GetValue(Key key, out IShapeND value);

        void SetValue(Key key, IShapeND value);
    }
}
