/*
 * Base for the files and folders shown with previews. At construction each object gets a watcher
 * subclass that remembers it: a folder's watcher watches the folder path itself, and a file's
 * watcher watches its parent directory, filtered to the file name. Collections enable those
 * watchers and, on a change, call the Fire methods, which ask the global preview generators for
 * current names and raise the events. Thumbnails and preview properties are produced on demand by
 * passing the full name to those generators.
 */
using System.IO;
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.Preview;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.IO.Preview;

namespace Jaltevio.IO
{
	/// <summary>
	/// Lets handlers map a watcher event back to its object through FileSystemObject, since the
	/// sender of each event is the watcher.
	/// </summary>
	internal class FileSystemWatcher : global::System.IO.FileSystemWatcher
	{
		private FileSystemObject m_fileSystemObject;

		public FileSystemWatcher( FileSystemObject fileSystemObject )
		{
			// Runs inside the base FileSystemObject constructor, but the type tests still see the
			// final File or Folder type. For any other subtype, Path and Filter stay at their
			// defaults.
			if ( fileSystemObject as Folder != null )
				Path = fileSystemObject.FullName;

			if ( fileSystemObject as File != null ) {
				// Example: for C:\pics\a.jpg, Path becomes C:\pics and Filter becomes a.jpg, so
				// only that name is reported.
				Path = global::System.IO.Path.GetDirectoryName( fileSystemObject.FullName );
				Filter = global::System.IO.Path.GetFileName( fileSystemObject.FullName );
			}

			m_fileSystemObject = fileSystemObject;
		}

		public FileSystemObject FileSystemObject
		{
			get { return m_fileSystemObject; }
		}
	}

	/// <summary>
	/// Summary description for FileSystemObject.
	/// </summary>
	public abstract class FileSystemObject :
		IThumbnailsProvider, IPreviewExtendedPropertiesProvider, IExtendedPropertiesContainer
	{
        private string					m_fullName;
		private FileSystemWatcher		m_watcher;

		//-----------------------------------------------------------------------

		/// <summary>
		/// Initializes a new instance of the FileSystemObject class with specified full name.
		/// </summary>
		public FileSystemObject ( string fullName ) 
        {
            m_fullName = fullName;
			// Created before any derived constructor body runs. The watcher reads FullName now, so
			// a later change to FullName does not move it.
			m_watcher = new FileSystemWatcher( this );
        }

        public string FullName
        {
            get { return m_fullName; }
			// Internal setter, used by Folder to set an alias. It changes what is passed to the
			// generators and to the name property, but not what the watcher watches.
			internal set { m_fullName = value; }
        }

		//-----------------------------------------------------------------------

		public abstract IExtendedPropertyDictionary ExtendedProperties { get; }
		public abstract bool ExtendedPropertyExists( LIString name );

		//-----------------------------------------------------------------------

		internal FileSystemWatcher Watcher
		{
			get { return m_watcher; }
		}

		//-----------------------------------------------------------------------

		public IImageCollection Thumbnails( ILIStringCollection previewItemNames, ISizeCollection sizes )
		{
			IImageCollection thumnails = new ImageCollection();
			// The generators fill the supplied collection, which is returned even if they add
			// nothing.
			Preview.Globals.ThumbnailsGenerators.Thumbnails( m_fullName, previewItemNames, sizes, thumnails );
			return thumnails;
		}

		public ILIStringCollection ThumbnailNames
		{
			get { ILIStringCollection names = new LIStringCollection(); Preview.Globals.ThumbnailsGenerators.ThumbnailNames( m_fullName, names ); return names; }
		}

		/// <summary>
		/// Null until the first subscriber arrives; FireThumbnailsChanged does nothing while it is
		/// null.
		/// </summary>
		private WeakMulticastDelegate m_thumbnailsChanged;

		public event PreviewsChangedEventHandler ThumbnailsChanged
		{
			add { if ( m_thumbnailsChanged == null ) m_thumbnailsChanged = new WeakMulticastDelegate(); m_thumbnailsChanged.Add( value ); }
			remove { if ( m_thumbnailsChanged != null ) m_thumbnailsChanged.Remove( value ); }
		}

		internal void FireThumbnailsChanged()
		{
			// With no subscribers the generator query is skipped. Otherwise the event carries the
			// names of all thumbnails the generators report for this path, not only those that
			// changed.
			if ( m_thumbnailsChanged == null )
				return;

			ILIStringCollection names = new LIStringCollection();
			Preview.Globals.ThumbnailsGenerators.ThumbnailNames( m_fullName, names );
			m_thumbnailsChanged.Invoke( this, new PreviewsChangedEventArgs( names ) );
		}


		//-----------------------------------------------------------------------

		public IExtendedPropertyDictionary PreviewExtendedProperties( ILIStringCollection previewItemNames )
		{
			IExtendedPropertyDictionary extendedProperties = new ExtendedPropertyDictionary();
			Preview.Globals.PreviewExtendedPropertiesGenerators.PreviewExtendedProperties( m_fullName, previewItemNames, extendedProperties );
			return extendedProperties;
		}

		public ILIStringCollection PreviewExtendedPropertyNames
		{
			get { ILIStringCollection	names = new LIStringCollection(); Preview.Globals.PreviewExtendedPropertiesGenerators.PreviewExtendedPropertyNames( m_fullName, names ); return names; }
		}

		private WeakMulticastDelegate m_previewExtendedPropertiesChanged;

		public event PreviewsChangedEventHandler PreviewExtendedPropertiesChanged
		{
			add { if ( m_previewExtendedPropertiesChanged == null ) m_previewExtendedPropertiesChanged = new WeakMulticastDelegate(); m_previewExtendedPropertiesChanged.Add( value ); }
			remove { if ( m_previewExtendedPropertiesChanged != null ) m_previewExtendedPropertiesChanged.Remove( value ); }
		}

		internal void FirePreviewExtendedPropertiesChanged()
		{
			if ( m_previewExtendedPropertiesChanged == null )
				return;

			// As with thumbnails, the event lists every preview property name the generators
			// currently report for this path.
			ILIStringCollection previewItemNames = new LIStringCollection();
			Preview.Globals.PreviewExtendedPropertiesGenerators.PreviewExtendedPropertyNames( m_fullName, previewItemNames );
			m_previewExtendedPropertiesChanged.Invoke( this, new PreviewsChangedEventArgs ( previewItemNames ) );
		}

	}
}
