/*
 * Raises cancellable property-changing and property-changed notifications through
 * WeakMulticastDelegate handlers, and assigns values by reflection wrapped in those notifications.
 * If a changing handler leaves AllowChange false, an Exception naming the property and the denial
 * is thrown. The Assign overloads read the old value through a property, skip equal values, fire
 * changing, write through a separately named field or method, then fire changed with the old
 * value. Static and instance forms differ only in binding flags and in passing null or the object
 * as target and sender.
 */
using System;
using System.Reflection;
using System.Data;
namespace Jaltevio.System
{
    public class PropertyChangeEventsHelper
    {
        /// <summary>
        /// Builds changing arguments that wrap forwardedArgs and forwardedArgsSender, so a
        /// notification received from another object is re-raised from sender and can still be
        /// refused.
        /// </summary>
        public static void FirePropertyChanging(WeakMulticastDelegate wmd, object sender, string propertyName,
            IPropertyChangingEventArgs forwardedArgs, object forwardedArgsSender)
        {
            #region  Fire event 

            // The second test relies on WeakMulticastDelegate's own conversion to bool; arguments
            // are built only when both tests pass.
            if( wmd != null && wmd) {
                IPropertyChangingEventArgs cancelEventArgs =
                    Module1.CreatePropertyChangingEventArgs(propertyName, forwardedArgs, forwardedArgsSender, null);
                object[] _paramsx = { sender, cancelEventArgs };
                wmd.Invoke(_paramsx);
                // Checked after every handler has run; the throw is what stops the caller's
                // change, so this must be called before the value is modified.
                if (!cancelEventArgs.AllowChange) {
                    throw new Exception(String.Format(Library.LocalizedString("Property {0} cannot be modified: {1}"),
                        propertyName, cancelEventArgs.DenialDescription));
                }
            }
            #endregion
        }

        public static void FirePropertyChanging(WeakMulticastDelegate wmd, object sender, string propertyName,
            object previousValue, object newValue)
        {
            // Holder for the ref overload's output, which this overload then drops.
            IPropertyChangingEventArgs tmp = null;
            FirePropertyChanging(wmd, sender, propertyName, previousValue, newValue, ref tmp);
        }

        /// <summary>
        /// Like the overload above, but hands the created arguments back through args; if wmd is
        /// null or its bool test fails, args is left as passed in.
        /// </summary>
        public static void FirePropertyChanging(WeakMulticastDelegate wmd, object sender, string propertyName,
            object previousValue, object newValue, ref IPropertyChangingEventArgs args)
        {
            #region  Fire event 

            if( wmd != null && wmd) {
                IPropertyChangingEventArgs cancelEventArgs = Module1.CreatePropertyChangingEventArgs(propertyName, newValue, null);
                object[] _paramsx = { sender, cancelEventArgs };
                wmd.Invoke(_paramsx);
                if (!cancelEventArgs.AllowChange) {
                    throw new Exception(String.Format(Library.LocalizedString("Property {0} cannot be modified: {1}"),
                        propertyName, cancelEventArgs.DenialDescription));
                }
                args = cancelEventArgs;
            }
            #endregion
        }

        /// <summary>
        /// No veto is checked here because the change has already happened; handlers get arguments
        /// wrapping the forwarded ones.
        /// </summary>
        public static void FirePropertyChanged(WeakMulticastDelegate wmd, object sender, string propertyName,
            IPropertyChangedEventArgs forwardedArgs, object forwardedArgsSender)
        {
            #region  Fire event 

            if( wmd != null && wmd) {
                IPropertyChangedEventArgs propertyChangedEventArgs = Module1.CreatePropertyChangedEventArgs(propertyName, forwardedArgs, forwardedArgsSender, null);
                object[] _paramsx = { sender, propertyChangedEventArgs };
                wmd.Invoke(_paramsx);
            }
            #endregion
        }

        /// <summary>
        /// Handlers get sender and arguments built from the property name and the value held before
        /// the change.
        /// </summary>
        public static void FirePropertyChanged(WeakMulticastDelegate wmd, object sender, string propertyName,
            object previousValue)
        {
            #region  Fire event 

            if( wmd != null && wmd) {
                object[] _params = { sender, Module1.CreatePropertyChangedEventArgs(propertyName,
                    previousValue, null) };
                wmd.Invoke(_params);
            }
            #endregion
        }

