using System;
using System.Windows.Forms;
using Jaltevio.System;

namespace Jaltevio.Windows {
  /// <summary>
  /// Interval timer that focus control changes.
  /// </summary>
  public class FocusWatcher {
    /// <summary>
    /// The polling interval in milliseconds.
    /// </summary>
    const int m_interval = 100;

    /// <summary>
    /// Child element with focus.
    /// </summary>
    private static Control m_focusControl;

    /// <summary>
    /// Types that are excluded by monitoring focus.
    /// </summary>
    private static TypeCollection m_lowLevelTypes;

    /// <summary>
    /// Interval timer for focus monitoring.
    /// </summary>
    private static Jaltevio.System.Timer m_timer;

    /// <summary>
    /// The event handler when focus changes.
    /// </summary>
    public static event EventHandler FocusChanged;

    /// <summary>
    /// The event handler that executes when a variable with focus has a key pressed.
    /// </summary>
    public static event KeyEventHandler FocusControlKeyDown;

    /// <summary>
    /// Initialize the static variable.
    /// </summary>
    static FocusWatcher() {
      m_lowLevelTypes = new TypeCollection();
      // Timer is 10/s
      m_timer = new Jaltevio.System.Timer();
      m_timer.Interval = m_interval;  // milliseconds
      m_timer.Enabled = true;
      m_timer.Tick += OnTimerTick;
      // Runs one poll right away so FocusControl is set before the first tick; this can already
      // raise FocusChanged.
      OnTimerTick(null, null);
    }

    /// <summary>
    /// Get the child element with focus.
    /// </summary>
    public static Control FocusControl {
      get { return m_focusControl; }
    }

    /// <summary>
    /// Get type_collention that meaner the excluded types by monitoring focus.
    /// </summary>
    public static Jaltevio.System.TypeCollection LowLevelTypes {
      // Returns the live collection; types added here apply from the next poll.
      get { return m_lowLevelTypes; }
    }

    /// <summary>
    /// Executes an operation when the timer is at a constant interval.
    /// </summary>
    /// <param name="sender"> An event source. </param>
    /// <param name="e"> Event arguments. </param>
    private static void OnTimerTick(object sender, EventArgs e) {
      SetFocusControl(FindFocusControl());
    }

    /// <summary>
    /// Set the child element with focus.
    /// </summary>
    /// <param name="value"> A class that represents user interface control. </param>
    private static void SetFocusControl(Control value) {
      // Checks if the the function arguments and the current focused element are the same
      if (m_focusControl == value) {
        // Same control as the last poll, so there is no re-subscribe and no FocusChanged; the
        // event fires only on a real change.
        return;
      }
      if (m_focusControl != null) {
        // Detach from the old control first so its key presses stop being forwarded.
        m_focusControl.KeyDown -= OnFocusControlKeyDown;
      }
      // Change focused element
      m_focusControl = value;
      if (m_focusControl != null) {
        m_focusControl.KeyDown += OnFocusControlKeyDown;
      }
      if (FocusChanged != null) {
        // Sender is null; handlers read FocusControl for the new value, which is null when no form
        // has focus.
        FocusChanged(null, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Executes an operation when the focused element has a key pressed.
    /// </summary>
    /// <param name="sender"> An event source. </param>
    /// <param name="e"> Event arguments. </param>
    /// <remarks> Raise key down event. </remarks>
    private static void OnFocusControlKeyDown(object sender, global::System.Windows.Forms.KeyEventArgs e) {
      if (FocusControlKeyDown != null) {
        FocusControlKeyDown(sender, e);
      }
    }

    /// <summary>
    /// Find the focused element.
    /// </summary>
    /// <returns> Element with focus. </returns>
    /// <remarks> Returns null if no element has focus. </remarks>
    private static Control FindFocusControl() {
      Control control = null;
      // Search form that doesn't require cross thread invocation.      
      foreach (Form form in Application.OpenForms) {
        // Forms owned by another thread are skipped, since reading ContainsFocus on them would
        // need a cross-thread call.
        if (form.InvokeRequired == false) {
          if (form.ContainsFocus == true) {
            // After finding focused form, find a element with focus.
            control = form;
            return FindFocusControl(ref control);
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Find the focused element.
    /// </summary>
    /// <param name="control"> A class that is base class for controls. </param>
    /// <returns> Element with focus. </returns>
    private static Control FindFocusControl(ref Control control) {
      // Descends into the child that contains focus; when none does, the current control is the
      // deepest focused one and is returned.
      foreach (Control item in control.Controls) {
        // If control contains focus, update the variable existed	
        if (item.ContainsFocus == true) {
          control = item;
          Type type = control.GetType();
          // If it's the Low level types, exits loop.
          if (m_lowLevelTypes.Contains(type)) {
            break;
          } else {
            return FindFocusControl(ref control);
          }
        }
      }
      return control;
    }

    private static bool IsExcludedType(Control control){
			Type type = control.GetType();
			foreach (Type t in m_lowLevelTypes) {
				if (Jaltevio.System.Helper.IsDerivedFrom(type, t)) {
					return true;
				}
			}
			return false;
		}
  }
}
