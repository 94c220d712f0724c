using System.Windows.Forms;
using System.Drawing;

namespace Jaltevio.Windows
{
    public partial class VerticalLabel : UserControl
    {
        Label m_label = new Label();
        PictureBox m_pictureBox = new PictureBox();
        bool m_disposed = false;

        public VerticalLabel()
        {
            m_label.AutoSize = true;
            m_label.Visible = false;
            Controls.Add(m_pictureBox);
            Controls.Add(m_label);
        }

        protected override void Dispose(bool disposing)
        {
            m_disposed = true;

            if (disposing)
            {
                m_label.Dispose();
                m_pictureBox.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            m_pictureBox.Size = new Size(m_label.Height, m_label.Width);
            Size = new Size(m_label.Height, m_label.Width);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_disposed)
                return;

            base.OnPaint(e);
            if (Height * Width == 0)
                return;
            Bitmap bitmap = new Bitmap(m_label.Width, m_label.Height);
            m_label.DrawToBitmap(bitmap, new Rectangle(new Point(0, 0), m_label.Size));
            bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
            Image previous = m_pictureBox.Image;
            m_pictureBox.Image = bitmap;
            if (previous != null) previous.Dispose();
        }
    }
}
