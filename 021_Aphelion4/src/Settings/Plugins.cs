/*
 * Keeps the list of external plugin and script paths the user has configured, next to a fixed list
 * of six built-in Jaltevio libraries that the constructor fills in. The internal array properties
 * split the external list by file extension into DLLs and scripts. WriteXml stores every external
 * path. ReadXml loads the paths only from the default settings file when no import is running; in
 * every other case it skips the element. Apply does no work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;

using Jaltevio;
using Jaltevio.ZStacks;
using Jaltevio.Messaging;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Serialization.Xml;

using Aphelion4.File;

using WeifenLuo.WinFormsUI.Docking;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Class containing all properties for Plugins.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Plugins : SettingsCollectionItem, ISettingsCollectionItem, ISerializable
    {
        #region Public

        /// <summary>
        /// List of external plugins.
        /// </summary>
        [Browsable(false)]
        public IList<string> Libraries
        {
            get
            {
                return m_libraries;
            }
        }

        /// <summary>
        /// List of internal plugins as Array.
        /// </summary>
        [Browsable(false)]
        internal string[] BuiltinLibrariesAsArray
        {
            get
            {
                // Returns a fresh copy, so callers cannot change the built-in list through it.
                string[] array = new string[m_builtinLibraries.Count];
                m_builtinLibraries.CopyTo(array, 0);
                return array;
            }
        }

        /// <summary>
        /// List of external plugins as Array.
        /// </summary>
        [Browsable(false)]
        internal string[] LibrariesAsArray
        {
            get
            {
                // The extension match ignores case: "Tools\Filter.DLL" is kept here, while
                // "Tools\Filter.py" goes to Scripts instead.
                return Libraries.Where(path => Path.GetExtension(path).ToLower() == ".dll").ToArray();
            }
        }

        /// <summary>
        /// List of external Scripts.
        /// </summary>
        [Browsable(false)]
        internal string[] Scripts
        {
            get
            {
                // Keeps .cs, .vb and .py paths. An entry with any other extension, or with none,
                // appears neither here nor in LibrariesAsArray.
                return Libraries.Where(path => m_scriptsExtensions.Contains(Path.GetExtension(path).ToLower())).ToArray();
            }
        }


        #endregion // Public

        #region ISerializable implementation

        /// <summary>
        /// Saves settings in xml format.
        /// </summary>
        /// <param name="w"></param>
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("Plugins");
            w.WriteStartElement("Libraries");
            foreach (string library in Libraries)
                w.WriteElementString("Library", library);
            w.WriteFullEndElement();
            w.WriteFullEndElement();
        }
        /// <summary>
        /// Lets a caller make the next ReadXml call skip the stored list; ReadXml resets the flag,
        /// so it affects only one read.
        /// </summary>
        internal bool m_skipReadXml = false;

        /// <summary>
        /// Loads settings from xml format.
        /// </summary>
        /// <param name="r"></param>
        public void ReadXml(XmlReader r)
        {
            // The cast requires an XmlTextReader that carries these flags. The list is replaced
            // only from the default settings file and not during an import; otherwise the current
            // list is left unchanged.
            if (((XmlTextReader)r).IsDefaultSettings && !((XmlTextReader)r).IsImporting && !m_skipReadXml)
            {
                // The list is cleared first, so the file's entries replace the current ones rather
                // than being added to them.
                Libraries.Clear();

                r.ReadStartElement("Plugins");
                r.ReadStartElement("Libraries");

                // Reads consecutive Library elements; the loop stops at the closing Libraries tag
                // or at any other element.
                while (r.Name == "Library")
                    Libraries.Add(r.ReadElementString());

                r.ReadEndElement();
                r.ReadEndElement();
            }
            else
            {
                // Consumes the whole Plugins element, so the reader ends up after it, ready for
                // the next settings item.
                r.ReadOuterXml();
            }

            m_skipReadXml = false;
        }

        #endregion

        #region ISettingsCollectionItem implementation

        public void Apply(int step)
        {
            // nothing
        }

        #endregion

        #region Private

        // List of internal plugins
        StrongCollection<string> m_builtinLibraries = new StrongCollection<string>();

        // List of external plugins
        StrongCollection<string> m_libraries = new StrongCollection<string>();

        /// <summary>
        /// These are compared against lower-cased extensions, so every entry here must stay lower
        /// case.
        /// </summary>
        string[] m_scriptsExtensions = new string[] { ".cs", ".vb", ".py" };

        public Plugins()
        {
            m_builtinLibraries.Add("Jaltevio.Core.dll");
            m_builtinLibraries.Add("Jaltevio.IP.dll");
            m_builtinLibraries.Add("Jaltevio.OP.dll");
            m_builtinLibraries.Add("Jaltevio.GFL.dll");
            m_builtinLibraries.Add("Jaltevio.GPC.dll");
            m_builtinLibraries.Add("Jaltevio.Color.dll");
        }

        #endregion // Private
    }
}
