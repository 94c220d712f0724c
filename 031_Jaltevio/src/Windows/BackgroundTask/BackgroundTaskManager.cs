/*
 * Runs a delegate on a BackgroundWorker thread while the calling UI thread shows the shared
 * progress form and blocks until the work ends. RunInBackground wraps the call in a
 * ProgressFormDisplayer and builds a manager. Run then starts the worker and pumps messages until
 * OnRunWorkerCompleted has recorded any error, which Run rethrows on the caller's thread. Calls
 * made off the UI thread, such as nested calls from inside the background method, skip all of
 * this: they only update the message and run the delegate inline.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Jaltevio.System;
using Exception = System.Exception;

namespace Jaltevio.Windows.BackgroundTask
{
	/// <summary>
	/// Runs a method synchronously in a BackgroundWorker thread and display a ProgressForm while
	/// it runs. This permits to display the user the this is running and to abort when required by 
	/// the method.
	/// </summary>
	public class BackgroundTaskManager: BackgroundWorker
	{
		private Exception m_exception = null;
		private bool m_onRunWorkerCompletedDone = false;
		private MethodInvoker m_bgMethod;
		private ProgressFormDisplayer m_progressFormDisplayer;

        # region Public Static Methods
		public static void RunInBackground(Form parentForm, string message, MethodInvoker method)
		{
			RunInBackground(parentForm, message, null, method);
		}

		public static void RunInBackground(Form parentForm, string message, AsyncInteractions asyncInteractions, MethodInvoker method)
		{
			// This is true when the call comes from a thread other than the form's, for example
			// from a method that is already running in the background, so the current thread runs
			// the work directly.
			if (parentForm.InvokeRequired) 
			{
				if (ProgressForm.Instance != null)
					ProgressForm.Instance.Message = message;

				method();
			} 
			else 
			{
				using (new ProgressFormDisplayer(parentForm, message, asyncInteractions))
				{
					BackgroundTaskManager backgroundTaskManager = null;
					try
					{
						backgroundTaskManager = new BackgroundTaskManager(method);
						backgroundTaskManager.Run(parentForm, message, asyncInteractions);
					}
					catch(Exception e)
					{
						if (e.InnerException != null)
							throw e.InnerException;
						else
							throw e;
					}
					finally
					{
						if (backgroundTaskManager!=null)
							backgroundTaskManager.Close();
					}
				}
			}
		}

		public static void SetMessage(string message)
		{
			if (ProgressForm.Instance != null) 
			{
				ProgressForm.Instance.Message = message;
			}
		}
        # endregion 

        # region Constructors

		private BackgroundTaskManager(MethodInvoker bgMethod)
		{
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = false;

			m_bgMethod = bgMethod;
		}
        # endregion 

        # region Protected Methods

		/// <summary>
		/// This method is called after a call to the <see cref="RunWorkerAsync"/> 
		/// 
		/// It runs asynchronously in the 
		/// 
		/// <see cref="BackgroundWorker"/> thread.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDoWork(DoWorkEventArgs e)
		{
			base.OnDoWork(e);
			m_bgMethod();
		}

		protected override void OnProgressChanged(ProgressChangedEventArgs e)
		{
			base.OnProgressChanged (e);
		}

		protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
		{
			// Exceptions thrown by m_bgMethod inside OnDoWork reach this method as e.Error, and
			// Run rethrows them once the wait loop ends.
			m_exception = e.Error;
			base.OnRunWorkerCompleted (e);
			m_onRunWorkerCompletedDone = true;
		}

        # endregion 

        # region Private Methods
		private void Run(Form parentForm, string message, AsyncInteractions asyncInteractions)
		{
			m_progressFormDisplayer = new ProgressFormDisplayer(parentForm, message, asyncInteractions);
			m_onRunWorkerCompletedDone = false; 

			RunWorkerAsync();
			// IsBusy alone is not enough. The completion callback is posted back to this thread
			// through its synchronization context, so DoEvents must keep pumping until the flag
			// shows that m_exception has been captured.
			while (IsBusy || !m_onRunWorkerCompletedDone)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}

			if (m_exception != null)
				throw m_exception;
		}

		private void Close()
		{
			m_progressFormDisplayer.Dispose();
		}
        # endregion 

    }
}
