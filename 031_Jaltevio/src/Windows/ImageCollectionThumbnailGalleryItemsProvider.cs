using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Jaltevio.Images;
using Jaltevio.System;
using static Jaltevio.Windows.ThumbnailGalleryView;

namespace Jaltevio.Windows
{
  /// <summary>
  /// A class that provides items for a <see cref="ThumbnailGalleryForm"/>.
  /// </summary>
  public class ImageCollectionThumbnailGalleryItemsProvider : IItemsProvider
  {
    private IEnumerable<IImage> m_images;
    private List<IItem> m_items;

    /// <summary>
    /// Initializes a new instance of the <see cref="ImageCollectionThumbnailGalleryItemsProvider"/> class.
    /// </summary>
    /// <param name="images">The images used as items.</param>
    public ImageCollectionThumbnailGalleryItemsProvider(IEnumerable<IImage> images)
    {
      SetImages(images);
    }

    /// <summary>
    /// Occurs when <see cref="Items"/> changes.
    /// </summary>
    public event EventHandler ItemsChanged;

    /// <summary>
    /// Available items.
    /// </summary>
    public List<IItem> Items
    {
      get
      {
        if (m_items == null)
        {
          // Built lazily and cached until SetImages resets it; the interpolation is captured per
          // item when it is created, so later changes to InterpolationType don't reach items
          // already built.
          m_items = m_images.Select(im => new Item(this, im, InterpolationType)).ToList<IItem>();
        }
        return m_items;
      }
    }

    /// <summary>
    /// A custom delegate appointed to compute thumbnails.
    /// </summary>
    public Func<IImage, Size, ImageViewerInterpolationTypeEnum, IImage> ComputeThumbnailDelegate { get; set; }

    /// <summary>
    /// Gets or sets the interpolation method used when computing the thumbnail.
    /// </summary>
    public ImageViewerInterpolationTypeEnum InterpolationType { get; set; } = ImageViewerInterpolationTypeEnum.ivitNearestNeighbor;

    /// <summary>
    /// Sets new items.
    /// </summary>
    /// <param name="images">New items.</param>
    public void SetImages(IEnumerable<IImage> images)
    {
      // checking for changes
      if (m_images == images)
        return;

      // assigning value
      m_images = images;
      // Throws away the cached items, and with them their thumbnail caches.
      m_items = null;

      ItemsChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// A wrapper class for an image, this enables the caching of thumbnails.
    /// </summary>
    public class Item : IItem
    {
      private ImageCollectionThumbnailGalleryItemsProvider m_owner;
      private IImage m_image;
      private ImageViewerInterpolationTypeEnum m_interpolationType;
      private bool m_visible = true;
      /// <summary>
      /// Keyed by Size.ToString(), so one cached thumbnail per distinct width and height.
      /// </summary>
      private Dictionary<string, IImage> m_thumbnails = new Dictionary<string, IImage>();
      private object m_dictionaryLock = new object();
      private object m_computationLock = new object();

      public Item(ImageCollectionThumbnailGalleryItemsProvider owner, IImage image, ImageViewerInterpolationTypeEnum interpolationType)
      {
        m_owner = owner;
        m_image = image;
        m_interpolationType = interpolationType;
      }

      /// <summary>
      /// The image being held by this object.
      /// </summary>
      public IImage Image => m_image;

      /// <summary>
      /// Occurs when a property value changes.
      /// </summary>
      public event PropertyChangedEventHandler PropertyChanged;

      /// <summary>
      /// Item title to be displayed in a grid.
      /// </summary>
      public string Title
      {
        get
        {
          string title = Jaltevio.ExtensionMethods.Name(m_image)?.Value;
          if (string.IsNullOrWhiteSpace(title))
            title = Path.GetFileNameWithoutExtension((m_image as Jaltevio.IO.ISaveable)?.FileName);
          return title;
        }
      }

      /// <summary>
      /// Indicates the item is visible.
      /// </summary>
      public bool Visible
      {
        get { return m_visible; }

        set
        {
          if (value == m_visible)
            return;

          m_visible = value;
          // The event args carry the old value, which is the inverse of the new one.
          PropertyChanged?.Invoke(this, new Jaltevio.System.PropertyChangedEventArgs(nameof(Visible), !value));
        }
      }

      /// <summary>
      /// Gets or sets the cell representing this item in a <see cref="ThumbnailGalleryForm"/>.
      /// </summary>
      public ICell Cell { get; set; }

      /// <summary>
      /// Computes the thumbnail image corresponding to the given size, or retrieves it if already cached.
      /// </summary>
      /// <param name="size">Thumbnail size.</param>
      /// <param name="noDefault">When false, no thumbnail is computed if not available in cache.</param>
      /// <returns>The thumbnail.</returns>
      public IImage Thumbnail(Size size, bool noDefault)
      {
        String thumbnailKey = size.ToString();
        IImage thumbnail;

        // if the thumbnail is not cached compute it
        if (!ThumbnailIsAvailable(thumbnailKey, out thumbnail))
        {
          // The parameter works the other way from its name: when noDefault is false, only the
          // cache is consulted and null comes back on a miss.
          if (!noDefault) return null;

          // Computation goes under its own lock so one size is computed once, while cache reads
          // under m_dictionaryLock aren't blocked for the whole computation.
          lock (m_computationLock)
          {
            // this call re-checks the dictionary as the computation may have already been cached by competing threads
            if (ThumbnailIsAvailable(thumbnailKey, out thumbnail))
              return thumbnail;

            // computations below are relatively intensive and should be executed only once for each thumbnail size

            if (m_owner.ComputeThumbnailDelegate != null)
            {
              // The computation receives a new Image built from the held image rather than the
              // held instance itself.
              IImage image = new Jaltevio.Images.Image(m_image);
              thumbnail = m_owner.ComputeThumbnailDelegate(image, size, m_interpolationType);
            }
            else
            {
              IImage image = new Jaltevio.Images.Image(m_image);
              thumbnail = ImageFilesThumbnailGalleryItemsProvider.Item.ComputeThumbnail(image, size, m_interpolationType);
            }

            lock (m_dictionaryLock)
            {
              m_thumbnails[thumbnailKey] = thumbnail;
            }
          }
        }

        return thumbnail;
      }

      /// <summary>
      /// Clears the thumbnails to make the provider compute thumbnails again.
      /// </summary>
      public void InvalidateThumbnail()
      {
        // Only cached sizes are cleared; the next Thumbnail call with noDefault true computes
        // again.
        lock (m_dictionaryLock)
        {
          m_thumbnails.Clear();
        }

        // this makes the thumbnail gallery redraw the thumbnail
        PropertyChanged?.Invoke(this, new Jaltevio.System.PropertyChangedEventArgs(nameof(Thumbnail), null));
      }

      public override string ToString()
      {
        return Title;
      }

      /// <summary>
      /// Checks if a thumbnail has been cached and retrieves it.
      /// </summary>
      /// <param name="key">Thumbnail size.</param>
      /// <param name="thumbnail">Thumbnail.</param>
      /// <returns>A value indicating whether the requested thumbnail is already cached.</returns>
      private bool ThumbnailIsAvailable(string key, out IImage thumbnail)
      {
        lock (m_dictionaryLock)
        {
          return m_thumbnails.TryGetValue(key, out thumbnail);
        }
      }
    }
  }
}
