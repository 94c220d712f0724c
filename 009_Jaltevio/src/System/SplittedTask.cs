/*
 * Runs queued AtomicTask items one at a time from a Windows Forms timer, so the work proceeds on
 * the UI thread between message handling. Add orders scheduled tasks by time. Each tick starts the
 * first queued task once it is due, then waits for that task's Completed event before taking the
 * next one. A task with a TimeoutDelay that runs past it is aborted on a later tick. The timer
 * starts disabled, so processing begins only once Suspended is set to false. The Running setter
 * raises Started when a task starts and Completed when a tick finds the queue empty. List access
 * is locked on the instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

using static Jaltevio.Library;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    /// <summary>
    /// To execute a very long job while keeping the user interface never freezing,
    /// break up the long job in small tasks, and add them to this SplittedTask instance.
    /// Just remember that a given task should run for a very short-time (10-500 msec).
    /// </summary>
	public class SplittedTask
	{
        private AtomicTaskCollection m_atomicTasks = new AtomicTaskCollection ();
        private bool m_useThreads;
        /// <summary>
        /// While this is non-null, no new task starts until OnCurrentTaskCompleted or a timeout
        /// clears it.
        /// </summary>
        private AtomicTask m_currentTask;
        /// <summary>
        /// Set when a task starts; used as the base for the timeout check and for ProcessingTime.
        /// </summary>
        private DateTime m_startTime;
        private global::System.Windows.Forms.Timer m_timer = new global::System.Windows.Forms.Timer ();
        private bool m_running;
        /// <summary>
        /// Set to true through PropertyRestore while a timed-out task is aborted, so any tick
        /// handled during Abort returns at once.
        /// </summary>
        private bool m_skipTicks;
        /// <summary>
        /// Created on the first subscription; null means there are no handlers.
        /// </summary>
        private WeakMulticastDelegate m_started;
        private WeakMulticastDelegate m_completed;

        public event EventHandler Started
        {
            add
            {
                if (m_started == null)
                {
                    m_started = new WeakMulticastDelegate ();
                }
                m_started.Add (value);
            }
            remove
            {
                if (m_started != null)
                {
                    m_started.Remove (value);
                }
            }
        }

        public event EventHandler Completed
        {
            add
            {
                if (m_completed == null)
                {
                    m_completed = new WeakMulticastDelegate ();
                }
                m_completed.Add (value);
            }
            remove
            {
                if (m_completed != null)
                {
                    m_completed.Remove (value);
                }
            }
        }

        public bool Suspended
        {
            get
            {
                // True means the timer is disabled, which is the initial state.
                return ! m_timer.Enabled;
            }
            set
            {
                m_timer.Enabled = ! value;
            }
        }

        public int Interval
        {
            get
            {
                return m_timer.Interval;
            }
            set
            {
                m_timer.Interval = value;
            }
        }

        public void Add (AtomicTask task)
        {
            // The new task goes before the first scheduled task with a later time; unscheduled
            // tasks, and scheduled ones with no later match, go to the end. Example: [A@10:00,
            // B(none), C@10:05] plus D@10:02 gives [A, B, D, C], and equal times keep arrival
            // order because the comparison is strict.
            lock (this)
            {
                if (task.ScheduledTime.HasValue)
                {
                    for (int i = 0; i < m_atomicTasks.Count; i++)
                    {
                        if (m_atomicTasks[i].ScheduledTime.HasValue)
                        {
                            if (task.ScheduledTime.Value < m_atomicTasks[i].ScheduledTime.Value)
                            {
                                m_atomicTasks.Insert (i, task);
                                return;
                            }
                        }
                    }
                }
                m_atomicTasks.Add (task);
            }
        }

        public void Remove (AtomicTask task)
        {
            lock (this)
            {
                m_atomicTasks.Remove (task);
            }
        }

        public int Count
        {
            get
            {
                // Every use of the list locks on this, so Add, Remove, Cancel and the timer tick
                // exclude each other.
                lock (this)
                {
                    return m_atomicTasks.Count;
                }
            }
        }

        public void Cancel()
        {
            // Disables the timer and drops the queued tasks; a task that is already running is
            // left alone.
            lock (this)
            {
                Suspended = true;
                m_atomicTasks.Clear ();
            }
        }

        public SplittedTask (bool useThreads, int priority)
        {
            m_useThreads = useThreads;
            // 10 ms by default; the timer still stays disabled until Suspended is cleared.
            m_timer.Interval = 10;
            m_timer.Tick += new EventHandler (OnTimerTick);
        }

        public SplittedTask (bool useThreads) : this (useThreads, 50)
        {
        }

        private bool Running
        {
            set
            {
                // Acts only on a change, so Started fires when a run begins and Completed fires
                // once when the queue empties; it also enables or disables the timer through
                // Suspended.
                if (m_running != value)
                {
                    m_running = value;
                    Suspended = ! value;
                    if (m_started != null && m_running)
                    {
                        m_started.Invoke (this, EventArgs.Empty);
                    }

                    if (m_completed != null && ! m_running)
                    {
                        m_completed.Invoke (this, EventArgs.Empty);
                    }
                }
            }
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            if (m_skipTicks)
            {
                return;
            }

            try
            {
                lock (this)
                {
                    if (m_currentTask != null)
                    {
                        // A running task without a timeout holds the queue until its Completed
                        // event.
                        if (! m_currentTask.TimeoutDelay.HasValue)
                        {
                            return;
                        }

                        // Example: a task started at 12:00:00 with a 5 s delay is left alone by
                        // ticks up to 12:00:05, and the first later tick aborts it.
                        if (DateTime.Now <= m_startTime.Add (m_currentTask.TimeoutDelay.Value))
                        {
                            return;
                        }

                        // Unsubscribing before Abort keeps a Completed event raised during the
                        // abort from reaching OnCurrentTaskCompleted; ProcessingTime records the
                        // full timeout.
                        m_currentTask.Completed -= new EventHandler (OnCurrentTaskCompleted);
                        m_currentTask.ProcessingTime = m_currentTask.TimeoutDelay;
                        using (new PropertyRestore (this, "m_skipTicks", true))
                        {
                            m_currentTask.Abort();
                            m_currentTask = null;
                        }
                    }

                    // After an abort, the same tick goes on to start the next task, or stops the
                    // run if none is left.
                    if (m_atomicTasks.Count == 0)
                    {
                        Running = false;
                        return;
                    }

                    AtomicTask task = m_atomicTasks [0];
                    DateTime now = DateTime.Now;

                    // Only the head is checked, so a scheduled head that is not yet due holds back
                    // everything behind it.
                    if (task.ScheduledTime.HasValue)
                    {
                        if (task.ScheduledTime.Value > now)
                        {
                            return;
                        }
                    }

                    // The task leaves the queue inside the lock; subscribing, stamping the start
                    // time and calling Run happen after the lock is released.
                    m_currentTask = task;
                    m_atomicTasks.RemoveAt (0);
                }
                m_currentTask.Completed += new EventHandler (OnCurrentTaskCompleted);
                m_startTime = DateTime.Now;
                Running = true;
                // If Run raises Completed before it returns, m_currentTask is already cleared and
                // the next tick starts the next task.
                m_currentTask.Run ();
            }
            catch (Exception exc)
            {
                // Exceptions from a tick, including those from Run, go to ExceptionHandler, and
                // the timer keeps ticking.
                ExceptionHandler.HandleException (exc);
            }
        }

        private void OnCurrentTaskCompleted(object sender, EventArgs e)
        {
            lock (this)
            {
                m_currentTask.Completed -= new EventHandler (OnCurrentTaskCompleted);
                // A ProcessingTime that is already set, for example by the timeout path, is kept;
                // otherwise the time elapsed since start is recorded.
                m_currentTask.ProcessingTime =
                    m_currentTask.ProcessingTime.HasValue ?
                    m_currentTask.ProcessingTime.Value :
                    DateTime.Now - m_startTime;
                m_currentTask = null;
            }
        }
	}
}
