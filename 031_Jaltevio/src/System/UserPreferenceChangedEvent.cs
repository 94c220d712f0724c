using System;
using System.Reflection;
using Microsoft.Win32;

namespace Jaltevio.System
{
    /// <summary>
    /// Relays the system's user preference changes to the controls that take them from here
    /// instead of from SystemEvents directly.
    /// </summary>
    public static class UserPreferenceChangedEvent
    {
        /// <summary>
        /// Raised on each system user preference change.
        /// </summary>
        public static event UserPreferenceChangedEventHandler UserPreferenceChanged;

        static UserPreferenceChangedEvent()
        {
            SystemEvents.UserPreferenceChanged += OnUserPreferenceChanged;
        }

        private static void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            UserPreferenceChangedEventHandler handler = UserPreferenceChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Removes from SystemEvents the handler the object subscribed itself (its method named
        /// UserPreferenceChanged), so it gets the changes from here only.
        /// </summary>
        public static void UnhookObject(object target)
        {
            MethodInfo method = target.GetType().GetMethod("UserPreferenceChanged",
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy,
                null, new Type[] { typeof(object), typeof(UserPreferenceChangedEventArgs) }, null);
            if (method == null)
            {
                return;
            }
            SystemEvents.UserPreferenceChanged -= (UserPreferenceChangedEventHandler)Delegate.CreateDelegate(typeof(UserPreferenceChangedEventHandler), target, method);
        }
    }
}
