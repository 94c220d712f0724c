using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    /// <summary>
    /// Encapsulation of timer used through the Jaltevio.IP and Jaltevio.OP plugin assemblies.
    /// </summary>
	public class Timer : IDisposable
	{
		/// <summary>
		/// Timers are grouped by interval. Each entry holds only weak references, so keeping a
		/// timer registered does not keep it alive.
		/// </summary>
		internal class Store : global::System.Collections.Generic.Dictionary <int, WeakCollection <Timer>>
		{
			internal void Add (Timer timer)
			{
				if (! m_store.ContainsKey (timer.Interval) )
				{
					m_store.Add (timer.Interval, new WeakCollection <Timer> () );
				}
				m_store [timer.Interval].Add (timer);
                timer.m_timer.Tick += new EventHandler (OnTimerTick);
			}

			internal void Remove (Timer timer)
			{
                if (! m_store.ContainsKey (timer.Interval) )
                {
                    return;
                }
                m_store [timer.Interval].Remove (timer);
                // Compress is called after removal so that dead weak entries do not pile up in the
                // list for that interval.
                m_store [timer.Interval].Compress ();
                timer.m_timer.Tick -= new EventHandler (OnTimerTick);
			}

            private void OnTimerTick(object sender, EventArgs e)
            {
                // The inner timer's Tag holds a weak reference back to the wrapper, so a collected
                // wrapper simply stops firing and is never resurrected.
                Timer timer = (((sender as global::System.Windows.Forms.Timer).Tag as WeakReference).Target as Timer);
                if (timer != null)
                {
                    timer.FireTick (timer, e);
                }
                else
                {
                    // The wrapper is gone, so release its inner timer here on the UI thread.
                    global::System.Windows.Forms.Timer inner = sender as global::System.Windows.Forms.Timer;
                    inner.Stop ();
                    inner.Tick -= new EventHandler (OnTimerTick);
                    inner.Dispose ();
                }
            }
		}
		private static Store m_store = new Store ();

		private global::System.Windows.Forms.Timer m_timer;
		private object m_tag;
        private WeakMulticastDelegate m_tick;

		/// <summary>
		/// Safe to call more than once; the inner timer is nulled
		/// after the first call.
		/// </summary>
		public void Dispose()
		{
			if (m_timer == null)
			{
				return;
			}
			if (m_timer.Enabled)
			{
				m_store.Remove (this);
			}
			m_timer.Dispose ();
			m_timer = null;
		}

        public event EventHandler Tick
        {
            add
            {
                if (m_tick == null)
                {
                    m_tick = new WeakMulticastDelegate ();
                }
                m_tick.Add (value);
            }
            remove
            {
                if (m_tick != null)
                {
                    m_tick.Remove (value);
                }
            }
        }
		
		public bool Enabled
		{
			get
			{
				return m_timer.Enabled;
			}
			set
			{
				// Registration follows the enabled state: a timer sits in the store only while it
				// is enabled, and setting the same state again does nothing.
				if (m_timer.Enabled == value)
				{
					return;
				}
				if (m_timer.Enabled)
				{
					m_store.Remove (this);
				}
				m_timer.Enabled = value;
				if (m_timer.Enabled)
				{
					m_store.Add (this);
				}
			}
		}
		
		public int Interval
		{
			get
			{
				return m_timer.Interval;
			}
			// The timer is re-registered because the store is keyed by interval; without this it
			// would stay under the old key and Remove would miss it.
			set
			{
				if (m_timer.Enabled)
				{
					m_store.Remove (this);
				}
				m_timer.Interval = value;
				if (m_timer.Enabled)
				{
					m_store.Add (this);
				}
			}
		}

		public object Tag
		{
			get
			{
				return m_tag;
			}
			set
			{
				m_tag = value;
			}
		}

        public Timer()
        {
            m_timer = new global::System.Windows.Forms.Timer();
            // A weak reference avoids a cycle from the Forms timer back to this object, which
            // would block finalization.
            m_timer.Tag = new WeakReference(this);
        }

		~Timer ()
		{
			// The shared store and the inner timer are not touched from the finalizer thread;
			// an enabled inner timer is released on its next tick on the UI thread.
		}

        internal void FireTick(object sender, EventArgs e)
        {
            if (m_tick != null)
            {
                m_tick.Invoke (sender, e);
            }
        }
    }
}
