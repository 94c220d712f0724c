using System;
using System.Windows.Forms;

namespace Jaltevio.Windows
{
    /// <summary>
    /// The kinds of input event the commands are bound to: a keyword (a menu or toolbar path such
    /// as "Menu.Application.File.Open"), a key event or a mouse event, each with the modifier
    /// state it asks for.
    /// </summary>
    public partial class InputEvent
    {
        private InputEventTypeEnum m_eventType;
        private string m_keyword;
        private InputState m_state;
        private MouseButtons m_button;

        /// <summary>
        /// Creates the keyword event raised by the menu or toolbar item of that path.
        /// </summary>
        public InputEvent(string keyword)
            : this()
        {
            m_eventType = InputEventTypeEnum.ietKeyword;
            m_keyword = keyword;
            m_state = new InputState();
        }

        /// <summary>
        /// Creates a key event; with exactMatch the modifier keys must be those of state, no more.
        /// </summary>
        public InputEvent(InputState state, bool exactMatch, KeyEventTypeEnum eventType, Keys key)
            : this()
        {
            // The key event numbers are those of the key entries of InputEventTypeEnum.
            m_eventType = (InputEventTypeEnum)(ushort)eventType;
            m_state = state;
        }

        /// <summary>
        /// Creates a mouse event; with exactMatch the modifier keys must be those of state, no more.
        /// </summary>
        public InputEvent(InputState state, bool exactMatch, MouseEventTypeEnum eventType, MouseButtons button)
            : this()
        {
            // The mouse event numbers are those of the mouse entries of InputEventTypeEnum.
            m_eventType = (InputEventTypeEnum)(ushort)eventType;
            m_state = state;
            m_button = button;
        }

        /// <summary>
        /// Gets the kind of the event.
        /// </summary>
        public InputEventTypeEnum EventType
        {
            get { return m_eventType; }
        }

        /// <summary>
        /// Gets the modifier state the event asks for.
        /// </summary>
        public InputState State
        {
            get { return m_state; }
        }

        /// <summary>
        /// Gets the path of a keyword event.
        /// </summary>
        public string Keyword
        {
            get { return m_keyword; }
        }

        /// <summary>
        /// Gets the button of a mouse event.
        /// </summary>
        public MouseButtons Button
        {
            get { return m_button; }
        }

        /// <summary>
        /// Two keyword events are the same event when their paths are, so the command bound to a
        /// menu or toolbar path answers the event that item raises.
        /// </summary>
        public override bool Equals(object obj)
        {
            InputEvent other = obj as InputEvent;
            if (other != null && m_eventType == InputEventTypeEnum.ietKeyword && other.m_eventType == InputEventTypeEnum.ietKeyword)
                return m_keyword == other.m_keyword;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            if (m_eventType == InputEventTypeEnum.ietKeyword && m_keyword != null)
                return m_keyword.GetHashCode();
            return base.GetHashCode();
        }
    }
}
