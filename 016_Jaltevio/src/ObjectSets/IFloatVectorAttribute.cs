/*
 * Float-array attribute: GetValue returns a Boolean and hands the array out, and SetValue takes a
 * float array for one object Key.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
    [DefaultMember("Item")]
    public interface IFloatVectorAttribute : IVectorAttribute
    {
        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean GetValue(Key key, out global::System.Single[] value);

        void SetValue(Key key, global::System.Single[] value);
    }
}
