using System.Collections.Generic;
using Jaltevio.Windows;

namespace Jaltevio.ObjectSets
{
  /// <summary>
  /// The viewer part of ImageAttribute that the engine held: the viewer of each object, by key.
  /// </summary>
  public partial class ImageAttribute
  {
    private Dictionary<Key, IViewer> m_viewers = new Dictionary<Key, IViewer>();

    internal ImageAttribute()
    {
      m_viewerIndexer = new ImageAttribute.ViewerIndexer(this);
    }

    /// <summary>
    /// The viewer of the object of that key, or null when none was set.
    /// </summary>
    internal IViewer GetViewer(Key key)
    {
      IViewer viewer;
      return m_viewers.TryGetValue(key, out viewer) ? viewer : null;
    }

    internal void SetViewer(Key key, IViewer viewer)
    {
      m_viewers[key] = viewer;
    }
  }
}
