/*
 * Supplies gallery cells, each a panel with a thumbnail picture box above a centred text box
 * holding the item's title. A cell subscribes to its item's PropertyChanged: a title change is
 * applied directly on the UI thread or queued for the next paint, and a thumbnail change fetches
 * the image again and clears the cached bitmap. The bitmap converted from the thumbnail is held
 * weakly and rebuilt once collected. Button presses on child controls arrive as parent
 * notifications and are raised again as MouseDown on the cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Image = System.Drawing.Image;
using PictureBox = System.Windows.Forms.PictureBox;
using Color = System.Drawing.Color;
using PropertyChangedEventHandler = Jaltevio.System.PropertyChangedEventHandler;
using WeakReference = System.WeakReference;
using Message = System.Windows.Forms.Message;

namespace Jaltevio.Windows
{
    public class SimpleThumbnailGalleryCellsGenerator : ThumbnailGalleryView.ICellsGenerator
    {
        /// <summary>
        /// Each call returns a new Cell sized for the given thumbnail size.
        /// </summary>
        public ThumbnailGalleryView.ICell GetCell(Size thumbnailSize)
        {
            return new Cell(thumbnailSize);
        }

        public class Cell : Panel, ThumbnailGalleryView.ICell
        {
            PictureBox m_pictureBox = new PictureBox();
            TextBox m_textbox = new TextBox();
            Size m_thumbnailSize;
            Jaltevio.Images.IImage m_thumbnail;
            /// <summary>
            /// The weak reference lets the garbage collector reclaim the converted bitmap;
            /// OnPictureBoxPaint rebuilds it when the target is gone.
            /// </summary>
            WeakReference m_bitmap = new WeakReference(null);

            /// <summary>
            /// Lays out 3 px of padding around the thumbnail with the text box below it; a 100x80
            /// thumbnail and a 20 px text box give a 106x106 cell.
            /// </summary>
            public Cell(Size thumbnailSize)
            {
                int pad = 3;

                m_thumbnailSize = thumbnailSize;
                Size = new Size(thumbnailSize.Width + 2 * pad, thumbnailSize.Height + 2 * pad + m_textbox.Height);
                m_pictureBox.Size = thumbnailSize;
                m_pictureBox.Location = new Point(pad, pad);
                m_pictureBox.Paint += new PaintEventHandler(OnPictureBoxPaint);

                m_textbox.Location = new Point(pad, m_pictureBox.Bottom);
                m_textbox.Width = m_pictureBox.Width;
                m_textbox.TextAlign = HorizontalAlignment.Center;
                m_textbox.TabStop = false;

                Controls.AddRange(new Control[] { m_pictureBox, m_textbox });
            }
            ThumbnailGalleryView.IItem m_item;
            public ThumbnailGalleryView.IItem Item
            {
                get { return m_item; }
                set
                {
                    // Assigning the same item does nothing, so the handler is never added twice.
                    // Unsubscribing from the previous item stops its changes from reaching this
                    // cell, and clearing m_newTitle drops a title queued for that item.
                    if (value == m_item) return;
                    if(m_item!=null)
                        m_item.PropertyChanged -= OnThumbnailChanged;
                    m_item = value;
                    m_newTitle = null;
                    if(m_item!=null)
                        m_item.PropertyChanged += OnThumbnailChanged;
                }
            }
            public string Title
            {
                set
                {
                    m_textbox.Text = value;
                }
            }
            public Jaltevio.Images.IImage Thumbnail
            {
                get
                {
                    return m_thumbnail;
                }
                set
                {
                    // Only Jaltevio.Images.Image instances are accepted; other IImage types throw
                    // on the cast. Clearing the cache forces the bitmap to be rebuilt.
                    m_thumbnail = (Jaltevio.Images.Image)value;
                    m_bitmap.Target = null;
                }
            }
            bool m_selected;
            public bool Selected
            {
                get { return m_selected; }
                set
                {
                    m_selected = value;
                    // Cell and text box colours follow the system highlight scheme while selected.
                    BackColor = m_selected ? SystemColors.Highlight : SystemColors.Control;
                    m_textbox.BackColor = m_selected ? SystemColors.Highlight : SystemColors.Control;
                    m_textbox.ForeColor = m_selected ? SystemColors.HighlightText : SystemColors.ControlText;
                }
            }

            public override string ToString()
            {
                return m_textbox.Text;
            }

            string m_newTitle;
            /// <summary>
            /// Applies a title queued from another thread; painting runs on the UI thread, where
            /// the text box may be changed.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                if (m_newTitle != null)
                {
                    Title = m_newTitle;
                    m_newTitle = null;
                }
                base.OnPaint(e);
            }
            /// <summary>
            /// Converts the thumbnail only when the cache is empty, then draws it unscaled at the
            /// top-left corner.
            /// </summary>
            private void OnPictureBoxPaint(object sender, PaintEventArgs e)
            {
                if (m_thumbnail == null) return;
                Bitmap bitmap = (m_bitmap.Target as Bitmap);
                if (bitmap == null)
                {
                    ((Jaltevio.Images.Image)m_thumbnail).ToBitmap(out bitmap);
                    m_bitmap.Target = bitmap;
                }
                e.Graphics.DrawImage(bitmap, new Point(0, 0));
            }

            void OnThumbnailChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
            {
                // Off the UI thread the title is stored and a repaint of the cell and its children
                // is posted, which makes OnPaint apply it.
                if (e.PropertyName == "Title")
                {
                    if (InvokeRequired)
                    {
                        m_newTitle = Item.Title;
                        BeginInvoke(new Action(() => { Invalidate(true); }));
                    }
                    else
                        Title = Item.Title;
                }
                else if (e.PropertyName == "Thumbnail")
                {
                    // A new thumbnail at the cell's size is fetched only when one was already set,
                    // and the cache is cleared so the next paint converts it.
                    if (m_thumbnail != null)
                    {
                        m_thumbnail = m_item.Thumbnail(m_thumbnailSize, true);
                        m_bitmap.Target = null;
                        if (InvokeRequired)
                            BeginInvoke(new Action(() => { Invalidate(true); }));
                        else
                            Invalidate(true);
                    }
                }
            }

            /// <summary>
            /// Button presses on the picture box or text box notify the parent rather than reaching
            /// the cell, so the cell raises MouseDown itself with one click and zero wheel delta;
            /// base handling still runs afterwards.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                // 528 - WM_PARENTNOTIFY
                if (m.Msg == 528)
                {
                    // 513 - WM_LBUTTONDOWN
                    if (m.WParam.ToInt32() == 513)
                    {
                        // The low word of LParam is x and the high word is y: 0x00200010 gives x
                        // 16 and y 32.
                        OnMouseDown(new global::System.Windows.Forms.MouseEventArgs(MouseButtons.Left, 1,
                            (int)m.LParam & 0xFFFF, (int)(((int)m.LParam & 0xFFFF0000L) >> 16), 0));
                    }
                    // 516 - WM_RBUTTONDOWN (Right Click)
                    else if (m.WParam.ToInt32() == 516)
                    {
                        OnMouseDown(new global::System.Windows.Forms.MouseEventArgs(MouseButtons.Right, 1,
                            (int)m.LParam & 0xFFFF, (int)(((int)m.LParam & 0xFFFF0000L) >> 16), 0));
                    }
                    // 519 - WM_MBUTTONDOWN (Middle Click)
                    else if (m.WParam.ToInt32() == 519)
                    {
                        OnMouseDown(new global::System.Windows.Forms.MouseEventArgs(MouseButtons.Middle, 1,
                            (int)m.LParam & 0xFFFF, (int)(((int)m.LParam & 0xFFFF0000L) >> 16), 0));
                    }
                }
                base.WndProc(ref m);
            }
        }
    }
}
