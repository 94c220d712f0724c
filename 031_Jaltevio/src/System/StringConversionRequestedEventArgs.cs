using System;

namespace Jaltevio.System
{
    /// <summary>
    /// Asks for the text of a value: a handler that converts Value sets Text.
    /// </summary>
    public class StringConversionRequestedEventArgs : EventArgs
    {
        public StringConversionRequestedEventArgs(Object value)
        {
            Value = value;
        }

        /// <summary>
        /// The value to be converted.
        /// </summary>
        public Object Value { get; set; }

        /// <summary>
        /// The text of the value; null until a handler sets it.
        /// </summary>
        public string Text { get; set; }
    }
}
