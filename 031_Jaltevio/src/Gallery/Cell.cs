using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.Preview;
using Jaltevio.Images;
using Jaltevio.Drawing;
using Jaltevio.Properties;
using Jaltevio.Windows;
using Jaltevio.PointClouds;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using Padding = System.Windows.Forms.Padding;

namespace Jaltevio.Gallery
{
//////////////////////////////////////////////////////////////////////////
// The default cells
//
public class Cell : UserControl, IO.ISaveableContainer
{
#region Private definitions

    //////////////////////////////////////////////////////////////////////
    // The cell content factory that provides thumbnails for Cells.
    //
    public class DefaultCellProvider : ICellProvider
    {
        public DefaultCellProvider()
        {}

        public DefaultCellProvider(bool allowStretchThumbnail)
        {   m_allowStretchThumbnail = allowStretchThumbnail; }

        public Cell BuildCell(GalleryView gallery, object item)
        {
            Cell cell = new Cell(gallery, item);
            cell.AllowStretchThumbnail = m_allowStretchThumbnail;
            return cell;
        }

        private bool m_allowStretchThumbnail = false;
    }
#endregion 

#region Constructors

    protected Cell()
    {
        InitializeComponent();
        m_cube = new DecorationCube(m_imageView);
        m_cube.Visible = false;
        m_cube.Margin = new Padding(0);

        m_contextMenuButton = new AutoHideButton(this);
        m_contextMenuButton.AutoHide = false;
        m_contextMenuButton.Image = Resources.CellContextMenu;
        m_contextMenuButton.Size = new Size(m_contextMenuButton.Image.Width + 2, m_contextMenuButton.Image.Height + 2);
        m_contextMenuButton.Location = new Point(this.Width - m_contextMenuButton.Width-6, 6);  
        m_contextMenuButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
        m_contextMenuButton.ToolTip = Library.LocalizedString("Cell.Display Contextual Menu");
		m_contextMenuButton.MouseDown += OnContextMenuButtonMouseDown;
        m_contextMenuButton.KeyDown += OnContextMenuButtonKeyDown;
        m_imageView.Margin = new Padding(0);
    }

    public Cell(GalleryView galleryView, object item) 
        : this()
    {
        m_item.Target = item;
        m_galleryView = galleryView;
        
        // If this item is Saveable, start monitoring changes performed on it
        if (item is IO.ISaveable)
            this.m_saveables.Add(item as IO.ISaveable);

        // If this item is a thumbnail provider, monitor thumbnails changes 
        if (item is Preview.IThumbnailsProvider)
            (item as Preview.IThumbnailsProvider).ThumbnailsChanged += OnItemThumbnailsChanged;
        if (item is Preview.IPreviewExtendedPropertiesProvider)
        {  (item as Preview.IPreviewExtendedPropertiesProvider).PreviewExtendedPropertiesChanged += OnPreviewExtendedPropertiesChanged; }

    }

#endregion

#region Public Interface
    
    ////////////////////////////////////////////////////////////////////////
    // Returns the item tied to this cell, if it still exists
    //
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
    public object Item
    {
        // IsAlive is checked after Target because the GC can reclaim the item between the two
        // reads. The result is null once the item has been collected.
        get { return m_item.Target==null ? null : !m_item.IsAlive ? null : m_item.Target; }
    }

    ///////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Get the GalleryView displayin this cell
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
    public GalleryView GalleryView
    {   get { return m_galleryView; } }

    public bool AllowStretchThumbnail    
    {  
        get { return m_allowStretchThumbnail; }
        set { m_allowStretchThumbnail = value; }
    }
#endregion

#region Protbected Methods

    ///////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Initializes the Cell after the GalleryView is initialized as all the preview sizes are adjusted for each cell.
    /// </summary>
    public virtual void InitializeComponent2()
    {
        Controls.Add(m_cube);
        Controls.Add(m_imageView);
        m_cube.Enabled = false;
        m_imageView.Enabled = false;
        this.Selected = false;
        // Dictionary.Add throws ArgumentException if the key exists, so this method must run only
        // once for each cell.
        this.m_requiredMetadata.m_thumbnails.Add(MetadataLoader.m_thumbnailKey, new ImageMetadata.MultiSizeThumbnails());
        // The requested thumbnail size is the cell size minus padding. With the default 95x95 size
        // and Padding(2), that gives 91x91.
        m_requiredMetadata.m_thumbnails[MetadataLoader.m_thumbnailKey].Add(new Size(
                                                                                       this.Size.Width - this.Padding.Horizontal,
                                                                                       this.Size.Height- this.Padding.Vertical),
                                                                                       null);
    }
        
