/*
 * Adds one to an int field or property when constructed and subtracts one on Dispose, so a using
 * block marks a scope on a counter. Each constructor looks the name up first as a field, then as a
 * property, either on an object (including non-public members) or as a static member of a type.
 * GetValue and SetValue then use whichever member was found. The value is unboxed as int, so the
 * member must hold an int.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using Jaltevio.System.Collections.Generic;
using static Jaltevio.Library;

namespace Jaltevio.System
{
    /// <summary>
    /// Simple helper to increment an integer property or field, and decrement it back on dispose.
    /// </summary>
	public class PropertyIncrement : IDisposable
	{
        /// <summary>
        /// Stays null for the Type constructor, so the reflection calls then act on the static
        /// member.
        /// </summary>
        private object m_object;
        private Type m_type;
        private string m_memberName;
        /// <summary>
        /// Instance or Static, fixed by the constructor used.
        /// </summary>
        private BindingFlags m_bindingFlags;
        private FieldInfo m_field;
        private PropertyInfo m_property;

        public PropertyIncrement(object obj, string memberName)
        {
            m_object = obj;
            m_memberName = memberName;
            m_bindingFlags =
                BindingFlags.Instance |
                BindingFlags.Public |
                BindingFlags.NonPublic |
                BindingFlags.FlattenHierarchy |
                BindingFlags.GetField;

            // The lookup uses the runtime type of obj, and a field wins over a property of the
            // same name; if neither exists, the constructor throws before changing anything.
            m_field = m_object.GetType().GetField(memberName, m_bindingFlags);
            if (m_field == null)
            {
                m_bindingFlags =
                    BindingFlags.Instance |
                    BindingFlags.Public |
                    BindingFlags.NonPublic |
                    BindingFlags.FlattenHierarchy |
                    BindingFlags.GetProperty;

                m_property = m_object.GetType().GetProperty(memberName, m_bindingFlags);

                if (m_property == null)
                {
                    throw new Exception(string.Format (
                        LocalizedString ("{0} is neither a property nor a field of class {1}"),
                        memberName, m_object.GetType().FullName));
                }
            }

            // Example: a field holding 3 becomes 4 here and returns to 3 on Dispose; a value that
            // is not a boxed int throws InvalidCastException.
            SetValue ((int) GetValue () + 1);
        }

        public PropertyIncrement(Type type, string memberName)
        {
            m_type = type;
            m_memberName = memberName;
            m_bindingFlags =
                BindingFlags.Static |
                BindingFlags.Public |
                BindingFlags.NonPublic |
                BindingFlags.FlattenHierarchy |
                BindingFlags.GetField;

            m_field = m_type.GetField(memberName, m_bindingFlags);
            if (m_field == null)
            {
                m_bindingFlags =
                    BindingFlags.Static |
                    BindingFlags.Public |
                    BindingFlags.NonPublic |
                    BindingFlags.FlattenHierarchy |
                    BindingFlags.GetProperty;

                m_property = m_type.GetProperty(memberName, m_bindingFlags);

                if (m_property == null)
                {
                    throw new Exception(string.Format (
                        LocalizedString ("{0} is neither a property nor a field of class {1}"),
                        memberName, m_type.FullName));
                }
            }

            SetValue ((int) GetValue () + 1);
        }

        /// <summary>
        /// As an explicit implementation this is reached only through IDisposable, as in a using
        /// statement; it subtracts from the current value instead of restoring a saved one, so
        /// nested instances on the same member unwind correctly, and each extra call subtracts one
        /// more.
        /// </summary>
        void IDisposable.Dispose()
        {
            SetValue ((int) GetValue () - 1);
        }

        private object GetValue()
        {
            // The field is used when found; otherwise the property, which the constructor has
            // guaranteed exists.
            if (m_field != null)
            {
                return m_field.GetValue (m_object);
            }
            else
            {
                return m_property.GetValue (m_object, null);
            }
        }

        private void SetValue(object value)
        {
            if (m_field != null)
            {
                m_field.SetValue (m_object, value);
            }
            else
            {
                m_property.SetValue (m_object, value, null);
            }
        }
	}
}
