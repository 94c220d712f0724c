/*
 * Builds a gallery cell that shows a bordered thumbnail with a single-line title docked above or
 * below it. The nested CellProvider checks the dock side once and passes it, along with the
 * stretch and context-menu-button flags, to each cell it builds. InitializeComponent2 places the
 * base-class controls and requests a thumbnail sized to the inner area of panel1, plus the title
 * property. ReadLoadedMetaData sets the title from the loaded property, and BackgroundLoadMetadata
 * asks the gallery's loader for whatever is missing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Images;
using System.ComponentModel;
using Jaltevio.System;



namespace Jaltevio.Gallery
{
    public class CellWithTitle : Cell
    {
        #region ICellBuilder Members

        public class CellProvider : ICellProvider
        {
            DockStyle m_titleDockStyle;


            /// <summary>
            /// Shorthand for the full constructor, with the context menu button turned off.
            /// </summary>
            public CellProvider(DockStyle titleDockStyle, bool allowStretchThumbnail) :
                this(titleDockStyle, allowStretchThumbnail, false)
            {
            }


            public CellProvider(DockStyle titleDockStyle, bool allowStretchThumbnail, bool showContextualMenuButton)
            {
                // Only Top and Bottom are accepted, because the title must sit above or below the
                // thumbnail. Any other DockStyle throws ArgumentException before any field is set.
                if ((titleDockStyle != DockStyle.Top) && (titleDockStyle != DockStyle.Bottom))
                    throw new ArgumentException(string.Format("Illegal argument value. Authorized values are: {0}, {1}", DockStyle.Top, DockStyle.Bottom), "titleDockStyle");
                m_titleDockStyle = titleDockStyle;
                m_allowStretchThumbnail = allowStretchThumbnail;
                m_showContextualMenuButton = showContextualMenuButton;
            }

            bool m_allowStretchThumbnail = false;
            bool m_showContextualMenuButton = false;


            public Cell BuildCell(GalleryView gallery, object item)
            {
                Cell cell = new CellWithTitle(gallery, item, m_titleDockStyle, m_showContextualMenuButton);
                cell.AllowStretchThumbnail = m_allowStretchThumbnail;
                return cell;
            }

            #endregion
        }



        DockStyle m_titleDockStyle;
        Label titleLabel;
        Panel panel1;
        bool m_showContextualMenuButton = false;
        private IContainer components = null;



        /// <summary>
        /// Leaves m_titleDockStyle at its default, DockStyle.None, and the menu button off.
        /// </summary>
        protected CellWithTitle()
        {
            InitializeComponent();
        }


        public CellWithTitle(GalleryView galleryView, Object item, DockStyle titleDockStyle) :
            this(galleryView, item, titleDockStyle, false)
        {
        }


        /// <summary>
        /// Both fields are stored before InitializeComponent runs, so they are ready when
        /// InitializeComponent2 reads them.
        /// </summary>
        public CellWithTitle(GalleryView galleryView, Object item, DockStyle titleDockStyle, bool showContextualMenuButton) :
            base(galleryView, item)
        {
            m_titleDockStyle = titleDockStyle;
            m_showContextualMenuButton = showContextualMenuButton;
            InitializeComponent();
            // In case of reuse of the cell to display an item with a longer title, the label is resized
            Size lineSize = TextRenderer.MeasureText("Text", Font);
            // The measured height of the sample text, in the cell's font, fixes the label at
            // exactly one line of text.
            titleLabel.Height = lineSize.Height;
        }


        #region InitializeComponent2

        /// <summary>
        /// Applies the dock side chosen at construction, replacing the designer's Bottom setting.
        /// </summary>
        public override void InitializeComponent2()
        {
            titleLabel.Dock = m_titleDockStyle;
            Selected = false;

            panel1.Controls.Add(m_cube);
            panel1.Controls.Add(m_imageView);

            if (m_showContextualMenuButton)
            {
                this.Controls.Add(m_contextMenuButton);
                // Child index 0 puts the button at the front of the z-order, so it is drawn above
                // panel1 and the title.
                this.Controls.SetChildIndex(m_contextMenuButton, 0);
            }

            m_requiredMetadata.m_thumbnails.Add(MetadataLoader.m_thumbnailKey, new ImageMetadata.MultiSizeThumbnails());
            // In order to obtain a better quality image with a thumbnail generated size (and to avoid unsharpness of thumbnail shown) ask for a thumbnail with a size equal to the thumbnail area size
            // Keep in mind that the size displayed could be not exactly the one we ask so there is a probable stretch done with upscaling. That's why we keep control border inside thumbnail.
            m_requiredMetadata.m_thumbnails[MetadataLoader.m_thumbnailKey].Add(new Size(panel1.Size.Width - panel1.Padding.Horizontal, panel1.Size.Height - panel1.Padding.Vertical), null);
            m_requiredMetadata.m_properties.Add(MetadataLoader.m_titlePropertyName, new ExtendedProperty(MetadataLoader.m_titlePropertyName));
        }

        #endregion



        #region ReadLoadedMetaData

        /// <summary>
        /// Changes the title only when the title key is present. Otherwise the previous text,
        /// initially "Image", stays.
        /// </summary>
        public override void ReadLoadedMetaData(ImageMetadata metadata)
        {
            base.ReadLoadedMetaData(metadata);

            if (metadata != null)
                if (metadata.m_properties.ContainsKey(MetadataLoader.m_titlePropertyName))
                {
                    IExtendedProperty property = metadata.m_properties[MetadataLoader.m_titlePropertyName];
                    if (property != null && property.Value != null)
                        titleLabel.Text = property.Value.ToString();
                    else
                    {
                        // Fallback order: the property value, then the item's Name(), then its
                        // runtime type name. Either fallback goes through Library.LocalizedString.
                        LIString name = Item.Name();
                        titleLabel.Text = Library.LocalizedString((name != null) ? name.LocalizedString : Item.GetType().ToString());
                    }
                }
        }

        #endregion

       

        #region Selected

        public override bool Selected
        {
            set
            {
                base.Selected = value;
                titleLabel.BackColor = this.BackColor;
                // Only the foreground colour changes with selection. The background is copied from
                // the cell after the base setter has run.
                titleLabel.ForeColor = value ? SystemColors.HighlightText : SystemColors.ControlText;
            }
        }

        #endregion



        #region BackgroundLoadMetadata

        /// <summary>
        /// The base work runs first, then the gallery's loader loads the item's properties. A
        /// non-IImage item is passed as null.
        /// </summary>
        public override void BackgroundLoadMetadata(ImageMetadata missingMetadata)
        {
            base.BackgroundLoadMetadata(missingMetadata);

            m_galleryView.MetadataLoader.LoadImageProperties(Item as IImage, missingMetadata);
        }

        #endregion



        /// <summary>
        /// Mouse events on the title are forwarded to the cell, so the title behaves as part of the
        /// cell.
        /// </summary>
        void titleLabel_Click(object sender, global::System.EventArgs e) { OnMouseClick(e as MouseEventArgs); }
        void titleLabel_DoubleClick(object sender, global::System.EventArgs e) { OnMouseDoubleClick(e as MouseEventArgs); }
        void titleLabel_MouseUp(object sender, MouseEventArgs e) { OnMouseUp(e); }
        void titleLabel_MouseDown(object sender, MouseEventArgs e) { OnMouseDown(e); }

        #region Dispose, InitializeComponent

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoEllipsis shortens titles that are too long for the fixed-height label. The disabled
        /// panel1 fills the space the title leaves and holds the thumbnail controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.titleLabel = new global::System.Windows.Forms.Label();
            this.panel1 = new global::System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = global::System.Drawing.SystemColors.Control;
            this.titleLabel.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.titleLabel.Location = new global::System.Drawing.Point(2, 93);
            this.titleLabel.Margin = new global::System.Windows.Forms.Padding(3);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new global::System.Drawing.Size(91, 13);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "Image";
            this.titleLabel.AutoEllipsis = true;
            this.titleLabel.AutoSize = false;
            titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.titleLabel.DoubleClick += new global::System.EventHandler(this.titleLabel_DoubleClick);
            this.titleLabel.Click += new global::System.EventHandler(this.titleLabel_Click);
            this.titleLabel.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.titleLabel_MouseDown);
            this.titleLabel.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.titleLabel_MouseUp);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panel1.Enabled = false;
            this.panel1.Location = new global::System.Drawing.Point(2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new global::System.Drawing.Size(91, 91);
            this.panel1.TabIndex = 1;
            // 
            // CellWithTitle
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.titleLabel);
            this.Name = "CellWithTitle";
            this.Padding = new global::System.Windows.Forms.Padding(2);
            this.Size = new global::System.Drawing.Size(95, 108);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
