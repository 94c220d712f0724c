/*
 * Resolves a metadata token to a callable native function pointer.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security;

namespace vc.cppcli.attributes.p
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        /// <summary>
        /// The name argument is discarded.
        /// </summary>
        public CppInlineNamespaceAttribute(string name)
        {
        }
    }
}

internal partial class Module1
{
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        // The pointer value is read as a method token and resolved through the object boty()
        // returns; GetFunctionPointer then gives the native entry point.
        RuntimeMethodHandle methodHandle = boty().ResolveMethodHandle((int)(nint)methodToken);
        IntPtr functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
