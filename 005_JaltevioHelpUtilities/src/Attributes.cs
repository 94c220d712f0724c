using System;

namespace Jaltevio.HelpUtilities
{
    /// <summary>
    /// Marks an example that must not be run, with the reason.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, AllowMultiple = false)]
    public class NotOKAttribute : Attribute
    {
        public NotOKAttribute(string reason)
        {
            Reason = reason;
        }

        public string Reason { get; private set; }
    }

    /// <summary>
    /// Marks a member whose counterpart is still to be completed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class ToCompleteAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a member whose counterpart is to be modified.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class ToModify : Attribute
    {
    }

    /// <summary>
    /// Marks a function that gets no example in the documentation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class NoExample : Attribute
    {
    }

    /// <summary>
    /// Gives the argument list under which an example's member is written in the documentation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
    public class SignatureAttribute : Attribute
    {
        public SignatureAttribute(string signature)
        {
            Signature = signature;
        }

        public string Signature { get; private set; }
    }
}
