/*
 * A program-wide collection of object set writers, created empty on the first read of
 * ObjectSetWriters, with no writers added here; every later read returns that same instance.
 */
using Jaltevio.System;
using System.Runtime.CompilerServices;

namespace Jaltevio.ObjectSets.IO
{
    public class Globals
    {
        private static global::Jaltevio.IO.WriterCollection m_objectSetWriters;

        /// <summary>
        /// The object set writers, in order of preference.
        /// </summary>
        public static global::Jaltevio.IO.IWriterCollection ObjectSetWriters
        {
            get
            {
                if (m_objectSetWriters == null)
                {
                    m_objectSetWriters = new global::Jaltevio.IO.WriterCollection();
                }
                return m_objectSetWriters;
            }
        }
    }
}
