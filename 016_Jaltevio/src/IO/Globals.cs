using System.Runtime.CompilerServices;
using grid.tomo;

namespace Jaltevio.IO
{
    /// <summary>
    /// Process-wide file-output switch, stored in Module1; it is read and written there on every
    /// access.
    /// </summary>
    public class Globals
    {
        public static bool WriteToRegisteredExtensionsOnly
        {
            get
            {
                return Module1.bplv();
            }
            set
            {
                Module1.bplu(value);
            }
        }

        private static global::Jaltevio.IO.ReaderCollection m_readers;
        private static global::Jaltevio.IO.WriterCollection m_writers;

        /// <summary>
        /// The readers, in order of preference.
        /// </summary>
        public static global::Jaltevio.IO.IReaderCollection Readers
        {
            get
            {
                if (m_readers == null)
                {
                    m_readers = new global::Jaltevio.IO.ReaderCollection();
                    // The engine's own readers are listed first.
                    Module1.AddReaders(m_readers);
                }
                return m_readers;
            }
        }

        /// <summary>
        /// The writers, in order of preference.
        /// </summary>
        public static global::Jaltevio.IO.IWriterCollection Writers
        {
            get
            {
                if (m_writers == null)
                {
                    m_writers = new global::Jaltevio.IO.WriterCollection();
                    // The engine's own writers are listed first.
                    Module1.AddWriters(m_writers);
                }
                return m_writers;
            }
        }
    }
}
