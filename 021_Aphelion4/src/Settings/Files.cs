/*
 * Holds the file-handling settings: which object types are saved or prompted for, the preferred
 * extension per type, the root project folder and the last folders used. The SaveScripts,
 * SaveImages and SaveObjectSets flags have no fields of their own; they read and edit the shared
 * TypesToSave collection, whose add and remove events call back into those setters. Property
 * changes are reported through weak delegate lists created on first subscription. WriteXml emits
 * elements in a fixed order that ReadXml consumes in that same order. ReadXml takes most values
 * only from default settings files, but the last-used folders from any file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;

using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;

using Jaltevio;
using Jaltevio.System;
using Jaltevio.System.Xml;
using Jaltevio.System.Serialization;
using Jaltevio.System.Serialization.Xml;

using Jaltevio.Serialization;
using Jaltevio.Images;
using Jaltevio.Scripting;
using Jaltevio.ObjectSets;
using Jaltevio.Drawing;
using Jaltevio.Math;
using Jaltevio.DeepLearning;

namespace Aphelion4.Settings
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Files : SettingsCollectionItem, Jaltevio.System.IPropertyChangeEvents, ISettingsCollectionItem, Jaltevio.System.Serialization.Xml.ISerializable
    {
        /// <summary>
        /// Maps a base type to a file extension; GetPreferredFileFormat returns the value of the
        /// first key the queried type derives from.
        /// </summary>
        private TypeStringDictionary m_preferredFileFormat = new TypeStringDictionary(); 
        /// <summary>
        /// Types whose instances are saved; also the only storage behind the three Save* flags.
        /// </summary>
        TypeCollection m_typesToSave = new TypeCollection();
        private bool m_reloadImagesAndObjectSets = true;
        /// <summary>
        /// Both stay null until the event accessors get a first handler, and are passed to the
        /// change helpers as they are.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanging;
        private WeakMulticastDelegate m_propertyChanged;

        public Files() : base(true, new LIString("Description.Define which objects should be saved and where they should be saved"),
                                    new LIString("Category.Files"))
        {
            m_preferredFileFormat.ItemsName = "PreferredFileFormats";
            m_preferredFileFormat.ItemName = "PreferredFileFormat";
            m_typesToSave.ItemsName = "TypesToSave";
            m_typesToSave.ItemName = "Type";
            m_typesToSave.MinimizeEvents = false;
            // Empty means no root folder; the RootProjectFolder setter skips the directory check
            // for it.
            m_rootProjectFolder = "";
            // Defaults kept until ReadXml loads a default settings file: images save as .tif and
            // object sets as .aso.
            m_preferredFileFormat.Add(typeof(IImage), ".tif");
            m_preferredFileFormat.Add(typeof(IObjectSet), ".aso");

            m_typesToSave.MinimizeEvents = false;
            m_typesToSave.Add(typeof(IImage));
            m_typesToSave.Add(typeof(IObjectSet));
            m_typesToSave.Add(typeof(IPalette));

            // Handlers are attached after the default types are added, so filling in the defaults
            // does not run them.
            m_typesToSave.ItemAdded += OnTypesToSaveItemAdded;
            m_typesToSave.ItemRemoved += OnTypesToSaveItemRemoved;
        }
        /// <summary>
        /// Routes additions to the matching flag setter; other types, such as IMatrixD or INet
        /// added in ReadXml, change nothing.
        /// </summary>
        private void OnTypesToSaveItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            if (e.Item.Equals(typeof(IScriptEngine)))
            {
                SaveScripts = true;
            }
            else if (e.Item.Equals(typeof(IImage)))
            {
                SaveImages = true;
            }
            else if (e.Item.Equals(typeof(IObjectSet)))
            {
                SaveObjectSets = true;
            }
        }
        /// <summary>
        /// Removal counterpart of OnTypesToSaveItemAdded; a setter called with the value its flag
        /// already has returns at once, so it makes no second change.
        /// </summary>
        private void OnTypesToSaveItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            if (e.Item.Equals(typeof(IScriptEngine)))
            {
                SaveScripts = false;
            }
            else if (e.Item.Equals(typeof(IImage)))
            {
                SaveImages = false;
            }
            else if (e.Item.Equals(typeof(IObjectSet)))
            {
                SaveObjectSets = false;
            }
        }

        public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The weak list is built only when the first handler subscribes; removing from an
                // event that never had a handler does nothing.
                if (m_propertyChanging == null)
                    m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove { if (m_propertyChanging != null) m_propertyChanging.Remove(value); }
        }
        public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                    m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove { if (m_propertyChanged != null) m_propertyChanged.Remove(value); }
        }

        [Description("Root folder for all projects sub-folders")]
        [Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(UITypeEditor))]
        public string RootProjectFolder
        {
            get { return m_rootProjectFolder; }
            set
            {
                // An empty string is stored as is; any other path that does not exist is created
                // first.
                if (value != "" && !Directory.Exists(value))
                {
                    try { Directory.CreateDirectory(value); }
                    catch (Exception ex)
                    {
                        // On failure the user is warned, and the return below keeps the previous
                        // value, so no change events fire.
                        MessageBox.Show(String.Format(Jaltevio.Library.LocalizedString("ds.Cannot create directory '{0}'. Reason given was:\n{1}"), value, ex.Message), Library.LocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                PropertyChangeEventsHelper.Assign(this, "RootProjectFolder", "m_rootProjectFolder", value, m_propertyChanging, m_propertyChanged);
            }
        }
        private string m_rootProjectFolder;

        [Description("Last folder selected when saving files")]
        public string LastSaveFolder
        {
            get { return m_lastSaveFolder; }
            set { PropertyChangeEventsHelper.Assign(this, "LastSaveFolder", "m_lastSaveFolder", value, m_propertyChanging, m_propertyChanged); }
        }
        private string m_lastSaveFolder;

        [Description("Last folder selected when opening files")]
        public string LastOpenFolder
        {
            get { return m_lastOpenFolder; }
            set { PropertyChangeEventsHelper.Assign(this, "LastOpenFolder", "m_lastOpenFolder", value, m_propertyChanging, m_propertyChanged); }
        }
        private string m_lastOpenFolder;

        [Browsable(false)]
        public System.Collections.Generic.IDictionary<Type, string> PreferredFileFormat { get { return m_preferredFileFormat; } }

        [Browsable(false)]
        public System.Collections.Generic.ICollection<Type> TypesToSave { get { return m_typesToSave; } }

        [Description("Flag indicating whether last session Images and ObjectSets should be automatically reloaded")]
        public bool ReloadImagesAndObjectSets { get { return m_reloadImagesAndObjectSets; } set { PropertyChangeEventsHelper.Assign(this, "ReloadImagesAndObjectSets", "m_reloadImagesAndObjectSets", value, m_propertyChanging, m_propertyChanged); } }

        [Description("Flag indicating whether the user should be prompted to save scripts")]
        public  bool SaveScripts
        {
            get { return m_typesToSave.Contains(typeof(Jaltevio.Scripting.IScriptEngine)); }
            set
            {
                // Returning when unchanged means the event always carries a real change, so !value
                // is the old value: setting true from false reports false as the old value.
                if (value == SaveScripts) return;
                if (!value) m_typesToSave.Remove(typeof(Jaltevio.Scripting.IScriptEngine));
                else m_typesToSave.Add(typeof(Jaltevio.Scripting.IScriptEngine));
                PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "SaveScripts", !value);
            }
        }
        [Description("Flag indicating whether the user should be prompted to save unsaved Images")]
        public bool SaveImages
        {
            get { return m_typesToSave.Contains(typeof(Jaltevio.Images.IImage)); }
            set
            {
                if (value == SaveImages) return;
                if (!value) m_typesToSave.Remove(typeof(Jaltevio.Images.IImage));
                else m_typesToSave.Add(typeof(Jaltevio.Images.IImage));
                // Same pattern as SaveScripts, e.g. turning SaveImages off removes IImage from
                // TypesToSave and reports true as the old value.
                PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "SaveImages", !value);
            }
        }
        [Description("Flag indicating whether the user should be prompted to save unsaved ObjectSets")]
        public bool SaveObjectSets
        {
            get { return m_typesToSave.Contains(typeof(Jaltevio.ObjectSets.IObjectSet)); }
            set
            {
                if (value == SaveObjectSets) return;
                if (!value) m_typesToSave.Remove(typeof(Jaltevio.ObjectSets.IObjectSet));
                else m_typesToSave.Add(typeof(Jaltevio.ObjectSets.IObjectSet));
                PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "SaveObjectSets", !value);
            }
        }

        /// <summary>
        /// Element order here is the order ReadXml expects: RootProjectFolder, the preferred
        /// formats, the types to save, ReloadImagesAndObjectSets, LastSaveFolder, LastOpenFolder.
        /// </summary>
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("Files"); // <Files>
            w.WriteElementString("RootProjectFolder", m_rootProjectFolder);
            m_preferredFileFormat.WriteXml(w);
            m_typesToSave.WriteXml(w);
            w.WriteElementString("ReloadImagesAndObjectSets", m_reloadImagesAndObjectSets.ToString());

            w.WriteElementString("LastSaveFolder", m_lastSaveFolder);
            w.WriteElementString("LastOpenFolder", m_lastOpenFolder);

            w.WriteFullEndElement(); // </Files>
        }

        /// <summary>
        /// r must be the XmlTextReader type in scope here, which supplies Version and
        /// IsDefaultSettings; the as casts give null for any other reader.
        /// </summary>
        public void ReadXml(XmlReader r)
        {
            Version version = (r as XmlTextReader).Version;
            r.ReadStartElement("Files"); // <Files>
            // Root folder, formats, types and the reload flag come only from a default settings
            // file; a user file's copies are read past and dropped, so these members keep what the
            // defaults set.
            if ((r as XmlTextReader).IsDefaultSettings)
            {
                m_rootProjectFolder = r.ReadElementString("RootProjectFolder");
                m_preferredFileFormat.ReadXml(r);

                // Files from Helper.m_version4_1_1 on carry TypesToSave and the reload flag; older
                // files lack the flag, so it keeps its constructor value of true.
                if (version >= Helper.m_version4_1_1) // after 4.1
                {
                    m_typesToSave.ReadXml(r);
                    m_reloadImagesAndObjectSets = Boolean.Parse(r.ReadElementString("ReloadImagesAndObjectSets"));
                    // For files older than Helper.m_version4_4_1, IMatrixD and INet are appended
                    // to the list just read.
                    if(version < Helper.m_version4_4_1)
                    {
                        // add the default values
                        m_typesToSave.Add(typeof(IMatrixD));
                        m_typesToSave.Add(typeof(INet));

                    }
                }
                else // before 4.1
                {
                    // The element must still be consumed to reach the ones after it; reading it
                    // into a throwaway collection with the same element names leaves the
                    // constructor defaults in m_typesToSave.
                    TypeCollection tmp = new TypeCollection();
                    tmp.ItemsName = "TypesToSave";
                    tmp.ItemName = "Type";
                    tmp.ReadXml(r);
                }
            }
            else //user values
            {
                // Each call consumes one element in WriteXml's order without keeping its value;
                // ReadOuterXml skips a whole element together with its children.
                r.ReadElementString();//RootProjectFolder;

                r.ReadOuterXml();// PreferredFileFormats
                r.ReadOuterXml();// TypesToSave

                if (version >= Helper.m_version4_1_1) // after 4.1
                {
                    // Only files from Helper.m_version4_1_1 on contain this element, so older user
                    // files skip nothing here.
                    r.ReadElementString(); // ReloadImagesAndObjectSets
                }
            }
            // The remaining elements are optional and checked by name for default and user files
            // alike: a legacy LastFolder fills the save folder, and a following LastSaveFolder
            // overwrites it.
            if (r.Name == "LastFolder") // a legacy element
            {
                m_lastSaveFolder = r.ReadElementString("LastFolder");
            }

            if (r.Name == "LastSaveFolder")
            {
                m_lastSaveFolder = r.ReadElementString("LastSaveFolder");
            }
            if (r.Name == "LastOpenFolder")
            {
                m_lastOpenFolder = r.ReadElementString("LastOpenFolder");
            }

            // Consumes </Files>; if any other element is still pending here, ReadEndElement
            // throws.
            r.ReadEndElement();
        }

        public void Apply(int step)
        {
        }

        public override string ToString()
        {
            return "";
        }

        /// <summary>
        /// A SaveableExtender is looked through to the type of its Value; obj must not be null,
        /// since GetType is called on it.
        /// </summary>
        public string GetPreferredFileFormat(object obj)
        {
            System.Type t = obj is Jaltevio.IO.SaveableExtender ? (obj as Jaltevio.IO.SaveableExtender).Value.GetType() : obj.GetType();
            return GetPreferredFileFormat(t);
        }

        /// <summary>
        /// Scans the keys in dictionary order and returns the first one that Helper.IsDerivedFrom
        /// relates t to, or null when none fits; with the constructor defaults an IImage type gets
        /// '.tif'.
        /// </summary>
        public string GetPreferredFileFormat(System.Type t)
        {
            foreach (System.Type type in m_preferredFileFormat.Keys)
                if (Jaltevio.System.Helper.IsDerivedFrom(t, type)) return m_preferredFileFormat[type];
            return null;
        }

        /// <summary>
        /// Same unwrapping as GetPreferredFileFormat(object), and obj must not be null.
        /// </summary>
        public bool IsTypeToSave(object obj)
        {
            if(obj is Jaltevio.IO.SaveableExtender) return IsTypeToSave((obj as Jaltevio.IO.SaveableExtender).Value.GetType());
            return IsTypeToSave(obj.GetType());
        }

        /// <summary>
        /// True on the first type in TypesToSave that t derives from; an empty collection gives
        /// false for every type.
        /// </summary>
        public bool IsTypeToSave(System.Type t)
        {
            foreach (System.Type type in m_typesToSave)
                if (Jaltevio.System.Helper.IsDerivedFrom(t, type)) return true;
            return false;
        }
    }
}
