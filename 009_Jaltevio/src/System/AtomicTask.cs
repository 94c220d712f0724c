/*
 * Abstract base for a unit of work whose Run and Abort come from subclasses. The schedule time,
 * timeout, name and processing time are plain optional values; nothing here reads or enforces
 * them. Completed handlers are kept in a lazily created weak multicast delegate, and they run only
 * when FireCompleted is called.
 */
using System;

using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    public abstract class AtomicTask
    {
        public AtomicTask()
        {
        }

        /// <summary>
        /// ScheduledTime and TimeoutDelay stay null unless they are given here or set later.
        /// </summary>
        public AtomicTask(DateTime scheduledTime)
        {
            m_scheduledTime = scheduledTime;
        }

        #region Methods

        public abstract void Run();

        public abstract void Abort();

        #endregion

        /// <summary>
        /// Null until the first handler is added; removing a handler before then does nothing.
        /// </summary>
        private WeakMulticastDelegate m_completed = null;
        /// <summary>
        /// Notifies when a task is completed.
        /// </summary>
        public event EventHandler Completed
        {
            add
            {
                if (m_completed == null)
                {
                    m_completed = new WeakMulticastDelegate();
                }
                m_completed.Add(value);
            }

            remove
            {
                if (m_completed != null)
                {
                    m_completed.Remove(value);
                }
            }
        }

        private DateTime? m_scheduledTime;
        public DateTime? ScheduledTime
        {
            get { return m_scheduledTime; }
            set { m_scheduledTime = value; }
        }

        private TimeSpan? m_timeoutDelay;
        public TimeSpan? TimeoutDelay
        {
            get { return m_timeoutDelay; }
            set { m_timeoutDelay = value; }
        }

        private string m_name = null;
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Protected, so subclasses can record the duration directly as well as through the public
        /// property.
        /// </summary>
        protected TimeSpan? m_processingTime;

        public TimeSpan? ProcessingTime
        {
            get { return m_processingTime; }
            set { m_processingTime = value; }
        }

        /// <summary>
        /// Raises Completed with empty arguments; does nothing if no handler has ever been added.
        /// </summary>
        public void FireCompleted()
        {
            if (this.m_completed != null)
            {
                this.m_completed.Invoke(this, EventArgs.Empty);
            }
        }

    }


    /// <summary>
    /// Collection of atomic task.
    /// </summary>
    public class AtomicTaskCollection : StrongCollection<AtomicTask>
    {
    }
}
