using System.Threading;

using Jaltevio.System.Collections;

namespace Jaltevio.System
{
    /// <summary>
    /// Manages pending actions.
    /// </summary>
    public class PendingActionManager : ISuspendUpdate
    {
        /// <summary>
        /// Actions are processed in insertion order on one background thread, and each action is
        /// removed only after its Process call returns.
        /// </summary>
        IPendingActionCollection m_collection;
        Thread m_thread;
        /// <summary>
        /// Minimum delay between two repaint events while the interface is busy.
        /// </summary>
        int m_minimumDelay;
        /// <summary>
        /// Maximum time between two repaint events.
        /// </summary>
        int m_maximumDelay;
        /// <summary>
        /// Used to wake up and process pending actions.
        /// </summary>
        global::System.Threading.Timer m_timer;
        /// <summary>
        /// Determines whether the manager will suspend all actions or not.
        /// </summary>
        bool m_suspendUpdate;
        /// <summary>
        /// Manual reset event.
        /// </summary>
        ManualResetEvent m_safeToContinue;

        /// <summary>
        /// Initializes a new instance of the <see cref="PendingActionManager"/> class.
        /// </summary>
        public PendingActionManager()
        {
            m_collection = new PendingActionCollection();

            ICollectionEvents events = m_collection as ICollectionEvents;

            if (events != null)
            {
                events.ItemAdding += OnPendingActionAdding;
            }

            // initialize member variables
            m_minimumDelay = DefaultValues.MinimumDelay;
            m_maximumDelay = DefaultValues.MaximumDelay;
            m_suspendUpdate = DefaultValues.SuspendUpdate;

            // Starts unsignalled, so the worker waits up to the maximum delay before its first
            // check.
            m_safeToContinue = new ManualResetEvent (false);
            m_safeToContinue.Reset();

            // starts runner
            m_thread = new Thread(ProcessPendingActions);
            m_thread.Priority = ThreadPriority.BelowNormal;
            m_thread.Name = "Pending Action Processor";
            m_thread.IsBackground = true;
            m_thread.Start();

            // The timer is created without a schedule. Suspend and Resume control when it fires.
            m_timer = new global::System.Threading.Timer(OnTimer);
        }

        /// <summary>
        /// Each pass waits for the signal or for m_maximumDelay to elapse, so queued actions run at
        /// least that often. An exception thrown by an action ends this thread.
        /// </summary>
        void ProcessPendingActions()
        {
            while (true)
            {
                // When the signal is set, the loop runs without waiting until the queue is empty.
                // It then resets the signal and returns to timed waits.
                m_safeToContinue.WaitOne(m_maximumDelay, false);
                
                if (m_collection.Count == 0)
                {
                    m_safeToContinue.Reset();
                    continue;
                }

                PendingAction pendingAction = m_collection[0];

                pendingAction.Process();

                m_collection.Remove(pendingAction);
            }
        }

        /// <summary>
        /// Gets or sets the minimum delay between two repaint events while the interface is busy.
        /// </summary>
        public int MinimumDelay
        {
            get { return m_minimumDelay; }
            set { m_minimumDelay = value; }
        }

        /// <summary>
        /// Gets or sets the maximum delay between two repaints events.
        /// </summary>
        public int MaximumDelay
        {
            get { return m_maximumDelay; }
            set { m_maximumDelay = value; }
        }

        /// <summary>
        /// Gets or sets a value determining whether the manager will suspend all actions or not.
        /// </summary>
        public bool SuspendUpdate
        {
            get { return m_suspendUpdate; }

            set
            {
                // Passing -1 values to Suspend still schedules the timer using the configured
                // delays, because Suspend applies Max with them.
                m_suspendUpdate = value;

                if (m_suspendUpdate)
                {
                    Suspend(-1, -1);
                }
                else
                {
                    Resume();
                    Suspend(m_minimumDelay, m_maximumDelay);
                }
            }
        }

        /// <summary>
        /// Suspends computation for a given period.
        /// </summary>
        /// <param name="dueTime">Minimum delay before a computation.</param>
        /// <param name="period">Maximum delay before a computation.</param>
        public void Suspend(int dueTime, int period)
        {
            // The delays are clamped so they never go below the configured minimum and maximum.
            // For example, Suspend(200, 1000) with the defaults of 1000 and 5000 gives a due time
            // of 1000 and a period of 5000.
            if (m_suspendUpdate)
            {
                m_safeToContinue.Reset(); // prevent any action to be done
                m_timer.Change(global::System.Math.Max(dueTime, m_minimumDelay),
                    global::System.Math.Max(period, m_maximumDelay));
            }
            else // manager is un-suspended
            {
                // When updates are not suspended, waiting workers are released immediately.
                m_safeToContinue.Set();
            }
        }

        /// <summary>
        /// Resumes computing.
        /// </summary>
        public void Resume()
        {
            // Timer.Change(0, 0) fires the callback once straight away and does not repeat, which
            // sets the signal.
            m_timer.Change(0, 0);
        }
        
        void OnTimer(object state)
        {
            m_safeToContinue.Set();
        }

        /// <summary>
        /// Every addition goes through Suspend, so the action runs right away unless updates are
        /// suspended, in which case it waits for the timer.
        /// </summary>
        void OnPendingActionAdding(object sender, ICollectionEventArgs e)
        {
            Suspend(m_minimumDelay, m_maximumDelay);
        }

        public class DefaultValuesClass
        {
            int m_defaultMinimumDelay;
            int m_defaultMaximumDelay;
            bool m_defaultSuspendUpdate;

            public DefaultValuesClass()
            {
                // Values are in milliseconds. They are read only when a manager is constructed, so
                // changing them later does not affect existing managers.
                m_defaultMinimumDelay = 1000;
                m_defaultMaximumDelay = 5000;
                m_defaultSuspendUpdate = false;
            }

            public int MinimumDelay
            {
                get { return m_defaultMinimumDelay; }
                set { m_defaultMinimumDelay = value; }
            }

            public int MaximumDelay
            {
                get { return m_defaultMaximumDelay; }
                set { m_defaultMaximumDelay = value; }
            }

            public bool SuspendUpdate
            {
                get { return m_defaultSuspendUpdate; }
                set { m_defaultSuspendUpdate = value; }
            }
        };

        /// <summary>
        /// Adds a pending action to be computed when understandable by the manager. 
        /// </summary>
        /// <param name="pendingAction">A pending action.</param>
        public void AddPendingAction(PendingAction pendingAction)
        {
            m_collection.Add(pendingAction);
        }

        static PendingActionManager.DefaultValuesClass m_defaultValues =
            new PendingActionManager.DefaultValuesClass();

        /// <summary>
        /// Provides default configuration values.
        /// </summary>
        public static PendingActionManager.DefaultValuesClass DefaultValues
        {
            get { return m_defaultValues; }
        }
    }
}
