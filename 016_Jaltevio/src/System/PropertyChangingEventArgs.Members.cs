namespace Jaltevio.System
{
    public partial class PropertyChangingEventArgs
    {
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
        /// NewValue, AllowChange and DenialDescription are the only writable members. They are what
        /// a handler of the changing event can give back.
        /// </summary>
        public virtual object NewValue
        {
            get { return m_newValue; }
            set { m_newValue = value; }
        }

        /// <summary>
        /// A handler clears this to deny the change, and DenialDescription then says why.
        /// </summary>
        public virtual bool AllowChange
        {
            get { return m_allowChange; }
            set { m_allowChange = value; }
        }

        public virtual string DenialDescription
        {
            get { return m_denialDescription; }
            set { m_denialDescription = value; }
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
