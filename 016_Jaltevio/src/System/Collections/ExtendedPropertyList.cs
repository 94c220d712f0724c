/*
 * Adds an abstract list layer over ExtendedPropertyCollection2 that marks Item as its default
 * member, with no behaviour of its own.
 */
using System.Reflection;
using Jaltevio.Interop;

namespace Jaltevio.System.Collections
{
    [DefaultMemberAttribute("Item")]
    public abstract class ExtendedPropertyList
        : ExtendedPropertyCollection2
    {
        public ExtendedPropertyList()
            : base()
        {
        }
    }
}
