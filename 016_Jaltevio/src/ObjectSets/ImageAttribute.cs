using System;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using Jaltevio.Windows;
using Jaltevio.System.Generic;

namespace Jaltevio.ObjectSets
{
  /// <summary>
  /// Represents an attribute that can be added to an <see cref="IAttributeDictionary"/>.
  /// </summary>
  /// <remarks>
  /// Object attributes provide a way to create sets of user-defined objects. An example is CAD data, which includes layers and curves. To add an attribute to an object set user can use <see cref="IAttributeDictionary"/>.
  /// 
  /// .  
  /// 
  /// Attribute names must be unique; the name is the access key for an attribute in the object set.
  /// 
  /// .  
  /// 
  /// In general, ObjectSets::IAttribute contains information about the type and name of these attributes as well as references to complex data types such as meshes. Each attribute only refers to a single complex data type.
  /// </remarks>
  [global::System.Reflection.DefaultMember("Item")]
  public partial class ImageAttribute
  : Attribute
  , IImageAttribute
  {
    /// <summary>
    /// The image viewer for specified key.
    /// </summary>
    /// <remarks>
    /// If viewer doesn't exist, automatically create a new one and use <see cref="IObjectSet.CreateViewer"/>to fill its image.
    /// </remarks>
    public virtual Jaltevio.System.Generic.IIndexer<IViewer, Key> Viewer { 
      get{ 
        // A single indexer instance serves all keys. Reads and writes go to the owning attribute's
        // GetViewer and SetViewer.
        return m_viewerIndexer; 
      } 
    } private ImageAttribute.ViewerIndexer m_viewerIndexer;
    
    /// <summary>
    /// Indexed adapter for access to widgets by key of <see cref="ImageAttribute.Viewer"/>.
    /// </summary>
    public class ViewerIndexer
    : IIndexer<IViewer, Key>
    {
      private ImageAttribute m_owner;
      
      public ViewerIndexer(ImageAttribute owner)
      {
        this.m_owner = owner;
      }
      
      /// <summary>
      /// Viewer. 
      /// </summary>
      virtual public IViewer this[Key key]
      {
        get
        {
          // Fetching an absent key creates a viewer, as described in the property remarks, so
          // reads can have side effects.
          IViewer viewer = m_owner.GetViewer(key);
          
          // Keeps the indexer, and the owner it references, reachable until GetViewer has
          // returned.
          GC.KeepAlive(this);
          
          return viewer;
        }
        set
        {
          // Assignment goes straight to the owner with no checks here. Null and duplicate keys are
          // handled by SetViewer.
          this.m_owner.SetViewer(key, value);
        }
      }
    }
  }
}