    //////////////////////////////////////////////////////////////////////////
    // Implement cell content update using the passed metadata
    //
    public virtual void ReadLoadedMetaData(ImageMetadata metadata)
    {
        if (metadata != null && metadata.m_thumbnails.ContainsKey(MetadataLoader.m_thumbnailKey))
        {
            // Select the proper thumbnail size from the cache
            Images.IImage thumbnail = null;
            ImageMetadata.MultiSizeThumbnails multiSizeThumbnails = metadata.m_thumbnails[MetadataLoader.m_thumbnailKey];
            // The exact size of the image view is preferred. If it is missing, the first entry of
            // the dictionary is used, whatever its size.
            if (multiSizeThumbnails.ContainsKey(m_imageView.Size))
            {
                thumbnail = multiSizeThumbnails[m_imageView.Size];
            }
            else
            {
                foreach (var pair in multiSizeThumbnails)
                {
                    thumbnail = pair.Value;
                    break;
                }
            }

            if (thumbnail != null)
            {
                m_cube.Visible = this.Is3D;
                // Assign the image
                int offset = 1;
                // When the 3D cube is shown, space is reserved on each side for its offset plus 1
                // pixel. If m_dx were 4, for example, the width would shrink by 2*(4+1) = 10.
                Size cellSize = new Size(m_imageView.Parent.ClientSize.Width - (m_cube.Visible ? 2 * (DecorationCube.m_dx + offset) : 0),
                    m_imageView.Parent.ClientSize.Height - (m_cube.Visible ? 2 * (DecorationCube.m_dy + offset) : 0));

                // Thumbnails that fit are shown at their own size and never enlarged unless
                // stretching is allowed.
                if (!m_allowStretchThumbnail && thumbnail.Size.X <= cellSize.Width && thumbnail.Size.Y <= cellSize.Height)
                    m_imageView.Size = new Size((int)thumbnail.Size.X, (int)thumbnail.Size.Y);
                else
                {
                    // Compute size to fit the cell image
                    double ratio = (double)m_imageView.Parent.Width / m_imageView.Parent.Height;
                    // A zero height is treated as a square so the ratio never divides by zero.
                    double thumbnailRatio = thumbnail.Size.Y == 0 ? 1 : (double)thumbnail.Size.X / (double)thumbnail.Size.Y;
                    // The image is fitted to the width when it is wider than the panel's aspect
                    // ratio, and to the height otherwise. For example, a 200x100 thumbnail in a
                    // 91x91 panel becomes 91x45.
                    if (thumbnailRatio >= ratio)
                    {
                        m_imageView.Size = new Size(cellSize.Width, (int)(cellSize.Width / thumbnailRatio));
                    }
                    else
                    {
                        m_imageView.Size = new Size((int)(cellSize.Height * thumbnailRatio), cellSize.Height);
                    }
                }
                // Keep image centered
                m_imageView.Location = new Point((m_imageView.Parent.ClientSize.Width - m_imageView.Width) / 2, (m_imageView.Parent.ClientSize.Height - m_imageView.Height) / 2);
                
                m_imageView.ZoomRectangle = new RectangleD(0,0,(double)thumbnail.Size.X,(double)thumbnail.Size.Y);
                using (new System.SuspendUpdateRestorer(m_imageView))
                {
                    m_imageView.Data.Clear();
                    m_imageView.Data.Add(thumbnail);
                }
            }
        }
    }

    public virtual bool Selected
    {
        // Selection state is kept only as the back color. Any other code that sets BackColor to
        // Highlight also changes what Selected returns.
        get { return this.BackColor == SystemColors.Highlight; }
        set   
        { 
            this.BackColor = value ? SystemColors.Highlight : m_galleryView.BackColor;
            if (m_cube.Visible)
                m_cube.InvalidateEx();
            m_contextMenuButton.AutoHide = !value;
        }
    }

