/*
 * String wrapper with a localizable flag that defaults to true. Ordering and ToString use the
 * localized text, while Equals, GetHashCode and == compare the raw m_value, so two values that
 * localize alike may still be unequal.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.System;
using Jaltevio.System.Localization;

namespace Jaltevio.System;

public partial class LIString : IComparable
{
    private string m_value;

    private bool m_isLocalizable;

    public string Value => m_value;

    public bool IsLocalizable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return m_isLocalizable;
        }
    }

    public LIString(string value)
    {
        m_value = value;
        m_isLocalizable = true;
    }

    public LIString(string value, [MarshalAs(UnmanagedType.U1)] bool isLocalizable)
    {
        m_value = value;
        m_isLocalizable = isLocalizable;
    }

    public virtual int CompareTo(object obj)
    {
        IComparable comparable = obj as IComparable;
        if (comparable != null)
        {
            // Asks obj to compare itself with the localized text, then negates the result to get
            // this object's view. For example, obj "b" against "a" gives a positive value, which
            // is returned as negative, so this object sorts first.
            int result = -comparable.CompareTo(LocalizedString);
            GC.KeepAlive(this);
            return result;
        }
        // Anything that is not IComparable is rejected with an exception naming its type.
        throw new global::System.Exception(string.Format(Library.LocalizedString("LIString cannot be compared to objects of type {0}"), obj.GetType()));
    }

    public override string ToString()
    {
        return LocalizedString;
    }

    public override int GetHashCode()
    {
        int hashCode = m_value.GetHashCode();
        GC.KeepAlive(this);
        return hashCode;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Equals(object obj)
    {
        if (obj is LIString other)
        {
            bool result = m_value == other.m_value;
            GC.KeepAlive(this);
            return result;
        }
        GC.KeepAlive(this);
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator ==(LIString lhs, object rhs)
    {
        // Two nulls are equal; a null left side against anything else is not.
        if ((object)lhs == null)
        {
            return rhs == null;
        }
        if (rhs == null)
        {
            return false;
        }
        if ((object)(rhs as LIString) != null)
        {
            return lhs.m_value == ((LIString)rhs).m_value;
        }
        // A plain string on the right is compared with m_value, so new LIString("x") == "x" is
        // true.
        if (rhs is string { } text)
        {
            return lhs.m_value == text;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator !=(LIString lhs, object rhs)
    {
        return !(lhs == rhs);
    }
}
