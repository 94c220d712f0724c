namespace Jaltevio.System
{
    public partial class PropertyChangedEventArgs
    {
        /// <summary>
        /// Every member here is read-only. A handler of a changed event can look at the change but
        /// not alter it.
        /// </summary>
        public virtual string PropertyName
        {
            get { return m_propertyName; }
        }

        public virtual string InterfaceName
        {
            get { return m_interfaceName; }
        }

        public virtual long Index
        {
            get { return m_index; }
        }

        public virtual object Key
        {
            get { return m_key; }
        }

        /// <summary>
        /// This is the value before the change. Unlike the changing arguments, these carry no new
        /// value.
        /// </summary>
        public virtual object PreviousValue
        {
            get { return m_previousValue; }
        }

        public virtual object ForwardedArgs
        {
            get { return m_forwardedArgs; }
        }

        public virtual object ForwardedArgsSender
        {
            get { return m_forwardedArgsSender; }
        }

        public virtual object Data
        {
            get { return m_data; }
        }
    }
}
