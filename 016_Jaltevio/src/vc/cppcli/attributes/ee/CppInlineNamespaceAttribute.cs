/*
 * Repeatable assembly attribute whose constructor accepts one string and keeps none of it.
 */
namespace vc.cppcli.attributes.ee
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
