/*
 * Assembly-level attribute that may repeat; its constructor takes a string but stores nothing.
 */
namespace vc.cppcli.attributes.fl
{
    using System;

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string A_0)
        {
        }
    }
}
