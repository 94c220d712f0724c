/*
 * Wraps an object set for classification. It prepares the class, class-index and alternate-classes
 * attributes, keeps an index from each class name to the keys of the objects in that class, and
 * lists the images attached to the set, splitting multi-band images into one entry per band. Open
 * does this once, from the constructor, and the later calls made by ImageCount, the attribute
 * properties and the image getters return at once. SetClass keeps the index and the attributes in
 * step and marks the file as modified.
 */
using System;
using System.Collections.Generic;
using Jaltevio.System;
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.Measurements;

namespace Jaltevio.ObjectSets.Classification
{
  internal class File
  {
    /// <summary>
    /// Describes one image slot: the source image, the band to extract (or -1 for the whole image),
    /// and its display name.
    /// </summary>
    private struct ImageDescriptor
    {
      internal IImage Image;
      internal int Index;
      internal string Name;
      internal ImageDescriptor (IImage image, int index, string name)
      {
        Image = image;
        Index = index;
        Name = name;
      }
    }

    private static LIString m_classAttributeName = new LIString ("CLASS");
    private static LIString m_alternateClassesAttributeName = new LIString ("ALTERNATE_CLASSES");

    private ObjectSet m_objectSet;
    private bool m_opened;
    /// <summary>
    /// Set to true by the only constructor, so Open always starts the class attributes afresh.
    /// </summary>
    private bool m_clearClassAttribute;
    private bool m_modified;

    private int m_imageCount;
    private Key[] m_keys;
    private IAttribute m_classAttribute;
    private IAttribute m_classIndexAttribute;
    private IAttribute m_scoreAttribute;
    private IAttribute m_alternateClassesAttribute;
    private ImageCollection m_images;
    private static LIString m_imagesPropertyName = new LIString ("Property.ObjectSet.ClassifierBuilder.Images");
    private Dictionary<int, ImageDescriptor> m_imageDescriptors = new Dictionary<int, ImageDescriptor> ();

    /// <summary>
    /// Maps each class name to the keys of the objects holding it, using the SortedList as a sorted
    /// set of keys; objects without a class are filed under Helper.NotClassified.
    /// </summary>
    private Dictionary<string, SortedList<Key, bool>> m_indices = new Dictionary<string, SortedList<Key, bool>> ();

    public File (ObjectSet objectSet)
    {
      m_objectSet = objectSet;
      m_clearClassAttribute = true;
      Open ();
    }

    internal string FileName
    {
      get
      {
        return m_objectSet.FileName;
      }
    }

    public ObjectSet ObjectSet
    {
      get
      {
        if (m_objectSet == null)
        {
          Open ();
        }
        return m_objectSet;
      }
    }

    internal bool Modified
    {
      get
      {
        return m_modified;
      }
      set
      {
        m_modified = value;
      }
    }

    internal int ImageCount
    {
      get
      {
        Open ();
        return m_imageCount;
      }
    }

    private void Open ()
    {
      if (m_opened)
      {
        return;
      }
      // Flagged before any work so that the ObjectSet getter used further down does not re-enter
      // Open.
      m_opened = true;

      // An empty object set gets no class attributes and no index; only the image list is built.
      if (m_objectSet.Objects.Count > 0)
      {
        m_keys = new Key[m_objectSet.Objects.Count];
        m_objectSet.Objects.Keys.CopyTo (m_keys, 0);

        if (m_objectSet.Attributes.ContainsKey (m_classAttributeName))
        {
          // Existing results are discarded: the three attributes are removed and added back empty,
          // typed string, int and string.
          if (m_clearClassAttribute)
          {
            m_objectSet.Attributes.Remove (m_classAttributeName);
            m_objectSet.Attributes.Remove (Helper.m_classIndexAttributeName);
            m_objectSet.Attributes.Remove (m_alternateClassesAttributeName);
            m_objectSet.Attributes.Add (typeof (string), m_classAttributeName);
            m_objectSet.Attributes.Add (typeof (int), Helper.m_classIndexAttributeName);
            m_objectSet.Attributes.Add (typeof (string), m_alternateClassesAttributeName);
          }
          else
          {
            m_classAttribute = m_objectSet.Attributes[m_classAttributeName];
          }
        }
        else
        {
          m_objectSet.Attributes.Add (typeof (string), m_classAttributeName);
        }
        if (!m_objectSet.Attributes.ContainsKey (Helper.m_classIndexAttributeName))
        {
          m_objectSet.Attributes.Add (typeof (int), Helper.m_classIndexAttributeName);
        }
        if (!m_objectSet.Attributes.ContainsKey (m_alternateClassesAttributeName))
        {
          m_objectSet.Attributes.Add (typeof (string), m_alternateClassesAttributeName);
        }
        m_classAttribute = m_objectSet.Attributes[m_classAttributeName];
        m_classIndexAttribute = m_objectSet.Attributes[Helper.m_classIndexAttributeName];
        m_alternateClassesAttribute = m_objectSet.Attributes[m_alternateClassesAttributeName];

        // Seeds the class index from the current values; after a clear they are all empty, so
        // every key starts under NotClassified.
        for (int i = 0; i < m_keys.Length; i++)
        {
          string c = m_classAttribute[m_keys[i]] as string;
          if (string.IsNullOrEmpty (c))
          {
            c = Helper.NotClassified;
          }
          if (!m_indices.ContainsKey (c))
          {
            m_indices.Add (c, new SortedList<Key, bool> ());
          }
          m_indices[c].Add (m_keys[i], true);
        }
      }

      // The images property may hold a collection, a single image or nothing usable, and the last
      // case yields no images.
      object images = ExtendedPropertiesHelper.Value[ObjectSet, m_imagesPropertyName];
      if (images is ImageCollection)
      {
        m_images = images as ImageCollection;
      }
      else if (images is IImage)
      {
        m_images = new ImageCollection ();
        m_images.Add (images as IImage);
      }
      else
      {
        m_images = new ImageCollection ();
      }
      m_imageCount = 0;
      for (int i = 0; i < m_images.Count; i++)
      {
        // Slots are numbered across images in order: an image without a band axis followed by a
        // three-band one gives slot 0 for the first image and slots 1 to 3 for the bands, with
        // ImageCount 4.
        Image img = m_images[i] as Image;
        // An unnamed image is called "Image #" followed by its 1-based position.
        string name = string.IsNullOrEmpty (img.Name.LocalizedString) ? string.Format ("Image #{0}", i + 1) : img.Name.LocalizedString;
        if ((img.Size.Axes & Jaltevio.Geometry.AxisEnum.B) == 0)
        {
          m_imageDescriptors.Add (m_imageCount, new ImageDescriptor (img, -1, name));
          m_imageCount++;
        }
        else
        {
          LIString[] bandNames = new LIString[img.Size.B.Value];
          // Color images take their band names from their color space; other images get numbered
          // names from the localized "Band {0}" pattern.
          if (img.Format is Jaltevio.Images.Color.IColorFormat)
          {
            bandNames = (img.Format as Jaltevio.Images.Color.IColorFormat).ColorSpace.BandNames;
          }
          else
          {
            for (int j = 0; j < img.Size.B.Value; j++)
            {
              bandNames[j] = new LIString (string.Format (Jaltevio.Library.LocalizedString ("Band {0}"), j + 1));
            }
          }

          for (int j = 0; j < img.Size.B.Value; j++)
          {
            m_imageDescriptors.Add (m_imageCount, new ImageDescriptor (img, j, string.Format ("{0}.{1}", name, bandNames[j].DefaultLocalizedString)));
            m_imageCount++;
          }
        }
      }
    }

