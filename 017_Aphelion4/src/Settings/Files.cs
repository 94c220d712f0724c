using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;

using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;
using EditorAttribute = System.ComponentModel.EditorAttribute;
using Exception = System.Exception;
using Object = System.Object;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Stores file preferences.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Files : SettingsCollectionItem, IPropertyChangeEvents, ISettingsCollectionItem
    {
        #region Members

        /// <summary>
        /// Created on first subscribe, so these stay null until a handler is added. Helpers get
        /// them possibly null.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanging;
        private WeakMulticastDelegate m_propertyChanged;

        /// <summary>
        /// Is fired whenever a property is changing,
        /// which indicates that the change can still be
        /// cancelled by the receiver of the event.
        /// </summary>
        public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
        {
            // Weak delegates keep the settings object from holding subscribers alive.
            add { if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate(); m_propertyChanging.Add(value); }
            remove { if (m_propertyChanging != null) m_propertyChanging.Remove(value); }
        }

        /// <summary>
        /// Is fired whenever a property has changed.
        /// </summary>
        public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
        {
            add { if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate(); m_propertyChanged.Add(value); }
            remove { if (m_propertyChanged != null) m_propertyChanged.Remove(value); }
        }


        private string m_rootProjectFolder = null;

        /// <summary>
        /// Gets or sets the root project folder.
        /// </summary>
        /// <value>The root project folder.</value>
        [Description("Root folder for all projects sub-folders")]
        [EditorAttribute(typeof(FolderNameEditor), typeof(UITypeEditor))]
        public string RootProjectFolder
        {
            get { return m_rootProjectFolder; }
            set
            {
                // An empty string means no root folder and is stored without a directory check.
                // Null still goes to Directory.Exists, which returns false for null, and then
                // CreateDirectory throws.
                if (value != "" && !Directory.Exists(value))
                {
                    try
                    {
                        Directory.CreateDirectory(value);
                    }
                    catch (Exception e)
                    {
                        string errorMessage = Jaltevio.Library.LocalizedString("ds.Cannot create directory '{0}'. Reason given was:\n{1}");
                        MessageBox.Show(string.Format(errorMessage, value, e.Message), Jaltevio.Library.LocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // If the folder cannot be created the value is dropped: no assignment and
                        // no change events.
                        return;
                    }
                }

                // The helper sets the field named by the string, so renaming m_rootProjectFolder
                // needs this literal changed too.
                PropertyChangeEventsHelper.Assign(this, "RootProjectFolder", "m_rootProjectFolder", value, m_propertyChanging, m_propertyChanged);
            }
        }


        private string m_lastSaveFolder = null;

        /// <summary>
        /// Gets or sets the last save folder.
        /// </summary>
        /// <value>The last save folder.</value>
        [Description("Last folder selected when saving files")]
        public string LastSaveFolder
        {
            get { return m_lastSaveFolder; }
            set { PropertyChangeEventsHelper.Assign(this, "LastSaveFolder", "m_lastSaveFolder", value, m_propertyChanging, m_propertyChanged); }
        }


        private string m_lastOpenFolder = null;
        /// <summary>
        /// Gets or sets the last open folder.
        /// </summary>
        /// <value>The last open folder.</value>
        [Description("Last folder selected when opening files")]
        public string LastOpenFolder
        {
            get { return m_lastOpenFolder; }
            set { PropertyChangeEventsHelper.Assign(this, "LastOpenFolder", "m_lastOpenFolder", value, m_propertyChanging, m_propertyChanged); }
        }


        /// <summary>
        /// Key order matters: GetPreferredFileFormat returns the first key the type derives from.
        /// </summary>
        private TypeStringDictionary m_preferredFileFormat = new TypeStringDictionary();

        /// <summary>
        /// Preferred file format for each type of saveable file
        /// </summary>
        [Browsable(false)]
        public IDictionary<Type, string> PreferredFileFormat
        {
            get { return m_preferredFileFormat; }
        }

        private TypeCollection m_typesToSave = new TypeCollection();

        /// <summary>
        /// Collection of types that are saved with a project.
        /// </summary>
        [Browsable(false)]
        public ICollection<Type> TypesToSave
        {
            get { return m_typesToSave; }
        }

        private bool m_reloadImagesAndObjectSets = true;

        /// <summary>
        /// Gets or sets a value indicating whether [reload images and object sets].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [reload images and object sets]; otherwise, <c>false</c>.
        /// </value>
        [Description("Flag indicating whether last session Images and ObjectSets should be automatically reloaded")]
        public bool ReloadImagesAndObjectSets
        {
            get { return m_reloadImagesAndObjectSets; }
            set { PropertyChangeEventsHelper.Assign(this, "ReloadImagesAndObjectSets", "m_reloadImagesAndObjectSets", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [save scripts].
        /// </summary>
        /// <value><c>true</c> if [save scripts]; otherwise, <c>false</c>.</value>
        [Description("Flag indicating whether the user should be prompted to save scripts")]
        public bool SaveScripts
        {
            // These flags are views over m_typesToSave, not stored fields.
            get { return m_typesToSave.Contains(typeof(Jaltevio.Scripting.IScriptEngine)); }
            set
            {
                // This early return stops recursion. Changing the collection raises ItemAdded or
                // ItemRemoved, whose handler sets this same property again.
                if (value == this.SaveScripts) return;

                if (!value) m_typesToSave.Remove(typeof(Jaltevio.Scripting.IScriptEngine));
                else m_typesToSave.Add(typeof(Jaltevio.Scripting.IScriptEngine));

                // The old value is passed as !value because the guard above proved it changed.
                PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "SaveScripts", !value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [save images].
        /// </summary>
        /// <value><c>true</c> if [save images]; otherwise, <c>false</c>.</value>
        [Description("Flag indicating whether the user should be prompted to save unsaved Images")]
        public bool SaveImages
        {
            get { return m_typesToSave.Contains(typeof(IImage)); }
            set
            {
                if (value == this.SaveImages) return;

                if (!value) m_typesToSave.Remove(typeof(IImage));
                else m_typesToSave.Add(typeof(IImage));

                PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "SaveImages", !value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [save masks].
        /// </summary>
        /// <value><c>true</c> if [save masks]; otherwise, <c>false</c>.</value>
        [Description("Flag indicating whether the user should be prompted to save unsaved ObjectSets")]
        public bool SaveObjectSets
        {
            get { return m_typesToSave.Contains(typeof(IObjectSet)); }
            set
            {
                if (value == this.SaveObjectSets) return;

                if (!value) m_typesToSave.Remove(typeof(IObjectSet));
                else m_typesToSave.Add(typeof(IObjectSet));

                PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "SaveObjectSets", !value);
            }
        }
        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="Files"/> class.
        /// </summary>
        public Files() : base(true, new LIString("Description.Define which objects should be saved and where they should be saved"), new LIString("Category.Files"))
        {
            m_preferredFileFormat.ItemsName = "PreferredFileFormats";
            m_preferredFileFormat.ItemName = "PreferredFileFormat";

            m_typesToSave.ItemsName = "TypesToSave";
            m_typesToSave.ItemName = "Type";
            // Turned off so each Add or Remove raises its own item event, keeping the Save flags
            // in step.
            m_typesToSave.MinimizeEvents = false;

            m_rootProjectFolder = "";
            // With IImage mapped to ".tif", an image type that derives from IImage gets ".tif".
            m_preferredFileFormat.Add(typeof(IImage), ".tif");
            m_preferredFileFormat.Add(typeof(IObjectSet), ".aso");

            #region Start-up defaults
            m_typesToSave.MinimizeEvents = false;

            // These defaults are added before the handlers are attached, so no change events fire
            // during construction.
            m_typesToSave.Add(typeof(IImage));
            m_typesToSave.Add(typeof(IObjectSet));
            m_typesToSave.Add(typeof(Jaltevio.Drawing.IPalette));
            m_typesToSave.Add(typeof(Jaltevio.Scripting.IScriptEngine));
            m_typesToSave.Add(typeof(Jaltevio.Geometry.IKernel));
            m_typesToSave.Add(typeof(Jaltevio.Geometry.IStructuringElement));
            m_typesToSave.Add(typeof(Jaltevio.Math.IMatrixD));
            m_typesToSave.Add(typeof(Jaltevio.Images.Filtering.Kriging.IModel));
            m_typesToSave.Add(typeof(Jaltevio.DeepLearning.INet));
            m_preferredFileFormat.Add(typeof(Jaltevio.Images.Filtering.Kriging.IModel), ".xml");
            #endregion

            // These handlers keep the Save* flags and their change events in step when the
            // collection is changed directly, for example by ReadXml.
            m_typesToSave.ItemAdded += new Jaltevio.System.Collections.CollectionEventHandler(OnTypesToSaveItemAdded);
            m_typesToSave.ItemRemoved += new Jaltevio.System.Collections.CollectionEventHandler(OnTypesToSaveItemRemoved);
        }


        /// <summary>
        /// Called when [types to save item added].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Jaltevio.System.Collections.ICollectionEventArgs"/> instance containing the event data.</param>
        private void OnTypesToSaveItemAdded(Object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            if (e.Item.Equals(typeof(Jaltevio.Scripting.IScriptEngine)))
            {
                this.SaveScripts = true;
            }
            else if (e.Item.Equals(typeof(Jaltevio.Images.IImage)))
            {
                this.SaveImages = true;
            }
            else if (e.Item.Equals(typeof(Jaltevio.ObjectSets.IObjectSet)))
            {
                this.SaveObjectSets = true;
            }
        }

        /// <summary>
        /// Called when [types to save item removed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Jaltevio.System.Collections.ICollectionEventArgs"/> instance containing the event data.</param>
        private void OnTypesToSaveItemRemoved(Object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            if (e.Item.Equals(typeof(Jaltevio.Scripting.IScriptEngine)))
            {
                this.SaveScripts = false;
            }
            else if (e.Item.Equals(typeof(Jaltevio.Images.IImage)))
            {
                this.SaveImages = false;
            }
            else if (e.Item.Equals(typeof(Jaltevio.ObjectSets.IObjectSet)))
            {
                this.SaveObjectSets = false;
            }
        }      

        /// <summary>
        /// Gets the type of the preferred file format by object
        /// </summary>       
        /// <returns></returns>
        public string GetPreferredFileFormat(object obj)
        {
            // A SaveableExtender wraps the real object, so the lookup uses the wrapped value's
            // type. A null obj throws.
            return GetPreferredFileFormat(obj is Jaltevio.IO.SaveableExtender ? (obj as Jaltevio.IO.SaveableExtender).Value.GetType() : obj.GetType());
        }

        /// <summary>
        /// Gets the type of the preferred file format by object type to be searched
        /// </summary>    
        /// <returns></returns>
        public string GetPreferredFileFormat(Type t)
        {
            // Returns the first matching key in dictionary order, so with overlapping keys the
            // order decides which format is used.
            foreach (Type key in m_preferredFileFormat.Keys)
            {
                if (Jaltevio.System.Helper.IsDerivedFrom(t, key))
                {
                    return m_preferredFileFormat[key];
                }
            }

            // Null means no preferred format for this type.
            return null; 
        }

        /// <summary>
        /// Determines whether the type is to save.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// 	<c>true</c> if [is type to save] [the specified type]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsTypeToSave(object obj)
        {
            if (obj is Jaltevio.IO.SaveableExtender)
            {
                return IsTypeToSave((obj as Jaltevio.IO.SaveableExtender).Value.GetType());
            }
            else
            {
                return IsTypeToSave(obj.GetType());
            }
        }

        /// <summary>
        /// Determines wether the type is to save
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool IsTypeToSave(Type t)
        {
            // A type is saved when it derives from any listed type. An empty collection saves
            // nothing.
            foreach (Type tValid in m_typesToSave)
            {
                if (Jaltevio.System.Helper.IsDerivedFrom(t, tValid))
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Returns a <see cref="System.String"></see> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"></see> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return "";
        }

        #region SettingsCollectionItem Members

        /// <summary>
        /// Writes the xml.
        /// </summary>
        /// <param name="w">The w.</param>
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("Files");
            // A null LastSaveFolder or LastOpenFolder is written as an empty element and read back
            // as an empty string.
            w.WriteElementString("RootProjectFolder", m_rootProjectFolder);
            m_preferredFileFormat.WriteXml(w);

            m_typesToSave.WriteXml(w);
            // bool.ToString gives "True" or "False", which Boolean.Parse reads back.
            w.WriteElementString("ReloadImagesAndObjectSets", m_reloadImagesAndObjectSets.ToString());

            w.WriteElementString("LastSaveFolder", m_lastSaveFolder);
            w.WriteElementString("LastOpenFolder", m_lastOpenFolder);
            w.WriteFullEndElement();
        }

        /// <summary>
        /// Reads the xml.
        /// </summary>
        /// <param name="r">The r.</param>
        public void ReadXml(XmlReader r)
        {
          // The reader must be this namespace's XmlTextReader. Any other reader makes this line
          // throw.
          Version version = (r as XmlTextReader).Version;

            // Reading must follow WriteXml's element order exactly, because each read consumes the
            // element it expects in turn.
            r.ReadStartElement("Files");  
           
            if (((XmlTextReader)r).IsDefaultSettings)
            {            
                m_rootProjectFolder = r.ReadElementString("RootProjectFolder");
                m_preferredFileFormat.ReadXml(r);

                // Before 4.1.1 the saved list had a different meaning. It is read into a throwaway
                // collection and the built-in defaults are kept.
                if (version >= Helper.m_version4_1_1)
                {                    
                    m_typesToSave.ReadXml(r);
                    m_reloadImagesAndObjectSets = Boolean.Parse(r.ReadElementString("ReloadImagesAndObjectSets"));
                    
                    // Files older than 4.4.1 have no entry for these types, so they are added here
                    // to match the current defaults.
                    if(version < Helper.m_version4_4_1)
                    {
                        m_typesToSave.Add(typeof(Jaltevio.Math.IMatrixD));
                        m_typesToSave.Add(typeof(Jaltevio.DeepLearning.INet));
                    }
                }
                else
                {
                    TypeCollection typesToSave = new TypeCollection();
                    typesToSave.ItemsName = "TypesToSave";
                    typesToSave.ItemName = "Type";
                    typesToSave.ReadXml(r);
                }
            }
            else
            {
                // Project files do not override file preferences. Each element is still consumed
                // so the folder elements after them line up.
                r.ReadElementString();// RootProjectFolder
                r.ReadOuterXml();// preferredFileTypes
                r.ReadOuterXml();// typesToSave
               
                // Before 4.1.1 there is no ReloadImagesAndObjectSets element to skip.
                if(version >= Helper.m_version4_1_1)
                    r.ReadElementString();// alwaysLoadLastSession
            }

            // The older "LastFolder" element is read as the save folder, so older files still keep
            // their folder.
            if (r.Name == "LastFolder")
                m_lastSaveFolder = r.ReadElementString("LastFolder");

            if (r.Name == "LastSaveFolder")
                m_lastSaveFolder = r.ReadElementString("LastSaveFolder");

            if (r.Name == "LastOpenFolder")
                m_lastOpenFolder = r.ReadElementString("LastOpenFolder");
            
            // Fails if any unexpected element is left, which would mean the version checks above
            // do not match the file.
            r.ReadEndElement();   
        }

        #endregion


        /// <summary>
        /// Applies the specified step.
        /// </summary>
        /// <param name="step">The step.</param>
        public void Apply(int step)
        {
        }
    }
}
