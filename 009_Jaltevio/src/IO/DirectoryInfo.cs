/*
 * Holds a framework DirectoryInfo built from a path, together with a pattern string, both set only
 * by the constructor.
 */
using System.IO;

namespace Jaltevio.IO
{
    public class DirectoryInfo
    {
        private global::System.IO.DirectoryInfo m_directoryInfo;
        private string                  m_pattern;

        public DirectoryInfo(string path, string pattern)
        {
            this.m_directoryInfo = new global::System.IO.DirectoryInfo(path);
            this.m_pattern = pattern;
        }


    }
}