        /// <summary>
        /// Static form: the property and field are looked up among static members, and both
        /// notifications are sent with a null sender.
        /// </summary>
        public static void Assign<T>(Type type, string propertyName, string fieldOrMethodName, T value, WeakMulticastDelegate propertyChanging, WeakMulticastDelegate propertyChanged)
        {
            // The property is used only to read the old value, while the write goes through
            // fieldOrMethodName, so the two names must refer to the same storage for the equality
            // test to mean anything.
            PropertyInfo Property = type.GetProperty(propertyName,
                 BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.GetProperty);
            if (Property == null) {
                throw new Exception(String.Format(Library.LocalizedString("{0} is not a property of class {1}"),
                    propertyName, type.FullName));
            }

            // A null result is not an error: it switches the write to a static method call with
            // value as its only argument.
            FieldInfo Field = type.GetField(fieldOrMethodName,
                 BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.GetField);

            // The cast throws if the property value cannot be cast or unboxed to T.
            T previousValue = (T)Property.GetValue(null, null);
            // Nothing happens when both values are null or value.Equals(previousValue) holds:
            // previous 5 and value 5 fire no event, while previous "a" and value null pass both
            // tests and fire.
            if (!(value == null && previousValue == null))
            {
                if (!(value != null && value.Equals(previousValue)))
                {
                    #region  Fire Changing event 

                    if( propertyChanging != null && propertyChanging) {
                        IPropertyChangingEventArgs cancelEventArgs = Module1.CreatePropertyChangingEventArgs(propertyName, value, null);
                        object[] _params = { null, cancelEventArgs };
                        propertyChanging.Invoke(_params);
                        // A refusal throws before the write, so the stored value stays as it was
                        // and no changed notification goes out.
                        if (!cancelEventArgs.AllowChange)
                        {
                            throw new Exception(String.Format(Library.LocalizedString("Property {0} cannot be modified: {1}"),
                                propertyName, cancelEventArgs.DenialDescription));
                        }
                    }
                    #endregion

                    if (Field != null)
                    {
                        // Assign value to member variable
                        Field.SetValue(null, value);
                    }
                    else
                    {
                        object[] Parameters = { value };
                        // InvokeMember throws MissingMethodException if no static method of that
                        // name accepts value.
                        type.InvokeMember(fieldOrMethodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.InvokeMethod, null, null, Parameters);
                    }

                    #region  Fire Changed event 

                    // Reached only after the write succeeds; an exception from the field or the
                    // method skips this notification.
                    if( propertyChanged != null && propertyChanged) {
                        object[] _params = { null, Module1.CreatePropertyChangedEventArgs(propertyName,
                            previousValue, null) };
                        propertyChanged.Invoke(_params);
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Instance form: members are looked up on type but read and written on obj, and obj is the
        /// sender of both notifications.
        /// </summary>
        public static void Assign<T>(IPropertyChangeEvents obj, Type type, string propertyName, string fieldOrMethodName, T value, WeakMulticastDelegate propertyChanging, WeakMulticastDelegate propertyChanged)
        {
            PropertyInfo Property = type.GetProperty(propertyName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.GetProperty);
            if (Property == null)
            {
                throw new Exception(String.Format(Library.LocalizedString("{0} is not a property of class {1}"),
                    propertyName, type.FullName));
            }

            FieldInfo Field = type.GetField(fieldOrMethodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.GetField);

            T previousValue = (T)Property.GetValue(obj, null);
            if (!(value == null && previousValue == null))
            {
                if (!(value != null && value.Equals(previousValue)))
                {
                    #region  Fire Changing event 

                    if( propertyChanging != null && propertyChanging) {
                        IPropertyChangingEventArgs cancelEventArgs = Module1.CreatePropertyChangingEventArgs(propertyName, value, null);
                        object[] _params = { obj, cancelEventArgs };
                        propertyChanging.Invoke(_params);
                        if (!cancelEventArgs.AllowChange)
                        {
                            throw new Exception(String.Format(Library.LocalizedString("Property {0} cannot be modified: {1}"),
                                propertyName, cancelEventArgs.DenialDescription));
                        }
                    }
                    #endregion

                    // When a field of that name exists it takes precedence and is written
                    // directly, so any setter code on the property does not run.
                    if (Field != null)
                    {
                        // Assign value to member variable
                        Field.SetValue(obj, value);
                    }
                    else
                    {
                        object[] Parameters = { value };
                        type.InvokeMember(fieldOrMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.InvokeMethod, null, obj, Parameters);
                    }

                    #region  Fire Changed event 

                    if( propertyChanged != null && propertyChanged) {
                        object[] _params = { obj, Module1.CreatePropertyChangedEventArgs(propertyName,
                            previousValue, null) };
                        propertyChanged.Invoke(_params);
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Uses obj's runtime type, so members are resolved on the most derived class; private
        /// members declared only on a base class are not found that way.
        /// </summary>
        public static void Assign<T>(IPropertyChangeEvents obj, string propertyName, string fieldOrMethodName, T value, WeakMulticastDelegate propertyChanging, WeakMulticastDelegate propertyChanged)
        {
            Assign<T>(obj, obj.GetType(), propertyName, fieldOrMethodName, value, propertyChanging, propertyChanged);
        }
    }
}
