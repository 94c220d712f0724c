/*
 * Holds the file name for a file-open event and an optional attached object, plus settable flags
 * through which receivers can cancel, forbid opening and give a denial description. The file name
 * is fixed at construction, while every other value stays writable.
 */
using Jaltevio.System;
using System;

namespace Aphelion4 {
    public class FileOpenEventArgs : IFileOpenEventArgs {
        string m_fileName;
        public string FileName { get { return m_fileName; } }
        public object Object { get { return m_object; } set { m_object = value; } }
        object m_object;
        bool m_cancelled;
        public bool Cancelled { get { return m_cancelled; } set { m_cancelled = value; } }
        public bool AllowOpen { get { return m_allowOpen; } set { m_allowOpen = value; } }
        /// <summary>
        /// Starts true, so opening counts as allowed until set otherwise, whereas Cancelled starts
        /// false.
        /// </summary>
        bool m_allowOpen = true;
        Jaltevio.System.LIString m_denialDescription;
        public Jaltevio.System.LIString DenialDescription { get { return m_denialDescription; } set { m_denialDescription = value; } }
        public FileOpenEventArgs(string fileName) {
            m_fileName = fileName;
        }
        public FileOpenEventArgs(string fileName, object obj) {
            m_fileName = fileName;
            m_object = obj;
        }
    }
}
