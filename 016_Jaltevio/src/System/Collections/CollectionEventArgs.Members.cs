namespace Jaltevio.System.Collections
{
    public partial class CollectionEventArgs
    {
        /// <summary>
        /// EventType can be set so that one args object is raised first as the "ing" event and
        /// then, relabelled, as the "ed" event.
        /// </summary>
        public virtual CollectionEventTypeEnum EventType
        {
            get { return m_eventType; }
            set { m_eventType = value; }
        }

        public virtual long Index
        {
            get { return m_index; }
        }

        public virtual object Key
        {
            get { return m_key; }
        }

        public virtual object Item
        {
            get { return m_item; }
        }

        public virtual object PreviousItem
        {
            get { return m_previousItem; }
        }

        /// <summary>
        /// A handler of an "ing" event clears this to deny the change. Collections that check it
        /// then throw with DenialDescription and leave their items as they were.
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
    }
}