    // Implement the metadata loading at the cell level.
    public virtual void BackgroundLoadMetadata(ImageMetadata missingMetadata)
    {   m_galleryView.MetadataLoader.LoadPreview(Item, missingMetadata); }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);

        // Remember the point where the mouse down occurred.
        // The DragSize indicates the size that the mouse can move before a drag event should be started.   
        Size dragSize = SystemInformation.DragSize;
        
        // Create a rectangle using the DragSize, with the mouse position being
        // at the center of the rectangle.
        m_dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2),
                                                            e.Y - (dragSize.Height / 2)), dragSize);                
                
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        // Dragging needs a prior mouse-down on this cell. m_dragBoxFromMouseDown starts as
        // Rectangle.Empty and is reset on mouse-up, so a press that begins elsewhere does not
        // start a drag.
        if ((e.Button & MouseButtons.Left) == MouseButtons.Left) 
        {
            // If the mouse moves outside the rectangle, start the drag.
            if (m_dragBoxFromMouseDown != Rectangle.Empty &&
                !m_dragBoxFromMouseDown.Contains(e.X, e.Y))
            {
                // DoDragDrop blocks until the drag ends. The payload is Item; no drag starts once
                // the item has been collected.
                object item = this.Item;
                if (item != null)
                    DoDragDrop(item, DragDropEffects.Move | DragDropEffects.Copy);
            }
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        // Reset the drag rectangle when the mouse button is raised so that 
        m_dragBoxFromMouseDown = Rectangle.Empty;
    }

    // Implement keyboard events (defer to the galley view)
	protected override void OnKeyDown(KeyEventArgs e)
    {
	    base.OnKeyDown(e);
        this.GalleryView.FireKeyDown(e);
    }
    
    //////////////////////////////////////////////////////////////////////////
    // Forward keyboard events from the contexual menu button to the gallery view
    private void OnContextMenuButtonKeyDown(object sender, KeyEventArgs e)
    {
        this.GalleryView.FireKeyDown(e);
    }
    //////////////////////////////////////////////////////////////////////////
    // Forward contexual menu button mouse down to the cell
    private void OnContextMenuButtonMouseDown(object sender, MouseEventArgs e)
    {   OnMouseDown(e); }

    //////////////////////////////////////////////////////////////////////////
    // Event handler to synchronize changes when the item thumbnails change.
    //
    protected virtual void OnItemThumbnailsChanged(object sender, IPreviewsChangedEventArgs e) 
    {
        // Only the cached thumbnail is removed, so GetMissingData reports it as missing and
        // RequestUpdatePreview reloads it.
        if (e.PreviewNames.Contains(MetadataLoader.m_thumbnailKey))
        {
            ImageMetadata metadata = m_galleryView.GetMetaData(Item);
            if (metadata != null && metadata.m_thumbnails.ContainsKey(MetadataLoader.m_thumbnailKey))
            {
                metadata.m_thumbnails.Remove(MetadataLoader.m_thumbnailKey);
            }
            RequestUpdatePreview();
        }
    }

    //////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// An event handler synchronizing requests for updating of the extended properties.
    /// </summary> 
    protected void OnPreviewExtendedPropertiesChanged(object sender, IPreviewsChangedEventArgs e) 
    {
        ImageMetadata metadata = m_galleryView.GetMetaData(Item);

        bool retrieveData = false;
        // An empty PreviewNames list means every property may have changed, so all cached
        // properties are dropped.
        if (e.PreviewNames.Count > 0)
        {
            foreach (var key in e.PreviewNames)
            {
                // If the metadata exists for some of these properties, remove so that they can be loaded again
                if (metadata != null && metadata.m_properties.ContainsKey(key)) 
                {
                    metadata.m_properties.Remove(key);
                    retrieveData = true;
                    continue;
                }
                // A property not cached yet but required by this cell still triggers a load,
                // because a load may be in flight.
                if (m_requiredMetadata.m_properties.ContainsKey(key))
                    retrieveData = true;
            }
        }
        else // Reset all the calues
        {
            if (metadata != null)
                metadata.m_properties.Clear();
            retrieveData = true;
        }

        if (retrieveData)
            RequestUpdatePreview();
    }

    //////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Request a background preview data update.
    /// </summary>
    public void RequestUpdatePreview()
    {
        ImageMetadata existingMetadata = m_galleryView.GetMetaData(Item);
        // The method assumes GetMissingData returns a non-null result.
        ImageMetadata missingMetadata = m_requiredMetadata.GetMissingData(existingMetadata);
        // Request only if the metadata type is required.
        if (missingMetadata.m_properties.Count > 0 || missingMetadata.m_thumbnails.Count > 0)
            m_galleryView.MetadataRequestProcessor.RequestLoad(Item, missingMetadata, BackgroundLoadMetadata, OnMetadataLoaded);
    }

    private void OnMetadataLoaded(ImageMetadata loadedMetadata)
    {
        // The loaded callback may arrive off the UI thread, so the work is marshalled through
        // UIThread before touching controls.
        this.UIThread(() => TSOnMetadataLoaded(loadedMetadata));
    }

    private void TSOnMetadataLoaded(ImageMetadata loadedMetadata)
    {
        // Update the gallery data structure
        m_galleryView.MergeMetaData(Item, loadedMetadata);
        // Update this cell preview.
        this.ReadLoadedMetaData(m_galleryView.GetMetaData(Item)); 
        if (this.m_cube.Visible)
            this.m_cube.InvalidateEx();
    }

    //////////////////////////////////////////////////////////////////////////
    // Indicates whether the item is of type 3D
    //
    private bool Is3D
    {
        get
        {
            // Point clouds are always 3D. Images are 3D only with XYZ axes, and object sets only
            // when some spatial attribute has dimension 3.
            if (Item is IPointCloud)
                return true;
            else if (Item is Images.IImage)
                return (Item as Images.IImage).Size.Axes == Geometry.AxisEnum.XYZ;
            else if (Item is ObjectSets.IObjectSet)
            {
                foreach (ObjectSets.IAttribute attr in (Item as ObjectSets.IObjectSet).Attributes.Values)
                {
                    if (attr is ObjectSets.ISpatialAttribute)
                        if ((attr as ObjectSets.ISpatialAttribute).Dimension == 3)
                        {
                            return true; 
                        }
                }
            }
            return false;
        }
    }

    public virtual void CleanUp()
    {
        m_contextMenuButton.ToolTip = null;
    }

    /////////////////////////////////////////////////////////////////////////
    // Clean up any resources being used.
    //
    protected override void Dispose( bool disposing )
    {
        if (disposing)
        {
            object item = Item;
            if (item is Preview.IThumbnailsProvider)
                (item as Preview.IThumbnailsProvider).ThumbnailsChanged -= OnItemThumbnailsChanged;
            if (item is Preview.IPreviewExtendedPropertiesProvider)
                (item as Preview.IPreviewExtendedPropertiesProvider).PreviewExtendedPropertiesChanged -= OnPreviewExtendedPropertiesChanged;
        }
        if( disposing && components != null )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }
#endregion 

#region Component Designer generated code

    /////////////////////////////////////////////////////////////////////////
    // Required method for Designer support - do not modify
    // the contents of this method with the code editor.
    //
    private void InitializeComponent()
    {
        this.SuspendLayout();
        // 
        // Cell
        // 
        this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        this.Name = "Cell";
        this.Padding = new global::System.Windows.Forms.Padding(2);
        this.Size = new global::System.Drawing.Size(95, 95);
        this.ResumeLayout(false);

    }
#endregion

#region Private Data

    //////////////////////////////////////////////////////////////////////////
    // Item contained in this cell.
    // Should not be strong - this will be held in a database,
    // we don't want to hold refcount to it.
    protected WeakReference m_item = new WeakReference(null);
    private Rectangle m_dragBoxFromMouseDown;

    protected GalleryView m_galleryView;
    internal DecorationCube m_cube;
    protected Jaltevio.Images.ImageView m_imageView = new Images.ImageView();
    protected AutoHideButton m_contextMenuButton;
    protected bool m_allowStretchThumbnail = false;
    protected IO.WeakSaveableCollection m_saveables = new IO.WeakSaveableCollection();

    ///////////////////////////////////////////////////////////////////////
    /// <summary>
    /// The metadata that is required by a Cell
    /// </summary>
    protected ImageMetadata m_requiredMetadata = new ImageMetadata();

    public IO.ISaveableCollection Saveables
    {
        get { return m_saveables; }
    }
    private global::System.ComponentModel.IContainer components;

    #endregion
}
}
