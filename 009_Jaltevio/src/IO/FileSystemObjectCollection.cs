/*
 * Mixed list of files and folders that follows each member on disk through the member's own
 * watcher. Adding a member enables its watcher with a name filter suited to its kind, plus write
 * times. A change fires the member's preview events, a deletion removes it, and a rename removes
 * it and adds a new object of the same kind at the new path. No watcher of its own is started, so
 * new items appear only when added by callers.
 */
using System.Collections.Generic;
using System.IO;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.IO
{
    public class FileSystemObjectCollection : StrongCollection<FileSystemObject>, IFileSystemObjectCollection
	{
        public FileSystemObjectCollection() {}

		//-----------------------------------------------------------------------

		public override void Add(FileSystemObject item)
		{
			base.Add ( item );
            AddWatcherHandler(item);
		}

		public override bool Remove(FileSystemObject item)
		{
            RemoveWatcherHandler(item);
			return base.Remove ( item );
		}

        private void AddWatcherHandler(FileSystemObject item)
        {
            FileSystemWatcher watcher = item.Watcher;
            if (watcher == null)
                return;

            // A folder's watcher has the folder itself as Path, so these filters report subfolder
            // name changes and writes inside it; for a file they report its own name and write
            // changes.
            if (item as Folder != null)
                watcher.NotifyFilter = global::System.IO.NotifyFilters.DirectoryName | global::System.IO.NotifyFilters.LastWrite;
            else
                watcher.NotifyFilter = global::System.IO.NotifyFilters.FileName | global::System.IO.NotifyFilters.LastWrite;

            watcher.Changed +=new global::System.IO.FileSystemEventHandler(OnFileSystemObjectChanged);
            watcher.Deleted +=new global::System.IO.FileSystemEventHandler(OnFileSystemObjectDeleted);
            watcher.Renamed +=new global::System.IO.RenamedEventHandler(OnFileSystemObjectRenamed);
            watcher.EnableRaisingEvents = true;
        }

        private void RemoveWatcherHandler(FileSystemObject item)
        {
            FileSystemWatcher watcher = item.Watcher;
            if (watcher == null)
                return;

            // Disabled first, so no event arrives while the handlers are being detached.
            watcher.EnableRaisingEvents = false;
            watcher.Changed -=new global::System.IO.FileSystemEventHandler(OnFileSystemObjectChanged);
            watcher.Deleted -=new global::System.IO.FileSystemEventHandler(OnFileSystemObjectDeleted);
            watcher.Renamed -=new global::System.IO.RenamedEventHandler(OnFileSystemObjectRenamed);
        }

        private void OnFileSystemObjectChanged(object sender, global::System.IO.FileSystemEventArgs e)
        {
            // Each handler recovers the object from the sender watcher; the event path is used
            // only for renames.
            FileSystemObject fileSystemObject = (sender as FileSystemWatcher).FileSystemObject;
            fileSystemObject.FireThumbnailsChanged();
            fileSystemObject.FirePreviewExtendedPropertiesChanged();
        }

        private void OnFileSystemObjectDeleted(object sender, global::System.IO.FileSystemEventArgs e)
        {
            this.Remove((sender as FileSystemWatcher).FileSystemObject);
        }

        private void OnFileSystemObjectRenamed(object sender, global::System.IO.RenamedEventArgs e)
        {
            this.Remove((sender as FileSystemWatcher).FileSystemObject);

            // The new object's kind follows the old one: a Folder is replaced by a Folder, and
            // anything else by a File.
            if ((sender as FileSystemWatcher).FileSystemObject as Folder != null)
                this.Add(new Folder(e.FullPath));
            else
                this.Add(new File(e.FullPath));
        }
	}
}