    private IAttribute ClassAttribute
    {
      get
      {
        Open ();
        return m_classAttribute;
      }
    }

    private IAttribute AlternateClassesAttribute
    {
      get
      {
        Open ();
        return m_alternateClassesAttribute;
      }
    }

    internal string GetClass (Key key)
    {
      string clss = ClassAttribute[key] as string;
      if (!string.IsNullOrEmpty (clss))
      {
        return clss;
      }
      else
      {
        return Helper.NotClassified;
      }
    }

    internal void SetClass (Key key, string newClassName, int classIndex)
    {
      SetClass (key, newClassName, classIndex, null);
    }

    /// <summary>
    /// Nothing is written when the class name is unchanged, including the score and the index;
    /// otherwise the key moves between index lists and Modified is set.
    /// </summary>
    internal void SetClass (Key key, string newClassName, int classIndex, double? score)
    {
      string oldClassName = GetClass (key);
      if (newClassName != oldClassName)
      {
        // The old name must already be in the index; Open filed every key, so this holds for the
        // keys that existed when the file was opened.
        m_indices[oldClassName].Remove (key);
        if (!m_indices.ContainsKey (newClassName))
        {
          m_indices.Add (newClassName, new SortedList<Key, bool> ());
        }
        m_indices[newClassName].Add (key, true);
        ClassAttribute[key] = newClassName;
        ClassIndexAttribute[key] = classIndex;
        if (score != null)
        {
          // The score attribute is stored as float, so the double score loses precision.
          ScoreAttribute[key] = (float)score.Value;
        }

        m_modified = true;
      }
    }

    internal void SetAlternateClass (Key key, string alternateClassesName)
    {
      AlternateClassesAttribute[key] = alternateClassesName;
    }

    private IAttribute ClassIndexAttribute
    {
      get
      {
        Open ();
        return m_classIndexAttribute;
      }
    }

    /// <summary>
    /// Created as a float attribute on first use, or reused if the set already has one; Open does
    /// not create it.
    /// </summary>
    private IAttribute ScoreAttribute
    {
      get
      {
        Open ();
        if (m_scoreAttribute == null)
        {
          if (!m_objectSet.Attributes.ContainsKey (Helper.m_scoreAttributeName))
          {
            m_scoreAttribute = m_objectSet.Attributes.Add (typeof (float), Helper.m_scoreAttributeName);
          }
          else
          {
            m_scoreAttribute = m_objectSet.Attributes[Helper.m_scoreAttributeName];
          }
        }
        return m_scoreAttribute;
      }
    }

    /// <summary>
    /// A band slot produces a new single-band image on every call, while a whole-image slot returns
    /// the stored image itself.
    /// </summary>
    internal IImage GetImage (int index)
    {
      Open ();
      IImage image = m_imageDescriptors[index].Image;
      if (m_imageDescriptors[index].Index < 0)
      {
        return image;
      }

      Image bandImage = new Image ();
      Jaltevio.Images.Utility.Functions.ExtractBand (image, bandImage, m_imageDescriptors[index].Index);
      return bandImage;
    }

    internal string GetImageName (int index)
    {
      Open ();
      return m_imageDescriptors[index].Name;
    }
  }
}
