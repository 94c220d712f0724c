/*
 * A WinForms panel that lets the user choose a texture image and enter whole-number X, Y and Z
 * coordinates for a surface map viewer, and copies the viewer's current values back into those
 * controls. The viewer is held through a weak reference, and the texture choices come from one
 * static image collection shared by every instance, filtered to images whose size fits the
 * viewer's data. Setting SuspendUpdate attaches or detaches the collection events; turning it off
 * also rebuilds the texture list and rereads the location. The m_skipEvent flag stops control
 * change handlers from writing back to the viewer while the panel fills its own controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Scripting;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.Windows;

namespace Jaltevio.Images.ThreeD
{
    public partial class SurfaceMapViewerPropertiesView : UserControl, Jaltevio.System.ISuspendUpdate
    {
        /// <summary>
        /// Gets or sets the texture images.
        /// </summary>
        /// <value>The  texture images.</value>
        public static IImageCollection TextureImages
        {
            get { return m_textureImages; }
            set { m_textureImages = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to suspend update.
        /// </summary>
        /// <value><c>true</c> if suspend update; otherwise, <c>false</c>.</value>
        public bool SuspendUpdate
        {
            get { return m_suspendUpdate; }
            set
            {
                // Returning on an unchanged value keeps the collection handlers from being
                // attached twice or detached when they were never attached.
                if(m_suspendUpdate == value) return;
                m_suspendUpdate = value;
                if(m_suspendUpdate)
                {
                    HandleApplicationImagesEvents(false);
                }
                else
                {
                    HandleApplicationImagesEvents(true);
                    // Collection changes made while suspended were not seen, so the list is
                    // rebuilt and the location is read again.
                    UpdateTextureComboBox();
                    UpdateLocation();
                }
            }
        }
        /// <summary>
        /// A weak reference does not keep the viewer alive; once the viewer is collected, Viewer
        /// returns null and every handler here does nothing.
        /// </summary>
        WeakReference m_viewer = new WeakReference(null);
        /// <summary>
        /// Starts suspended, so no collection events are attached and the controls stay empty until
        /// a caller sets SuspendUpdate to false.
        /// </summary>
        bool m_suspendUpdate = true;
        static IImageCollection m_textureImages;
        /// <summary>
        /// Held true while code fills the controls, so their change events do not send values back
        /// to the viewer.
        /// </summary>
        bool m_skipEvent = false;

        public SurfaceMapViewerPropertiesView()
        {
            InitializeComponent();

            // Each box has zero decimal places, so it shows whole numbers, which are cast to long
            // when the location is built.
            foreach(NumericUpDown nud in new NumericUpDown[] {m_numericUpDownX, m_numericUpDownY, m_numericUpDownZ})
            {
                nud.Minimum = decimal.MinValue;
                nud.Maximum = decimal.MaxValue;
                nud.DecimalPlaces = 0;
                nud.ValueChanged += OnXYZNumericUpDownValueChanged;
            }

            // The first instance created while the collection is null takes it from the
            // application's Images; every later instance shares it.
            if(m_textureImages == null && Jaltevio.Library.Application is IScriptableApplication)
            {
                m_textureImages = (Jaltevio.Library.Application as IScriptableApplication).Images;
            }

            m_comboBoxTexture.SelectedIndexChanged += OnComboBoxTextureSelectedIndexChanged;
        }

        /// <summary>
        /// Only Location changes from the viewer are applied to this panel.
        /// </summary>
        public SurfaceMapViewerPropertiesView(IViewer viewer) : this()
        {
            m_viewer.Target = viewer;
            if(viewer != null)
            {
                (viewer as IPropertyChangeEvents).PropertyChanged += OnViewerPropertyChanged;
            }
        }

        void OnComboBoxTextureSelectedIndexChanged(object sender, EventArgs e)
        {
            if(m_skipEvent) return;
            if(Viewer == null) return;
            // The first entry carries a null image, so choosing it clears the viewer's texture.
            Viewer.Texture = (m_comboBoxTexture.SelectedItem as ImageArgumentEditor.Item).Image;
        }

        void OnXYZNumericUpDownValueChanged(object sender, EventArgs e)
        {
            if(m_skipEvent) return;
            if(Viewer == null) return;
            // All three boxes are read together, so changing any one box writes the full location
            // with all three axes flagged.
            Viewer.Location = new Coordinates((long)m_numericUpDownX.Value, (long)m_numericUpDownY.Value, (long)m_numericUpDownZ.Value, AxisEnum.X | AxisEnum.Y | AxisEnum.Z);
        }

        void OnApplicationImagesChanged(object sender, ICollectionEventArgs e)
        {
            UpdateTextureComboBox();
        }

        void OnViewerPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // Other property names are ignored, so a texture set on the viewer by other code is
            // not shown until the list is rebuilt.
            if(e.PropertyName == "Location")
            {
                UpdateLocation();
            }
        }

        void HandleApplicationImagesEvents(bool handle)
        {
            if(m_textureImages == null) return;
            if(handle)
            {
                (m_textureImages as ICollectionEvents).ItemAdded += OnApplicationImagesChanged;
                (m_textureImages as ICollectionEvents).ItemRemoved += OnApplicationImagesChanged;
                (m_textureImages as ICollectionEvents).ItemChanged += OnApplicationImagesChanged;
                (m_textureImages as ICollectionEvents).Cleared += OnApplicationImagesChanged;
            }
            else
            {
                (m_textureImages as ICollectionEvents).ItemAdded -= OnApplicationImagesChanged;
                (m_textureImages as ICollectionEvents).ItemRemoved -= OnApplicationImagesChanged;
                (m_textureImages as ICollectionEvents).ItemChanged -= OnApplicationImagesChanged;
                (m_textureImages as ICollectionEvents).Cleared -= OnApplicationImagesChanged;
            }
        }

        /// <summary>
        /// The list order is a None entry at index 0, then the current texture at index 1 in
        /// brackets when it is missing from the shared collection, then the filtered images. The
        /// rebuild is skipped when IsSynchronised finds the list already matches.
        /// </summary>
        void UpdateTextureComboBox()
        {
            if(Viewer == null) return;
            if(IsSynchronised) return;

            // The PropertyRestore scope keeps m_skipEvent true, so clearing the list and setting
            // the selection do not change the viewer's texture.
            using(new PropertyRestore(this, "m_skipEvent", true))
            {
                m_comboBoxTexture.Items.Clear();
                IImage texture = Viewer.Texture;
                m_comboBoxTexture.Items.Add(new ImageArgumentEditor.Item(null, Jaltevio.Library.LocalizedString("SurfaceMapViewer.None")));
                m_comboBoxTexture.Items.AddRange(FilteredImages().Select(image => (object)(new ImageArgumentEditor.Item(image))).ToArray());
                if(texture != null)
                {
                    if(m_textureImages != null && m_textureImages.Contains(texture) == false)
                    {
                        var item = new ImageArgumentEditor.Item(texture);
                        // The brackets mark a texture that is not in the shared collection.
                        item.Name = string.Format("[{0}]", texture.Name().LocalizedString);
                        m_comboBoxTexture.Items.Insert(1, item);
                        m_comboBoxTexture.SelectedIndex = 1;
                    }
                    else
                    {
                        m_comboBoxTexture.SelectedItem = Items.FirstOrDefault(item => item.Image == texture);
                    }
                }
                else
                {
                    m_comboBoxTexture.SelectedIndex = 0;
                }
            }
        }

        void UpdateLocation()
        {
            if(Viewer == null) return;
            using(new PropertyRestore(this, "m_skipEvent", true))
            {
                ICoordinates location = Viewer.Location;
                // With no location, all three boxes show 0.
                m_numericUpDownX.Value = location != null ? location.X.Value : 0;
                m_numericUpDownY.Value = location != null ? location.Y.Value : 0;
                m_numericUpDownZ.Value = location != null ? location.Z.Value : 0;
            }
        }

        /// <summary>
        /// Checks whether the list already has the layout UpdateTextureComboBox builds. For
        /// example, with a texture outside the collection and three filtered images, five entries
        /// are expected, the texture must sit at index 1, and images are compared from index 2 on.
        /// </summary>
        bool IsSynchronised
        {
            get
            {
                var texture = Viewer.Texture;
                int startIndex = 1;
                if(texture != null)
                {
                    if(m_textureImages == null || m_textureImages.Contains(texture) == false)
                    {
                        var item = Items.FirstOrDefault(it => it.Image == texture);
                        if(item == null) return false;
                        if(m_comboBoxTexture.Items.IndexOf(item) != 1) return false;
                        if(item.Name != item.Image.Name().LocalizedString) return false;
                        startIndex = 2;
                    }
                }

                var images = FilteredImages();
                if(m_comboBoxTexture.Items.Count != images.Length + startIndex) return false;

                for(int i = 0; i < images.Length; i++)
                {
                    if(images[i] != GetImage(i + startIndex)) return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Keeps the images that have the same spatio-temporal dimension and the same X and Y
        /// extent as the viewer's data, in collection order. With no viewer or no collection the
        /// result is empty.
        /// </summary>
        IImage[] FilteredImages()
        {
            if(Viewer == null) return new IImage[0];
            if(m_textureImages == null) return new IImage[0];

            var size = (Viewer.Data as IImage).Size;
            var dimension = size.SpatioTemporalDimension();
            var images = new List<IImage>();
            for(int i = 0; i < m_textureImages.Count; ++i)
            {
                var img = m_textureImages[i];
                if(img.Size.SpatioTemporalDimension() != dimension) continue;
                if(img.Size.X != size.X || img.Size.Y != size.Y) continue;
                images.Add(m_textureImages[i]);
            }

            return images.ToArray();
        }

        IEnumerable<ImageArgumentEditor.Item> Items
        {
            get
            {
                return m_comboBoxTexture.Items.Cast<ImageArgumentEditor.Item>();
            }
        }

        /// <summary>
        /// The index counts the None entry and any bracketed entry, so an image at position i in
        /// FilteredImages is stored at index i plus that offset.
        /// </summary>
        IImage GetImage(int itemIndex)
        {
            return (m_comboBoxTexture.Items[itemIndex] as ImageArgumentEditor.Item).Image;
        }

        ISurfaceMapViewer Viewer
        {
            get
            {
                return m_viewer.Target as ISurfaceMapViewer;
            }
        }
    }
}
