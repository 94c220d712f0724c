/*
 * Keeps a NumericUpDown reacting to system preference changes. It subscribes to Jaltevio's
 * preference event while its handle exists and forwards each change to the base class handler
 * through reflection, and it unsubscribes again when the handle is destroyed and on dispose.
 */
using System;
using System.Windows.Forms;

namespace Jaltevio.Windows
{
    /// <summary>
    /// Takes system preference changes from Jaltevio.System.UserPreferenceChangedEvent and passes
    /// them on to the base class's non-public handler.
    /// </summary>
    public class NumericUpDownEx : NumericUpDown
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Any exception from UnhookObject is ignored, so the subscription below is made in
            // every case.
            try
            {
                Jaltevio.System.UserPreferenceChangedEvent.UnhookObject(this);
            }
            catch
            { 
            }
            Jaltevio.System.UserPreferenceChangedEvent.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            Jaltevio.System.UserPreferenceChangedEvent.UserPreferenceChanged -= new Microsoft.Win32.UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
            base.OnHandleDestroyed(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes again on dispose as well as on handle destruction, so the handler is
            // dropped even if Dispose runs without OnHandleDestroyed.
            Jaltevio.System.UserPreferenceChangedEvent.UserPreferenceChanged -= new Microsoft.Win32.UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
            base.Dispose(disposing);
        }

        private void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            // Call the non-public handler of the base class through reflection
            global::System.Reflection.MethodInfo m = typeof(UpDownBase).GetMethod
                ("UserPreferenceChanged", global::System.Reflection.BindingFlags.Instance
                | global::System.Reflection.BindingFlags.Public
                | global::System.Reflection.BindingFlags.NonPublic
                | global::System.Reflection.BindingFlags.FlattenHierarchy);
            // The lookup includes non-public instance members; if no method of that name is found,
            // the change is ignored.
            if (m != null)
            {
                m.Invoke(this, new object[] { sender, e });
            }
        }
    }
}
