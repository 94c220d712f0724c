/*
 * Saves the current value of a field or property when constructed, optionally assigns a new one,
 * and writes the saved value back on Dispose, so a using block or a PropertyRestoreCollection can
 * change a member temporarily. The constructors resolve the name first as a field, then as a
 * property, either on an object or as a static member of a type. GetValue and SetValue then use
 * whichever member was found. Setting CancelRestore before Dispose keeps the current value. The
 * write-back runs between MemoryManager.PushNoWait and PopNoWait.
 */
using System;

using System.Reflection;

using Jaltevio.System.Collections.Generic;
using static Jaltevio.Library;

namespace Jaltevio.System
{
    /// <summary>
    /// Simple helper to protect from forgetting to restore properties.
    /// </summary>
	public class PropertyRestore : IDisposable
	{
        /// <summary>
        /// Null for the static constructors, so the reflection calls act on the static member.
        /// </summary>
        private object m_object;
        private Type m_type;
        private string m_memberName;
        private object m_initialValue;
        /// <summary>
        /// When true, Dispose leaves the member as it currently is.
        /// </summary>
        private bool m_cancelRestore;
        private BindingFlags m_bindingFlags;
        private FieldInfo m_field;
        private PropertyInfo m_property;
        /// <summary>
        /// Set when obj is null; such an instance saves nothing, and Dispose returns at once.
        /// </summary>
        private bool m_unused;

        private PropertyRestore(object obj, Type type, string memberName, object newValue, bool ignoreNewValue)
        {
            // A null obj gives an inert instance instead of an exception; for the single-object
            // overloads, type is null as well in that case.
            if (obj == null)
            {
                m_unused = true;
                return;
            }
            m_object = obj;
            m_memberName = memberName;
            m_bindingFlags =
                BindingFlags.Instance |
                BindingFlags.Public |
                BindingFlags.NonPublic |
                BindingFlags.FlattenHierarchy |
                BindingFlags.GetField;

            // The lookup uses the given type, which can differ from obj's runtime type; a field
            // wins over a property of the same name.
            m_field = type.GetField(memberName, m_bindingFlags);
            if (m_field == null)
            {
                m_bindingFlags =
                    BindingFlags.Instance |
                    BindingFlags.Public |
                    BindingFlags.NonPublic |
                    BindingFlags.FlattenHierarchy |
                    BindingFlags.GetProperty;

                m_property = type.GetProperty(memberName, m_bindingFlags);

                if (m_property == null)
                {
                    throw new Exception(string.Format (
                        LocalizedString ("{0} is neither a property nor a field of class {1}"),
                        memberName, m_object.GetType().FullName));
                }
            }
            // The saved value is read before any assignment, so with a field at 5 and newValue 9,
            // the field becomes 9 and Dispose puts 5 back.
            m_initialValue = GetValue ();
            if (! ignoreNewValue)
            {
                // Here null is assigned like any other value; only the overloads without newValue
                // pass ignoreNewValue to save without assigning.
                SetValue (newValue);
            }
        }

        public PropertyRestore(object obj, Type type, string memberName, object newValue) :
            this(obj, type, memberName, newValue, false)
        {
        }

        public PropertyRestore(object obj, Type type, string memberName) :
            this(obj, type, memberName, null, true)
        {
        }

        public PropertyRestore(object obj, string memberName, object newValue) :
            this(obj, obj != null ? obj.GetType() : null, memberName, newValue, false)
        {
        }

        public PropertyRestore(object obj, string memberName) :
            this(obj, obj != null ? obj.GetType() : null, memberName, null, true)
        {
        }

        public PropertyRestore(Type type, string memberName, object newValue)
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
            // With a static member, a null newValue means save only, so a static member cannot be
            // set to null through this constructor; PropertyRestore(typeof(X), "s") and
            // PropertyRestore(typeof(X), "s", null) behave alike.
            m_initialValue = GetValue ();
            if (newValue != null)
            {
                SetValue (newValue);
            }
        }

        public PropertyRestore(Type type, string memberName) : this(type, memberName, null)
        {
        }

        public bool CancelRestore
        {
            get
            {
                return m_cancelRestore;
            }
            set
            {
                m_cancelRestore = value;
            }
        }

        public void Dispose()
        {
            // Each call that is not cancelled writes the saved value again, so calling Dispose
            // twice restores twice.
            if (m_unused)
            {
                return;
            }
            if (!m_cancelRestore)
            {
                try
                {
                    // PopNoWait sits in finally, so the push and pop stay paired even if the
                    // setter throws, while the exception still reaches the caller.
                    MemoryManager.PushNoWait();
                    SetValue (m_initialValue);
                }
                finally
                {
                    MemoryManager.PopNoWait();
                }
            }
        }

        private object GetValue()
        {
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
