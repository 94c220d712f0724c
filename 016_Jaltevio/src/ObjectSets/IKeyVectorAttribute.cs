/*
 * Stores an array of Keys for each object, read through a Boolean-returning GetValue and written
 * with SetValue.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
    [DefaultMember("Item")]
    public interface IKeyVectorAttribute : IAttribute
    {
        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean GetValue(Key key, out Key[] value);

        void SetValue(Key key, Key[] value);
    }
}
