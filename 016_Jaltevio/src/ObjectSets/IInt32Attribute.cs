/*
 * Int access on top of the inherited double overloads: GetValue returns a Boolean with the int in
 * an out parameter, and SetValue writes one int.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
    [DefaultMember("Item")]
    public interface IInt32Attribute : IScalarAttribute
    {
        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean GetValue(Key key, out global::System.Int32 value);

        void SetValue(Key key, global::System.Int32 value);
    }
}
