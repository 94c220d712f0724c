/*
 * Windows Forms key event arguments extended with an event-type value fixed at construction; the
 * base class derives KeyCode and Modifiers from keyData.
 */
using System.Windows.Forms;

namespace Jaltevio.Windows
{
    public class KeyEventArgs : global::System.Windows.Forms.KeyEventArgs
    {
        private KeyEventTypeEnum m_eventType;

        public KeyEventTypeEnum EventType
        {
            get
            {
                return m_eventType;
            }
        }

        public KeyEventArgs(KeyEventTypeEnum eventType, Keys keyData)
            : base(keyData)
        {
            m_eventType = eventType;
        }
    }
}
