/*
 * Keeps a live list of the files in one directory. The directory constructor starts a framework
 * watcher for file creations, then adds a File for each existing file. Every File added is hooked
 * through its own per-file watcher: a change fires its preview events, a deletion removes it, and
 * a rename replaces it with a new File at the new path. Watcher events change the collection
 * directly, on whatever thread raises them.
 */
using System;
using System.Collections.Generic;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Images;
using Jaltevio.Drawing;
using Exception = System.Exception;

namespace Jaltevio.IO
{
	/// <summary>
	/// Summary description for FileCollection.
	/// </summary>
	public class FileCollection : StrongCollection<File>, IFileCollection
	{
        /// <summary>
        /// Directory-level watcher that reports only name events; its Created event adds files,
        /// while per-file events come from each File's own watcher.
        /// </summary>
        private global::System.IO.FileSystemWatcher m_watcher;
		//-----------------------------------------------------------------------

		public FileCollection() {}

		public FileCollection( global::System.IO.DirectoryInfo path )
		{
			// Any failure, such as a missing or unreadable directory, is swallowed, leaving the
			// collection with whatever was added before the failure.
			try {
                // With "*.*" and a FileName filter, creations of files with any name in this
                // directory are reported.
                this.m_watcher = new global::System.IO.FileSystemWatcher(path.FullName, "*.*");
				m_watcher.NotifyFilter = global::System.IO.NotifyFilters.FileName;
				m_watcher.Created +=new global::System.IO.FileSystemEventHandler(OnFileCreated);
				m_watcher.EnableRaisingEvents = true;

				global::System.IO.FileInfo[] pathInfoCollection = path.GetFiles();
				foreach ( global::System.IO.FileInfo pathInfo in pathInfoCollection )
					this.Add( new Jaltevio.IO.File ( pathInfo.FullName ) );
			}
			catch ( Exception ) {}
		}

		//-----------------------------------------------------------------------

		public override void Add(File item)
		{
			base.Add (item);
			// Sets the File's watcher to report name and write changes and enables it; that
			// watcher already targets the file's directory, with the file name as its filter.
			AddWatcherHandler( item.Watcher );
		}

		public override bool Remove(File item)
		{
			// Disables and unhooks before removing, so no further change, delete or rename event
			// from this file reaches the collection.
			RemoveWatcherHandler( item.Watcher );
			return base.Remove (item);
		}

		private void AddWatcherHandler( FileSystemWatcher watcher )
		{
			watcher.NotifyFilter =
				global::System.IO.NotifyFilters.FileName
				| global::System.IO.NotifyFilters.LastWrite;
			watcher.Changed +=new global::System.IO.FileSystemEventHandler(OnFileChanged);
			watcher.Deleted +=new global::System.IO.FileSystemEventHandler(OnFileDeleted);
			watcher.Renamed +=new global::System.IO.RenamedEventHandler(OnFileRenamed);
			watcher.EnableRaisingEvents = true;
		}

		private void RemoveWatcherHandler( FileSystemWatcher watcher )
		{
			watcher.EnableRaisingEvents = false;
			watcher.Changed -=new global::System.IO.FileSystemEventHandler(OnFileChanged);
			watcher.Deleted -=new global::System.IO.FileSystemEventHandler(OnFileDeleted);
			watcher.Renamed -=new global::System.IO.RenamedEventHandler(OnFileRenamed);
		}

		private void OnFileCreated( object sender, global::System.IO.FileSystemEventArgs e )
		{
			this.Add ( new Jaltevio.IO.File ( e.FullPath ) );
		}

		private void OnFileChanged( object sender, global::System.IO.FileSystemEventArgs e )
		{
			// The sender is the File's own watcher, which carries the File it was built for; the
			// two Fire calls notify thumbnail and preview-property listeners, if there are any.
			File file = (sender as FileSystemWatcher).FileSystemObject as File;
			file.FireThumbnailsChanged();
			file.FirePreviewExtendedPropertiesChanged();
		}

		private void OnFileDeleted( object sender, global::System.IO.FileSystemEventArgs e )
		{
			this.Remove ( (sender as FileSystemWatcher).FileSystemObject as Jaltevio.IO.File );
		}

		private void OnFileRenamed( object sender, global::System.IO.RenamedEventArgs e )
		{
			// A rename is handled as removal of the old File plus a new File for the new path, and
			// that new File gets a fresh watcher filtered on the new name.
			this.Remove ( (sender as FileSystemWatcher).FileSystemObject as Jaltevio.IO.File );
			this.Add ( new Jaltevio.IO.File ( e.FullPath ) );
		}
	}
}
