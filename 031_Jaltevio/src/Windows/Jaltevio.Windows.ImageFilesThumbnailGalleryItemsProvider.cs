/*
 * Supplies a thumbnail gallery with image-file items, taken either from a folder listing filtered
 * by a search pattern or from an explicit list of paths. The item list is built lazily on the
 * first read of Items. It is discarded whenever the source changes, and ItemsChanged is then
 * raised so the view reads it again. Each Item caches its rendered thumbnails per requested size.
 * It renders a missing one under a lock, through the owner's ComputeThumbnailDelegate when one is
 * set, or else through the built-in 2D or 3D renderer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

using Jaltevio.System;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Exception = System.Exception;
using Bitmap = System.Drawing.Bitmap;

namespace Jaltevio.Windows
{
  public class ImageFilesThumbnailGalleryItemsProvider : ThumbnailGalleryView.IItemsProvider
  {
    private string m_folderPath = null;
    private IEnumerable<string> m_filePaths = null;
    private List<ThumbnailGalleryView.IItem> m_items = null;
    private string m_searchPattern = null;
    /// <summary>
    /// Copied into each Item when the list is built, so changing it later affects only items
    /// created after the next rebuild.
    /// </summary>
    public ImageViewerInterpolationTypeEnum InterpolationType { get; set; } = 0;
    
    /// <summary>
    /// Constructs a provider for a folder.
    /// </summary>
    /// <param name="folderPath">Path of the folder</param>
    /// <param name="searchPattern">Search pattern for files</param>
    public ImageFilesThumbnailGalleryItemsProvider(string folderPath, string searchPattern = "*.*")
    { 
      m_folderPath = folderPath; 
      m_searchPattern = searchPattern;
    }

    /// <summary>
    /// Constructs a provider for an enumeration of files.
    /// </summary>
    /// <param name="filePaths">File paths</param>
    public ImageFilesThumbnailGalleryItemsProvider(IEnumerable<string> filePaths)
    { m_filePaths = filePaths; }
    
    public event EventHandler ItemsChanged;
    
    public List<ThumbnailGalleryView.IItem> Items
    {
      get
      {
        // A non-blank folder path wins over file paths. If the folder path is blank and no file
        // paths are set, the list stays null and null is returned.
        if (m_items == null)
        {
          if (!string.IsNullOrWhiteSpace(m_folderPath))
            m_items = Directory.GetFiles(m_folderPath, m_searchPattern).Select((f) => (ThumbnailGalleryView.IItem)new Item(this, f, InterpolationType)).ToList();
          else if (m_filePaths != null)
            m_items = m_filePaths.Select((f) => (ThumbnailGalleryView.IItem)new Item(this, f, InterpolationType)).ToList();
        }
        
        return m_items;
      }
    }
    
    public void SetFolderPath(string folderPath, string searchPattern = "*.*")
    {
      // Unchanged arguments return without clearing the list or raising ItemsChanged.
      if (folderPath == m_folderPath && searchPattern == m_searchPattern)
        return;

      m_folderPath = folderPath;
      m_searchPattern = searchPattern;
      
      m_filePaths = null;
      m_items = null;
      ItemsChanged?.Invoke(this, EventArgs.Empty);
    }
    
    public void SetFilePaths(IEnumerable<string> filePaths)
    {
      if (m_filePaths == filePaths)
        return;

      // A different instance holding the same paths in the same order also counts as unchanged;
      // SequenceEqual enumerates both sequences to decide.
      if (m_filePaths != null && filePaths != null && m_filePaths.SequenceEqual(filePaths))
        return;
      
      m_filePaths = filePaths;
      
      // Clearing the folder path is needed because the Items getter prefers a non-blank folder
      // path over file paths.
      m_folderPath = null;
      m_searchPattern = null;
      
      m_items = null;
      ItemsChanged?.Invoke(this, EventArgs.Empty);
    }

    public class Item : ThumbnailGalleryView.IItem
    {
      private ImageFilesThumbnailGalleryItemsProvider m_owner;
      private string m_filePath;
      private ImageViewerInterpolationTypeEnum m_interpolationType;
      private bool m_visible = true;
      private Dictionary<string, IImage> m_thumbnails = new Dictionary<string, IImage>();
      private object m_dictionaryLock = new object();
      private object m_computationLock = new object();      
      
      public Item(ImageFilesThumbnailGalleryItemsProvider owner, string filePath, ImageViewerInterpolationTypeEnum interpolationType)
      {
        m_owner = owner;
        m_filePath = filePath;
        m_interpolationType = interpolationType;
      }
      
      public event PropertyChangedEventHandler PropertyChanged;
      
      public string Title
      { get { return Path.GetFileNameWithoutExtension(m_filePath); } }
      
      public bool Visible
      {
        get { return m_visible; }
        set
        {
          if (value == m_visible)
            return;
          
          m_visible = value;
          // Equal assignments returned earlier, so !value here is the state before the change.
          PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Visible", !value));
        }
      }
      
      public ThumbnailGalleryView.ICell Cell { get; set; } = null;
      
      public IImage Thumbnail(Size size, bool noDefault)
      {
        // Thumbnails are cached per size, keyed by the Size's string form, so each distinct size
        // is rendered once until InvalidateThumbnail clears the cache.
        var key = size.ToString();
        
        if (!ThumbnailIsAvailable(key, out var thumbnail))
        {
          // With noDefault false, a missing thumbnail is not rendered and null is returned, so
          // only an already cached thumbnail comes back.
          if (!noDefault)
            return null;
          
          lock (m_computationLock)
          {
            // Checked again inside the lock because another thread may have rendered this size
            // while this one waited. The dictionary has its own lock, so cache reads are not held
            // up by a long render.
            if (ThumbnailIsAvailable(key, out thumbnail))
              return thumbnail;
          
            // The delegate is read from the owner at each render, so setting it later affects
            // every thumbnail not yet cached.
            if (m_owner.ComputeThumbnailDelegate != null)
            {
              thumbnail = m_owner.ComputeThumbnailDelegate(new Jaltevio.Images.Image(m_filePath), size, m_interpolationType);
            }
            else
            {
              thumbnail = ComputeThumbnail(new Jaltevio.Images.Image(m_filePath), size, m_interpolationType);
            }
          
            lock (m_dictionaryLock)
            {
              m_thumbnails[key] = thumbnail;
            }
          }
        }
        
        return thumbnail;
      }
      
      public void InvalidateThumbnail()
      {
        lock (m_dictionaryLock)
        {
          m_thumbnails.Clear();
        }
        
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Thumbnail", null));
      }
      
      public override string ToString()
      { return Title; }
      
      /// <summary>
      /// Renders the image offscreen into a bitmap of the requested size. 2D images go through an
      /// ImageView zoomed to the whole image, with scrollbars off and the given interpolation. 3D
      /// images are drawn as an iso-surface, and any other dimension throws. The interpolation type
      /// is applied only in the 2D case.
      /// </summary>
      public static IImage ComputeThumbnail(IImage image, Size size, ImageViewerInterpolationTypeEnum interpolationType = 0)
      {
        switch (image.Size.SpatialDimension())
        {
          case 2:
          {
            using (var view = new ImageView())
            {
              view.Size = size;
              view.Data.Add(image);
              // Zooming to the full image extent fits the whole image into the thumbnail area.
              view.ZoomRectangle = new RectangleD(0.0, 0.0, image.Size.X.Value, image.Size.Y.Value);
              view.HScrollBarVisible = Jaltevio.Windows.ScrollBarVisibleEnum.sbvNever;
              view.VScrollBarVisible = Jaltevio.Windows.ScrollBarVisibleEnum.sbvNever;
              
              (view.Viewables()[0] as IImageViewer).InterpolationType = interpolationType;
              
              using (var bitmap = new Bitmap(size.Width, size.Height))
              {
                view.DrawToBitmap(bitmap, new Rectangle(new Point(0, 0), view.Size));
                return new Jaltevio.Images.Image(bitmap);
              }
            }
          }
          case 3:
          {
            using (var view = new Jaltevio.Images.ThreeD.ImageView())
            {
              view.Size = size;
              view.Data.Add(new Jaltevio.Images.ThreeD.IsoSurfaceViewer(image));
              
              using (var bitmap = new Bitmap(size.Width, size.Height))
              {
                view.DrawToBitmap(bitmap, new Rectangle(new Point(0, 0), view.Size));
                return new Jaltevio.Images.Image(bitmap);
              }
            }
          }
        }
        
        throw new Exception("Unsupported image dimension");
      }
      
      private bool ThumbnailIsAvailable(string key, out IImage thumbnail)
      {
        lock (m_dictionaryLock)
        {
          return m_thumbnails.TryGetValue(key, out thumbnail);
        }
      }
    }
    
    public Func<IImage, Size, ImageViewerInterpolationTypeEnum, IImage> ComputeThumbnailDelegate { get; set; } = null;
  }
}
