/*
 * Wraps one object set file and keeps, for each class name, a sorted list of the keys of the
 * objects in that class. Most members call Open before they read state. Class changes go through
 * SetClass, OnClassRenamed or OnClassRemoved, which keep the index, the class name and class
 * attributes, and the Modified flag in step. Save writes the index back into the class name
 * attribute, then writes the object set to FullFileName, but only when Modified is set. Fill and
 * GetSize render single objects for an ImageView, and only the file name is serialized to XML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Images.Utility;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Drawing;
using Jaltevio.System.Serialization.Xml;

namespace Jaltevio.ClassifierBuilder
{
    internal partial class PhysicalFile : ISerializable, IPropertyChangeEvents
    {
        #region Constructors

        /// <summary>
        /// When open is false, opening is left to the first member that calls Open.
        /// </summary>
        internal PhysicalFile( string fileName, bool? clearClassAttribute, bool isTraining, bool open )
        {
            m_fileName = fileName;
            m_clearClassAttribute= clearClassAttribute;
            m_isTraining = isTraining;
            if ( open )
                Open();
        }

        /// <summary>
        /// Wraps an object set that is already in memory and opens it at once. No file name is set
        /// by this constructor.
        /// </summary>
        internal PhysicalFile( ObjectSet objectSet )
        {
            m_objectSet = objectSet;
            m_clearClassAttribute = true;
            Open();
        }

        /// <summary>
        /// Restores only the file name, and Open is not called.
        /// </summary>
        public PhysicalFile( XmlReader xmlReader )
        {
            ReadXml( xmlReader );
        }

        #endregion

        #region Fields

        private bool m_opened = false;
        internal bool m_isTraining = false;
        /// <summary>
        /// Maps each class name to the sorted keys of its objects. Because the keys are kept in
        /// order, a list index used by Fill or GetSize names the same object for as long as that
        /// list is unchanged.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, SortedList<Key, bool>> m_indices = new global::System.Collections.Generic.Dictionary<string, SortedList<Key, bool>>();
        private string m_fileName;
        private ObjectSet m_objectSet;
        private IAttribute m_classNameAttribute;
        private IAttribute m_classAttribute;
        private IAttribute m_classScoreAttribute;
        private IAttribute m_classAutoAttribute;

        private Key[] m_keys;
        private ImageCollection m_images;
        private IAttribute m_imageAttribute;
        /// <summary>
        /// Indices returns this one shared instance for every unknown class in every file, so
        /// callers must only read from it.
        /// </summary>
        private static SortedList<Key, bool> m_emptyList = new SortedList<Key, bool>();
        private static LIString m_imagesPropertyName = new LIString( "Property.ObjectSet.ClassifierBuilder.Images" );
        /// <summary>
        /// Fill stores the file name, class name and list index on an ImageView under this extended
        /// property.
        /// </summary>
        internal static LIString m_indicesPropertyName = new LIString( "Property.Internal.CB.Indices" );

        // 256 colors from black to red to yellow to green
        private static Color[] m_scorePalette = new Color[256];

        private Jaltevio.System.WeakMulticastDelegate m_propertyChanging;
        private Jaltevio.System.WeakMulticastDelegate m_propertyChanged;

        /// <summary>
        /// Maps an image slot to its source image, a band index and a name. GetImage extracts a
        /// single band when the band index is 0 or more.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<int, ImageDescriptor> m_imageDescriptors = new global::System.Collections.Generic.Dictionary<int, ImageDescriptor>();
        private int m_imageCount = 0;

        private bool? m_clearClassAttribute = false;
        private bool m_modified = false;
        internal bool m_containsNewClasses = false;

        #endregion

        #region Events

        /// <summary>
        /// Both event lists are created on first subscription and held as weak multicast delegates,
        /// and the Modified setter passes them on.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if ( m_propertyChanging == null )
                    m_propertyChanging = new Jaltevio.System.WeakMulticastDelegate();
                m_propertyChanging.Add( value );
            }
            remove
            {
                if ( m_propertyChanging != null )
                    m_propertyChanging.Remove( value );
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if ( m_propertyChanged == null )
                    m_propertyChanged = new Jaltevio.System.WeakMulticastDelegate();
                m_propertyChanged.Add( value );
            }
            remove
            {
                if ( m_propertyChanged != null )
                    m_propertyChanged.Remove( value );
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Fills the score palette in three ramps. Entries 0 to 127 raise red by 2 per step, up to
        /// 254. Entries 128 to 223 hold red at 255 while green climbs by 8/3 per step, truncated,
        /// so i = 176 gives 128 and i = 223 gives 253. Entries 224 to 255 hold green at 255 while
        /// red falls from 248 to 0.
        /// </summary>
        static PhysicalFile()
        {
            for (int i = 0; i < 128; i++)
            {
                m_scorePalette[i] = Color.FromArgb(2 * i, 0, 0);
            }
            for (int i = 128; i < 224; i++)
            {
                m_scorePalette[i] = Color.FromArgb(255, 8 * (i - 128) / 3, 0);
            }
            for (int i =  224; i < 256; i++)
            {
                m_scorePalette[i] = Color.FromArgb(8 * (255 - i), 255, 0);
            }
        }

        internal virtual string DisplayName
        {
            get { return Path.GetFileNameWithoutExtension( m_fileName ); }
        }

        /// <summary>
        /// Rewrites the class name attribute of each object in the old class and moves the key list
        /// under the new name. If a list already exists under cl.Name, Dictionary.Add throws.
        /// </summary>
        internal void OnClassRenamed( Class cl, string previousName )
        {
            Open();

            if ( !m_indices.ContainsKey( previousName ) )
                return;

            SortedList<Key, bool> indices = m_indices[previousName];
            foreach ( Key key in indices.Keys )
            {
                m_objectSet.Attributes[Helper.m_classNameAttributeName][key] = cl.Name;
                Modified = true;
            }

            m_indices.Remove( previousName );
            m_indices.Add( cl.Name, indices );

            // Save writes only if at least one key was rewritten above or the file was already
            // marked modified.
            Save();
        }

        /// <summary>
        /// Moves every object of a removed class into the not-classified list, clearing its class
        /// name to an empty string and its class index to null. The not-classified class itself is
        /// never removed.
        /// </summary>
        internal void OnClassRemoved( Class cl )
        {
            Open();

            if ( !m_indices.ContainsKey( cl.Name ) )
                return;

            if ( cl.Name == Application.NotClassified )
                return;

            SortedList<Key, bool> indices = m_indices[cl.Name];
            if ( !m_indices.ContainsKey( Application.NotClassified ) )
                m_indices.Add( Application.NotClassified, new SortedList<Key, bool>() );
            SortedList<Key, bool> notClassified = m_indices[Application.NotClassified];
            foreach ( KeyValuePair<Key, bool> pair in indices )
            {
                m_objectSet.Attributes[Helper.m_classNameAttributeName][pair.Key] = string.Empty;
                m_objectSet.Attributes[Helper.m_classAttributeName][pair.Key] = null;
                // SortedList.Add throws if the key is already in the not-classified list, so each
                // key may belong to only one class.
                notClassified.Add( pair.Key, pair.Value );
                Modified = true;
            }

            m_indices.Remove( cl.Name );

            Save();
        }

        internal string FullFileName
        {
            get
            {
                // A bare name with no directory part is resolved against the project folder with a
                // forward slash, so "a.xml" in folder "C:\p" gives "C:\p/a.xml". A path that has a
                // directory part is returned unchanged.
                if ( Path.GetFileName( m_fileName ) == m_fileName && !string.IsNullOrEmpty( Project.m_currentProjectFolder ) )
                {
                    return string.Format( "{0}/{1}", Project.m_currentProjectFolder, m_fileName );
                }
                else
                {
                    return m_fileName;
                }
            }
        }

        internal string FileName
        {
            get { return m_fileName; }
        }

        internal IAttribute ClassNameAttribute
        {
            get
            {
                Open();

                return m_classNameAttribute;
            }
        }

        internal IAttribute ClassAttribute
        {
            get
            {
                Open();

                return m_classAttribute;
            }
        }

        internal IAttribute ClassScoreAttribute
        {
            get
            {
                Open();
                // When the object set has no score attribute, one is created as a float attribute
                // on first use, so even reading the score adds that attribute to the object set.
                if ( m_classScoreAttribute == null )
                {
                    if ( !m_objectSet.Attributes.ContainsKey( Helper.m_classScoreAttributeName ) )
                    {
                        m_classScoreAttribute = m_objectSet.Attributes.Add( typeof( float ), Helper.m_classScoreAttributeName );
                    }
                    else
                    {
                        m_classScoreAttribute = m_objectSet.Attributes[Helper.m_classScoreAttributeName];
                    }
                }

                return m_classScoreAttribute;
            }
        }

        internal IAttribute ClassAutoAttribute
        {
            get
            {
                Open();
                // Follows the same create-on-first-use pattern as ClassScoreAttribute, but with an
                // int attribute.
                if ( m_classAutoAttribute == null )
                {
                    if ( !m_objectSet.Attributes.ContainsKey( Helper.m_classAutoAttributeName ) )
                    {
                        m_classAutoAttribute = m_objectSet.Attributes.Add( typeof( int ), Helper.m_classAutoAttributeName );
                    }
                    else
                    {
                        m_classAutoAttribute = m_objectSet.Attributes[Helper.m_classAutoAttributeName];
                    }
                }

                return m_classAutoAttribute;
            }
        }

        /// <summary>
        ///     Gets the underlying <see cref="ObjectSet"/>.
        /// </summary>
        internal ObjectSet ObjectSet
        {
            get
            {
                // Unlike the other accessors, this one calls Open only while no object set is
                // held.
                if ( m_objectSet == null )
                    Open();
                return m_objectSet;
            }
        }

        internal int ObjectCount
        {
            get { return ObjectSet.Objects.Count; }
        }

        public bool Modified
        {
            get { return m_modified; }
            // Assignments go through PropertyChangeEventsHelper.Assign with the field name and
            // both event lists. SaveAs writes m_modified directly and so does not go through it.
            set { PropertyChangeEventsHelper.Assign( this, typeof( PhysicalFile ), "Modified", "m_modified", value, m_propertyChanging, m_propertyChanged ); }
        }

        #endregion

        #region Methods

        internal string GetClassName( Key key )
        {
            string s = ClassNameAttribute[key] as string;
            // A null or empty stored name reads as Application.NotClassified, which matches how
            // Save writes that class as an empty string.
            return string.IsNullOrEmpty( s ) ? Application.NotClassified : s;
        }

        internal void SetClass( Key key, string newClassName, int classIndex )
        {
            SetClass( key, newClassName, classIndex, null );
        }

        /// <summary>
        /// The key must already be in its current class's list, because m_indices[currentClassName]
        /// throws KeyNotFoundException otherwise. The new class's list is created the first time a
        /// key moves into it, and Add throws if the key is already there.
        /// </summary>
        internal void SetClass( Key key, string newClassName, int classIndex, double? score )
        {
            string currentClassName = GetClassName( key );
            if ( newClassName != currentClassName )
            {
                m_indices[currentClassName].Remove( key );

                if ( !m_indices.ContainsKey( newClassName ) )
                {
                    m_indices.Add( newClassName, new SortedList<Key, bool>() );
                }
                m_indices[newClassName].Add( key, true );

                ClassNameAttribute[key] = newClassName;
                ClassAttribute[key] = classIndex;
                Modified = true;

                // Count-change notices are sent only while a project is loaded, and the
                // not-classified class is skipped on both sides.
                if ( Application.Project != null )
                {
                    if (currentClassName != Application.NotClassified)
                        Application.Project.GetClass(currentClassName).FireCountChanged();

                    if (newClassName != Application.NotClassified)
                        Application.Project.GetClass(newClassName).FireCountChanged();
                }
            }

            // A score is stored whenever one is given, even when the class does not change.
            if ( score.HasValue )
            {
                ClassScoreAttribute[key] = (float) score.Value;
                Modified = true;
            }
        }

        /// <summary>
        /// Returns 0 for a class that has no index list.
        /// </summary>
        internal int Count( string className )
        {
            Open();

            if ( !m_indices.ContainsKey( className ) )
                return 0;
            return m_indices[className].Count;
        }

        internal void Save()
        {
            // Before writing, the class name attribute of every indexed key is rewritten from
            // m_indices, with the not-classified class stored as an empty string, so the index is
            // what gets saved.
            if ( m_modified )
            {
                foreach ( string className in m_indices.Keys )
                {
                    string stringValue = (className == Application.NotClassified) ? null : className;
                    foreach ( Key key in m_indices[className].Keys )
                    {
                        m_classNameAttribute[key] = (( stringValue != null ) ? stringValue : "");
                    }
                }

                ObjectSet.Write( FullFileName );
                Modified = false;
            }
        }

        internal virtual bool SaveAs( string newPath, bool exportOnly, bool interactive )
        {
            // Forcing the flag makes Save write the file even if nothing changed.
            m_modified = true;

            if ( exportOnly )
            {
                // An export saves in place first, then copies that file over newPath, and
                // m_fileName is left as it was. Otherwise the file takes newPath as its name and
                // is saved there, which also changes its hash code.
                Save();
                global::System.IO.File.Copy( FullFileName, newPath, true );
            }
            else
            {
                m_fileName = newPath;
                Save();
            }
            // Returns true on every path, so failures surface only as exceptions.
            return true;
        }

        internal SortedList<Key, bool> Indices( string className )
        {
            Open();

            return m_indices.ContainsKey( className ) ? m_indices[className] : m_emptyList;
        }

        internal float? GetScore( Key key )
        {
            if ( ClassScoreAttribute == null )
                return null;
            // A missing score reads as null, and a stored float is returned as its value.
            return (float?) ClassScoreAttribute[key] ?? default( float? );
        }

        internal Size GetSize( string className, int listIndex )
        {
            SortedList<Key, bool> indices = Indices( className );
            // Example: a bounding box 10.7 wide with a margin of 5 gives (int)10.7 + 10 = 20. An
            // index outside the class list gives a size of 0 by 0.
            if ( listIndex >= 0 && listIndex < indices.Count )
            {
                RectangleD boundingBox = ( ObjectSet.Attributes["BITMAP"][indices.Keys[listIndex]] as Jaltevio.Geometry.TwoD.IShape ).BoundingBox;
                return new Size( (int) boundingBox.Width + 2 * Application.m_roiMargin, (int) boundingBox.Height + 2 * Application.m_roiMargin );
            }
            else
                return new Size( 0, 0 );
        }

        internal void Fill( ImageView imageView, string className, int listIndex, bool forGallery )
        {
            SortedList<Key, bool> indices = Indices( className );
            if ( listIndex >= 0 && listIndex < indices.Count )
            {
                Key key = indices.Keys[listIndex];
                Jaltevio.Geometry.TwoD.IShape shape = ObjectSet.Attributes["BITMAP"][key] as Jaltevio.Geometry.TwoD.IShape;
                ShapeSet shapeSet = new ShapeSet( shape );
                shapeSet.StandardProperties.LineColor = Color.White;

                // If the file has a per-object image, it is placed at the top-left corner of the
                // shape's bounding box. Otherwise a region of the first image is copied, bounded
                // by the shape's data bounds with each edge moved out by the margin.
                if ( m_imageAttribute != null )
                {
                    Jaltevio.Images.Image image = m_imageAttribute[key] as Jaltevio.Images.Image;
                    image.Origin = new Coordinates( (int) shape.BoundingBox.Left, (int) shape.BoundingBox.Top );
                    imageView.Data.Add( image );
                }
                else if ( m_images.Count > 0 )
                {
                    Jaltevio.Images.Image image = new Jaltevio.Images.Image();
                    int marginOffset = Application.m_roiMargin;
                    // The ROI is applied to the first image through a PropertyRestore scoped to
                    // this using block, and SubCopy runs inside it.
                    using ( PropertyRestore restore = new PropertyRestore( m_images[0], "ROI", new ShapeSet( new Jaltevio.Geometry.TwoD.RectangleF( (float) shapeSet.DataBounds.Left - marginOffset, (float) shapeSet.DataBounds.Top - marginOffset, (float) shapeSet.DataBounds.Right + marginOffset, (float) shapeSet.DataBounds.Bottom + marginOffset ) ) ) )
                        Functions.SubCopy( m_images[0], image, false );
                    imageView.Data.Add( image );
                }

                // Tags the view with the file name, class name and list index as strings, so the
                // object being shown can be found again from the view.
                ExtendedPropertiesHelper.Value[imageView, m_indicesPropertyName] = new string[] {m_fileName, className, listIndex.ToString()};
                imageView.Data.Add( shapeSet );
                object score = ClassScoreAttribute[key];
                if ( score == null || m_isTraining )
                {
                    imageView.Parent.BackColor = Application.MainForm.m_tableLayoutPanel.BackColor;
                }
                else
                {
                    // The score is clamped to 0..1 and scaled to a palette index, so 0.5 gives 127
                    // (red 254) and 1 gives 255 (pure green). Training files and objects without a
                    // score keep the panel's default color instead.
                    float normalizedScore = global::System.Math.Max( 0f, global::System.Math.Min( 1f, (float) score ) );
                    imageView.Parent.BackColor = m_scorePalette[(int) (normalizedScore * 255.0f)];
                }
            }
        }

        internal void Fill( ImageView imageView, string className, int listIndex )
        {
            Fill( imageView, className, listIndex, false );
        }

        internal int ImageCount
        {
            get
            {
                Open();
                return m_imageCount;
            }
        }

        internal Jaltevio.Images.IImage GetImage( int index )
        {
            Open();

            // index must be a key of m_imageDescriptors. A negative band index returns the whole
            // image; otherwise that band is extracted into a new image.
            IImage image = m_imageDescriptors[index].Image;
            if ( m_imageDescriptors[index].Index < 0 )
                return image;

            Jaltevio.Images.Image extractedBand = new Jaltevio.Images.Image();
            Functions.ExtractBand( image, extractedBand, m_imageDescriptors[index].Index );
            return extractedBand;
        }

        internal string GetImageName( int index )
        {
            Open();

            return m_imageDescriptors[index].Name;
        }

        #endregion

        #region ImageDescriptorstructure

        /// <summary>
        /// Holds an image, which of its bands to use (negative means the whole image) and the
        /// display name for one image slot.
        /// </summary>
        private struct ImageDescriptor
        {
            internal ImageDescriptor( IImage image, int index, string name )
            {
                Image = image;
                Index = index;
                Name = name;
            }

            internal IImage Image;
            internal int Index;
            internal string Name;
        }
        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// Reads the element content as the file name and does not open the object set.
        /// </summary>
        public virtual void ReadXml(XmlReader xmlReader)
        {
            m_fileName = xmlReader.ReadElementContentAsString();
        }

        public virtual void WriteXml(XmlWriter xmlWriter)
        {
            xmlWriter.WriteElementString("Name", m_fileName);
        }

        #endregion

        #region object additional

        /// <summary>
        /// Two files are equal when their file name strings match exactly, and GetHashCode hashes
        /// the same field, so equal files hash alike.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is PhysicalFile) ? ((obj as PhysicalFile).FileName == FileName) : false;
        }

        public override int GetHashCode()
        {
            return m_fileName.GetHashCode();
        }

        #endregion
    }
}
