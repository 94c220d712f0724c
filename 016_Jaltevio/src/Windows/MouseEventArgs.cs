using System.Windows.Forms;

namespace Jaltevio.Windows
{
    public class MouseEventArgs : global::System.Windows.Forms.MouseEventArgs
    {
        private MouseEventTypeEnum m_eventType;
        private Keys m_modifierKeys;

        /// <summary>
        /// Gets the mouse event type.
        /// </summary>
        public MouseEventTypeEnum EventType
        {
            get
            {
                return m_eventType;
            }
        }

        /// <summary>
        /// Gets the modifier keys that were active at the time of the event.
        /// </summary>
        public Keys ModifierKeys
        {
            get
            {
                return m_modifierKeys;
            }
        }

        /// <summary>
        /// The base class keeps button, clicks, position and wheel delta; only the two extra fields
        /// are stored here.
        /// </summary>
        public MouseEventArgs(MouseEventTypeEnum eventType, MouseButtons button,
            Keys modifierKeys, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
            m_eventType = eventType;
            m_modifierKeys = modifierKeys;
        }
    }
}
