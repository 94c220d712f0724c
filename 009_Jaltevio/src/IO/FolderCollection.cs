/*
 * Keeps a live list of the subfolders of one directory. The directory constructor starts a watcher
 * on directory names to catch new subfolders, then adds a Folder for each existing one. Each added
 * Folder's own watcher is enabled, so writes inside it fire its preview events, while deletions
 * and renames drop or replace it. Creations, deletions and renames are posted to the
 * synchronization context captured at construction, whereas change notifications run on the
 * watcher's thread.
 */
using System;
using System.Collections.Generic;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Exception = System.Exception;

namespace Jaltevio.IO
{
	/// <summary>
	/// Summary description for FolderCollection.
	/// </summary>
	public class FolderCollection : StrongCollection<Folder>, IFolderCollection
	{
        /// <summary>
        /// Watches only the names of the directory's direct subfolders; only its Created event is
        /// used.
        /// </summary>
        private global::System.IO.FileSystemWatcher m_watcher;
        /// <summary>
        /// The context of the thread that made the collection; watcher events change the collection
        /// through it, so it is not changed on a watcher thread while its own thread uses it.
        /// </summary>
        private global::System.Threading.SynchronizationContext m_context = global::System.Threading.SynchronizationContext.Current;
        //-----------------------------------------------------------------------

		public FolderCollection() {}

		public FolderCollection( global::System.IO.DirectoryInfo path )
        {
            // Failures such as a missing directory are swallowed; the collection then keeps only
            // the folders added before the failure.
            try
            {
                this.m_watcher = new global::System.IO.FileSystemWatcher(path.FullName);
                m_watcher.NotifyFilter = global::System.IO.NotifyFilters.DirectoryName;
                m_watcher.Created +=new global::System.IO.FileSystemEventHandler(OnFolderCreated);
                m_watcher.EnableRaisingEvents = true;

                global::System.IO.DirectoryInfo[] pathInfoCollection = path.GetDirectories();

                foreach (global::System.IO.DirectoryInfo pathInfo in pathInfoCollection)
                    this.Add(new Jaltevio.IO.Folder(pathInfo.FullName));
            }
            catch (Exception)
            { }
		}

		//-----------------------------------------------------------------------

		public override void Add(Folder item)
		{
			base.Add (item);
			AddWatcherHandler( item.Watcher );
		}

		public override bool Remove(Folder item)
		{
			RemoveWatcherHandler( item.Watcher );
			return base.Remove (item);
		}

		private void AddWatcherHandler( FileSystemWatcher watcher )
		{
			watcher.NotifyFilter =
				global::System.IO.NotifyFilters.DirectoryName
				| global::System.IO.NotifyFilters.LastWrite;
			watcher.Changed +=new global::System.IO.FileSystemEventHandler(OnFolderChanged);
			watcher.Deleted +=new global::System.IO.FileSystemEventHandler(OnFolderDeleted);
			watcher.Renamed +=new global::System.IO.RenamedEventHandler(OnFolderRenamed);

            // A FileNotFoundException from enabling is ignored, so the Folder stays in the list
            // with its handlers attached but raises no events.
            try
            {
                watcher.EnableRaisingEvents = true;
            } 
            catch(global::System.IO.FileNotFoundException) {}
		}

		private void RemoveWatcherHandler( FileSystemWatcher watcher )
		{
            // Same catch on disabling, so a folder whose watcher fails is still unhooked and
            // removed.
            try
            {
                watcher.EnableRaisingEvents = false;
            }
            catch(global::System.IO.FileNotFoundException) {}

			watcher.Changed -=new global::System.IO.FileSystemEventHandler(OnFolderChanged);
			watcher.Deleted -=new global::System.IO.FileSystemEventHandler(OnFolderDeleted);
			watcher.Renamed -=new global::System.IO.RenamedEventHandler(OnFolderRenamed);
		}

		/// <summary>
		/// Makes a change on the collection's own thread, or here when it had no context.
		/// </summary>
		private void Change( global::System.Threading.SendOrPostCallback change )
		{
			// Post does not wait, so the collection may not yet reflect the event when the handler
			// returns. The posted delegate reads sender and e only when it runs.
			if ( m_context != null )
				m_context.Post( change, null );
			else
				change( null );
		}

		private void OnFolderCreated( object sender, global::System.IO.FileSystemEventArgs e )
		{
			Change( delegate { this.Add ( new Jaltevio.IO.Folder ( e.FullPath ) ); } );
		}

		private void OnFolderChanged( object sender, global::System.IO.FileSystemEventArgs e )
		{
			// Not routed through Change, so the preview events fire on the watcher's thread.
			FileSystemObject fileSystemObject = (sender as FileSystemWatcher).FileSystemObject;
			fileSystemObject.FireThumbnailsChanged();
			fileSystemObject.FirePreviewExtendedPropertiesChanged();
		}

		private void OnFolderDeleted( object sender, global::System.IO.FileSystemEventArgs e )
		{
			Change( delegate { this.Remove ( (sender as FileSystemWatcher).FileSystemObject as Jaltevio.IO.Folder ); } );
		}

		private void OnFolderRenamed( object sender, global::System.IO.RenamedEventArgs e )
		{
			// Remove and add run in the same posted call, so they happen back to back on the
			// collection's thread.
			Change( delegate {
				this.Remove ( (sender as FileSystemWatcher).FileSystemObject as Jaltevio.IO.Folder );
				this.Add ( new Jaltevio.IO.Folder ( e.FullPath ) );
			} );
		}
	}
}
