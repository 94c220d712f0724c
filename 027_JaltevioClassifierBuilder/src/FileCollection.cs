/*
 * Keeps the physical files of a project and checks whether a given path is already among them. A
 * relative name is matched on the file name without its extension, and a rooted path is matched
 * against the root folder joined to each stored file name.
 */
using System.IO;

using Jaltevio.Math.Classification;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.ClassifierBuilder
{
    internal class FileCollection : StrongCollection<PhysicalFile>
    {
        private string m_rootFolder; // Used if filenames are relative

        internal FileCollection( string rootFolder ) : base( false ) { m_rootFolder = rootFolder; }

        internal string RootFolder
        {
            get { return m_rootFolder; }
            set { m_rootFolder = value; }
        }

        internal bool Contains( string fileName )
        {
            if ( !Path.IsPathRooted( fileName ) )
            {
                foreach ( PhysicalFile i in this )
                    if ( i.DisplayName == Path.GetFileNameWithoutExtension( fileName ) )
                        return true;
            }
            else
            {
                // Without a root folder no stored name can be turned into a rooted path, so any
                // rooted query returns false.
                if ( string.IsNullOrEmpty( m_rootFolder ) )
                    return false;
                foreach ( PhysicalFile i in this )
                    if ( string.Format( "{0}\\{1}", m_rootFolder, i.FileName ) == fileName )
                        return true;
            }
            return false;
        }
    }
}
