/*
 * Represents a folder in the preview system, with the same lazily built name property as File. It
 * can also carry an alias as its FullName while its watcher stays on the real folder path.
 */
using System;
using System.IO;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.IO
{
	/// <summary>
	/// Summary description for Folder.
	/// </summary>
	public class Folder : FileSystemObject
	{
		private ExtendedPropertyDictionary m_extendedPropertyDictionary;

		//-----------------------------------------------------------------------

		/// <summary>
		/// Initializes a new instance of the Folder class with specified folder name.
		/// </summary>
		public Folder( string folderName ) : base( folderName ) { }
        /// <summary>
        /// The base constructor has already created the watcher from folderName, so only FullName,
        /// which feeds the generators and the name property, becomes the alias.
        /// </summary>
        public Folder(string folderName, string alias) : base(folderName) { this.FullName = alias; }

		//-----------------------------------------------------------------------

		public override IExtendedPropertyDictionary ExtendedProperties
		{
			get
			{
				// Built once on first read. With an alias, the name property is the last path part
				// of the alias, e.g. "Docs" for "C:\Docs".
				if ( m_extendedPropertyDictionary == null ) {
					m_extendedPropertyDictionary = new ExtendedPropertyDictionary();
					m_extendedPropertyDictionary.Add( new ExtendedProperty( new LIString( "Property.Object.Name" ), Path.GetFileName( this.FullName ) ) );
				}

				return m_extendedPropertyDictionary;
			}
		}

		public override bool ExtendedPropertyExists( LIString name )
		{
			return ExtendedProperties.ContainsKey( name );
		}

	}
}
