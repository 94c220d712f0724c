namespace Jaltevio.ClassifierBuilder
{
    /// <summary>
    /// An object-set file taken into the project from elsewhere: it is read from its original
    /// file and stands in the project under its name there (the original itself for a file to
    /// classify).
    /// </summary>
    internal class File : PhysicalFile
    {
        private string m_originalFileName;

        internal File( string fileName, string fileNameInProject, bool? clearClassAttribute, bool isTraining, bool open )
            : base( fileNameInProject, clearClassAttribute, isTraining, false )
        {
            m_originalFileName = fileName;
            if ( open )
                Open();
        }

        internal File( string fileName, bool? clearClassAttribute, bool isTraining, bool open )
            : this( fileName, fileName, clearClassAttribute, isTraining, open )
        {
        }

        internal string OriginalFileName
        {
            get { return m_originalFileName; }
        }

        internal override string ReadFileName
        {
            get { return m_originalFileName; }
        }

        /// <summary>
        /// Writes the object set to the file it stands as, also when it is not there yet.
        /// </summary>
        internal void SaveOriginalFile()
        {
            if ( !global::System.IO.File.Exists( FullFileName ) )
                Modified = true;
            Save();
        }
    }
}
