using System.Collections.Generic;
using System.ComponentModel;

namespace Jaltevio.Gallery
{
//////////////////////////////////////////////////////////////////////////
/** @brief Process metadata using a BackgroundWorker
*
* This class implements the processing of metadata request using the .Net
* BackgroundWorker class. Use this class when metadata loading is the most
* time consuming part of your application.
*/
    public class BackgroundMetadataProcessor : MetadataRequestProcessor
    {
    ///////////////////////////////////////////////////////////////////////
    /** @brief Default constructor
    *
    * Constructs and initializes the backgroud metdata request processor
    */
        public BackgroundMetadataProcessor()
        {
            // BackgroundWorker raises ProgressChanged and RunWorkerCompleted on the
            // synchronization context captured by RunWorkerAsync, so the processor should be
            // driven from the UI thread for the loaded callbacks to run there.
            m_bgWorker = new BackgroundWorker();
            m_bgWorker.WorkerReportsProgress = true;
            m_bgWorker.DoWork += OnBgWorkerDoWork;
            m_bgWorker.ProgressChanged += OnBgWorkerProgressChanged;
            m_bgWorker.RunWorkerCompleted += OnBgWorkerCompleted;
        }

        ////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Called when the thread completedd. If there are more tasks, re-run the thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBgWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A request can be queued after DoWork has found the queue empty but before the worker
            // reports not busy. RequestLoad then skips starting it, so the completion handler
            // restarts the worker to pick up that request.
            lock (m_queue)
            {
                // This is checked under the same lock RequestLoad uses, so a request added at this
                // point is never lost. It runs at most one extra pass, which returns at once if
                // DoWork has already drained the queue.
                if (m_queue.Count > 0)
                    m_bgWorker.RunWorkerAsync();
            }
        }

    ///////////////////////////////////////////////////////////////////////
    /** @brief Request to load metadata
    *
    * This method makes a request to load some metadata about an item.
    * The metadata request may be accumulated or reordered to make the
    * request load more efficiently (for example looking up a database query)
    *
    * @param item The item on which to load the metadata.
    * @param missingMetadata The metadata that should be loaded.
    * @param bgLoadMethod The callback used to load the metadata. Called on a thread pool worker
    * @param onLoadedMethod The calback called with the loaded metadata. Called on the thread that requested it.
    */
        public override void RequestLoad(object item, ImageMetadata missingMetadata, BackgroundLoadMetadataHandler bgLoadMethod, MetadataLoadedHandler onLoadedMethod)
        {
            // Items are matched by reference, so each item has at most one queued request at a
            // time.
            lock (m_queue)
            {
                // If this item already has a task, update the metadata that needs to be loaded and move it to the end of the queue
                DataLoadRequest dlr = null;
                foreach (DataLoadRequest tdlr in m_queue)
                {
                    if (tdlr.m_item == item)
                    {
                        dlr = tdlr;
                        break;
                    }
                }

                if (dlr != null)
                {
                    // A repeated request merges its metadata into the pending one and moves it to
                    // the back. The original callbacks are kept, and the bgLoadMethod and
                    // onLoadedMethod passed in this call are ignored.
                    m_queue.Remove(dlr);
                    dlr.m_missingMetadata.Merge(missingMetadata);
                    m_queue.Add(dlr);
                }
                else
                    m_queue.Add(new DataLoadRequest(item, missingMetadata, bgLoadMethod, onLoadedMethod));
            }

            // IsBusy is read outside the lock. A worker that is just finishing is covered by the
            // restart in OnBgWorkerCompleted.
            if (!m_bgWorker.IsBusy)
            {
                // RunWorkerAsync throws InvalidOperationException if the worker is already busy.
                // This call relies on the IsBusy check above happening on the same thread that
                // raises RunWorkerCompleted.
                m_bgWorker.RunWorkerAsync();
            }
        }
        //////////////////////////////////////////////////////////////////////
        // A single data load request.
        //
        protected class DataLoadRequest
        {
            public object m_item;
            public ImageMetadata m_missingMetadata;
            public BackgroundLoadMetadataHandler m_bgLoadMethod;
            public MetadataLoadedHandler m_onLoadedMethod;

            public DataLoadRequest(object item, ImageMetadata missingMetadata, BackgroundLoadMetadataHandler bgLoadMethod, MetadataLoadedHandler onLoadedMethod)
            {
                m_item = item;
                m_missingMetadata = missingMetadata;
                m_bgLoadMethod = bgLoadMethod;
                m_onLoadedMethod = onLoadedMethod;
            }
        }
        //////////////////////////////////////////////////////////////////////
        // When the thread is run, loop requests until the quere is exhausted
        //
        private void OnBgWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Requests are taken one at a time from the front, first in first out, and the lock is
            // held only while dequeuing. Requests added, removed or cleared while a load runs are
            // seen on the next pass.
            while (true)
            {
                DataLoadRequest currentTask = null;
                lock (m_queue)
                {
                    if (m_queue.Count > 0)
                    {
                        // The request is removed before it is loaded. RemovePendingJobs and
                        // ClearPendingJobs cannot cancel a load already under way, and its
                        // onLoaded callback still runs.
                        currentTask = m_queue[0];
                        m_queue.RemoveAt(0);
                    }
                }
                if (currentTask == null)
                {
                    return;
                }

                // The loader writes into m_missingMetadata in place. That same object is then
                // handed to the foreground callback through ReportProgress.
                BackgroundLoadMetadata(currentTask);
                (sender as BackgroundWorker).ReportProgress(100, currentTask); 
            }
        }
        //////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Load the metadata (in background thread context)
        /// </summary>
        protected void BackgroundLoadMetadata(DataLoadRequest currentTask)
        {
            currentTask.m_bgLoadMethod(currentTask.m_missingMetadata);
        }
        //////////////////////////////////////////////////////////////////////
        // Call the callback in the main thread context
        //
        private void OnBgWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The cast to DataLoadRequest is unchecked, so this handler assumes UserState is
            // always the request queued by OnBgWorkerDoWork.
            DataLoadRequest currentTask = e.UserState as BackgroundMetadataProcessor.DataLoadRequest;
            ForegroundDisplayMetadata(currentTask);
        }
        //////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Display the result of the background computation (in main thread context)
        /// </summary>
        protected void ForegroundDisplayMetadata(DataLoadRequest currentTask)
        {
            currentTask.m_onLoadedMethod(currentTask.m_missingMetadata);
        }
        //////////////////////////////////////////////////////////////////////
        // Remove all pending jobs for any matching object
        //
        public override void RemovePendingJobs(object item)
        {
            lock (m_queue)
            {
                // Decrementing i after RemoveAt makes the loop look at the element that shifted
                // into the freed slot. For example, with [A, A, B], both A entries are removed.
                for (int i = 0; i < m_queue.Count; i++)
                {
                    if (m_queue[i].m_item == item)
                    {
                        m_queue.RemoveAt(i);
                        i--;
                    }
                }
            }
        }
        //////////////////////////////////////////////////////////////////////
        // Clear all pending jobs
        //
        public override void ClearPendingJobs()
        {
            lock (m_queue)
            {
                m_queue.Clear();
            }
        }

    #region Private Data

        private BackgroundWorker m_bgWorker;
        private List<DataLoadRequest> m_queue = new List<DataLoadRequest>();
        #endregion
    }
}
