/*
 * Builds a gallery cell that shows an item's thumbnail on the left, with a title and a short list
 * of image attributes beside it. The nested CellProvider creates these cells for the gallery.
 * After construction, InitializeComponent2 moves the shared thumbnail, cube and menu-button
 * controls from the base class into the image panel. It also records which thumbnail size and
 * properties the cell needs in m_requiredMetadata. BackgroundLoadMetadata asks the gallery's
 * metadata loader to fill in what is missing. ReadLoadedMetaData then turns the loaded properties
 * into the title text and the attribute lines.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.System;


namespace Jaltevio.Gallery
{
    public class CellWithAttributes : Cell
    {
        /// <summary>
        /// Factory that the gallery calls for each item; every call builds a new cell and copies
        /// the stretch flag into it.
        /// </summary>
        public class CellProvider : ICellProvider
        {
            public CellProvider(bool allowStretchThumbnail)
            {
                m_allowStretchThumbnail = allowStretchThumbnail;
            }

            #region ICellBuilder Members

            bool m_allowStretchThumbnail = false;


            public Cell BuildCell(GalleryView gallery, object item)
            {
                Cell cell = new CellWithAttributes(gallery, item);
                cell.AllowStretchThumbnail = m_allowStretchThumbnail;
                return cell;
            }

            #endregion
        }

        private Panel imagePanel;
        private Label titleLabel;
        private ListBox propertyListBox;
        private Panel panel1;
        private IContainer components = null;


        public CellWithAttributes()
        {
            InitializeComponent();
        }


        public CellWithAttributes(GalleryView galleryView, Object item) :
            base(galleryView, item)
        {
            InitializeComponent();
        }



        /// <summary>
        /// Only a setter is overridden. The base setter runs first, so the label colours that
        /// follow copy the cell's BackColor as it stands after selection has been applied.
        /// </summary>
        public override bool Selected
        {
            set
            {
                base.Selected = value;
                titleLabel.BackColor = this.BackColor;
                propertyListBox.BackColor = this.BackColor;
                if (value)
                {
                    titleLabel.ForeColor = SystemColors.HighlightText;
                    propertyListBox.ForeColor = SystemColors.HighlightText;
                }
                else
                {
                    titleLabel.ForeColor = SystemColors.ControlText;
                    // Unselected attribute lines use the grey text colour, so they look secondary
                    // to the title.
                    propertyListBox.ForeColor = SystemColors.GrayText;
                }
            }
        }


        /// <summary>
        /// Must run after InitializeComponent, because it adds base-class controls into imagePanel
        /// and reads m_imageView's size.
        /// </summary>
        public override void InitializeComponent2()
        {
            imagePanel.Controls.Add(m_contextMenuButton);
            imagePanel.Controls.Add(m_cube);
            imagePanel.Controls.Add(m_imageView);

            propertyListBox.BackColor = this.BackColor;

            // Goes through the Selected setter so the label colours start out in the unselected
            // state.
            Selected = false;

            m_requiredMetadata.m_thumbnails.Add(MetadataLoader.m_thumbnailKey, new ImageMetadata.MultiSizeThumbnails());
            // Requests one thumbnail at exactly the image view's size, so the loaded picture
            // matches the area it is shown in.
            m_requiredMetadata.m_thumbnails[MetadataLoader.m_thumbnailKey].Add(m_imageView.Size, null);
            m_requiredMetadata.m_properties.Add(MetadataLoader.m_titlePropertyName, new ExtendedProperty(MetadataLoader.m_titlePropertyName));
            m_requiredMetadata.m_properties.Add(MetadataLoader.m_categoryPropertyName, new ExtendedProperty(MetadataLoader.m_categoryPropertyName));
            m_requiredMetadata.m_properties.Add(MetadataLoader.m_sizePropertyName, new ExtendedProperty(MetadataLoader.m_sizePropertyName));
            m_requiredMetadata.m_properties.Add(ObjectSetPropertiesProvider.m_objectCountPropertyName, new ExtendedProperty(ObjectSetPropertiesProvider.m_objectCountPropertyName));
        }


        /// <summary>
        /// Rebuilds the attribute list from scratch on each call. If metadata is null, the list
        /// stays empty and the title keeps its previous text. A property whose key is absent adds
        /// nothing.
        /// </summary>
        public override void ReadLoadedMetaData(ImageMetadata metadata)
        {
            base.ReadLoadedMetaData(metadata);

            // Layout is suspended while the list items change and is resumed without forcing an
            // immediate layout pass.
            this.SuspendLayout();
            propertyListBox.Items.Clear();
            if (metadata != null)
            {
                // If the title key exists but its value is null, the localized name of the item's
                // runtime type is shown instead.
                if (metadata.m_properties.ContainsKey(MetadataLoader.m_titlePropertyName))
                {
                    IExtendedProperty property = metadata.m_properties[MetadataLoader.m_titlePropertyName];
                    if (property != null && property.Value != null)
                        titleLabel.Text = property.Value.ToString();
                    else
                        titleLabel.Text = Library.LocalizedString(Item.GetType().ToString());
                }

                if (metadata.m_properties.ContainsKey(MetadataLoader.m_categoryPropertyName))
                {
                    IExtendedProperty property = metadata.m_properties[MetadataLoader.m_categoryPropertyName];
                    if (property != null && property.Value != null)
                        propertyListBox.Items.Add(string.Format(Library.LocalizedString("CellWithAttributes.{0} image"), property.Value.ToString()) + "\r\n");
                }

                if (metadata.m_properties.ContainsKey(MetadataLoader.m_sizePropertyName))
                {
                    IExtendedProperty property = metadata.m_properties[MetadataLoader.m_sizePropertyName];
                    // Only an ICoordinates value is formatted. Any other value type is ignored.
                    if (property != null && property.Value is ICoordinates)
                    {
                        ICoordinates size = property.Value as ICoordinates;
                        // Z chooses between the 2D and 3D format. For example, X=640, Y=480 and no
                        // Z gives the 2D line; B=3 then adds a "3 channels" line. With no B, a "1
                        // channel" line is added.
                        string text = size.Z.HasValue ?
                            string.Format(Library.LocalizedString("CellWithAttributes.{0}x{1}x{2} pixels"), size.X.Value, size.Y.Value, size.Z.Value) :
                            string.Format(Library.LocalizedString("CellWithAttributes.{0}x{1} pixels"), size.X.Value, size.Y.Value);
                        propertyListBox.Items.Add(text + "\r\n");
                        if (size.B.HasValue)
                            propertyListBox.Items.Add(string.Format(Library.LocalizedString("CellWithAttributes.{0} channels"), size.B.Value) + "\r\n");
                        else
                            propertyListBox.Items.Add(Library.LocalizedString("CellWithAttributes.1 channel") + "\r\n");
                    }
                }

                if (metadata.m_properties.ContainsKey(ObjectSetPropertiesProvider.m_objectCountPropertyName))
                {
                    IExtendedProperty property = metadata.m_properties[ObjectSetPropertiesProvider.m_objectCountPropertyName];
                    if (property != null && property.Value != null)
                        propertyListBox.Items.Add(string.Format(Library.LocalizedString("CellWithAttributes.{0} object(s)"), property.Value.ToString()) + "\r\n");
                }
            }
            this.ResumeLayout(false);
        }


        /// <summary>
        /// The base work runs first, then the gallery's loader is asked to load the item's
        /// properties. A non-IImage item is passed as null.
        /// </summary>
        public override void BackgroundLoadMetadata(ImageMetadata missingMetadata)
        {
            base.BackgroundLoadMetadata(missingMetadata);

            m_galleryView.MetadataLoader.LoadImageProperties(Item as IImage, missingMetadata);
        }


        /// <summary>
        /// The title label forwards its mouse events to the cell's own handlers, so clicking the
        /// title acts like clicking the cell.
        /// </summary>
        void titleLabel_Click(object sender, global::System.EventArgs e) { OnMouseClick(e as MouseEventArgs); }
        void titleLabel_DoubleClick(object sender, global::System.EventArgs e) { OnMouseDoubleClick(e as MouseEventArgs); }
        void titleLabel_MouseUp(object sender, MouseEventArgs e) { OnMouseUp(e); }
        void titleLabel_MouseDown(object sender, MouseEventArgs e) { OnMouseDown(e); }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls: the image panel is docked left, the title is docked at the top,
        /// and panel1 fills the rest and holds the borderless property list. The panels and the
        /// list are disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.imagePanel = new global::System.Windows.Forms.Panel();
            this.titleLabel = new global::System.Windows.Forms.Label();
            this.propertyListBox = new global::System.Windows.Forms.ListBox();
            this.panel1 = new global::System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imagePanel
            // 
            this.imagePanel.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.imagePanel.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.imagePanel.Enabled = false;
            this.imagePanel.Location = new global::System.Drawing.Point(2, 2);
            this.imagePanel.Name = "imagePanel";
            this.imagePanel.Size = new global::System.Drawing.Size(95, 91);
            this.imagePanel.TabIndex = 0;
            // 
            // titleLabel
            // 
            this.titleLabel.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.titleLabel.Location = new global::System.Drawing.Point(97, 2);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new global::System.Drawing.Size(120, 13);
            this.titleLabel.TabIndex = 1;
            this.titleLabel.Text = "Image";
            this.titleLabel.TextAlign = global::System.Drawing.ContentAlignment.TopCenter;
            this.titleLabel.DoubleClick += new global::System.EventHandler(this.titleLabel_DoubleClick);
            this.titleLabel.Click += new global::System.EventHandler(this.titleLabel_Click);
            this.titleLabel.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.titleLabel_MouseDown);
            this.titleLabel.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.titleLabel_MouseUp);
            // 
            // propertyListBox
            // 
            this.propertyListBox.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.propertyListBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.propertyListBox.Enabled = false;
            this.propertyListBox.FormattingEnabled = true;
            this.propertyListBox.Location = new global::System.Drawing.Point(3, 3);
            this.propertyListBox.Name = "propertyListBox";
            this.propertyListBox.Size = new global::System.Drawing.Size(117, 65);
            this.propertyListBox.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.propertyListBox);
            this.panel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panel1.Enabled = false;
            this.panel1.Location = new global::System.Drawing.Point(97, 15);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new global::System.Windows.Forms.Padding(3, 3, 0, 0);
            this.panel1.Size = new global::System.Drawing.Size(120, 78);
            this.panel1.TabIndex = 3;
            // 
            // CellWithAttributes
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.imagePanel);
            this.Name = "CellWithAttributes";
            this.Size = new global::System.Drawing.Size(219, 95);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
