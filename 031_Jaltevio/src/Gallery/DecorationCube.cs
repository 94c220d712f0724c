/*
 * Draws a grey wire-frame box around an image view, giving the thumbnail a 3D "cube" look. The
 * panel follows the image view's Move and Resize events, so it always extends m_dx pixels beyond
 * each side and m_dy pixels beyond the top and bottom. On layout it recomputes an 11-point
 * polyline, which OnPaint draws without filling any background.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Jaltevio.Images;

namespace Jaltevio.Gallery
{
    public class DecorationCube : Panel
    {
        /// <summary>
        /// Must also be a Control, because the constructor casts it to subscribe to events and read
        /// its Location.
        /// </summary>
        ImageView m_imageView = null;
        Point[] m_points = new Point[11];
        /// <summary>
        /// The offsets are static, so Dx and Dy change them for every cube at once. Existing cubes
        /// pick up new values on their next move, resize or layout.
        /// </summary>
        internal static int m_dx = 10;
        internal static int m_dy = 5;


        public DecorationCube(ImageView imageView)
        {
            m_imageView = imageView;
            (m_imageView as Control).Resize += new EventHandler(OnImageViewResize);
            (m_imageView as Control).Move += new EventHandler(OnImageViewMove);
            this.Location = new Point((m_imageView as Control).Location.X - m_dx, (m_imageView as Control).Location.Y - m_dy);
            this.Size = new Size(m_imageView.Size.Width + 2*m_dx, m_imageView.Size.Height + 2 * m_dy);
        }


        public int Dx { get { return m_dx; } set { m_dx = value; } }
        public int Dy { get { return m_dy; } set { m_dy = value; } }


        void OnImageViewMove(object sender, EventArgs e)
        {
            this.Location = new Point((m_imageView as Control).Location.X - m_dx, (m_imageView as Control).Location.Y - m_dy);
        }


        void OnImageViewResize(object sender, EventArgs e)
        {
            this.Size = new Size(m_imageView.Size.Width + 2 * m_dx, m_imageView.Size.Height + 2 * m_dy);
        }


        /// <summary>
        /// Example: a 75x75 view gives a 95x85 panel. The front face runs
        /// (0,10),(74,10),(74,84),(0,84),(0,10); then (20,0),(94,0),(74,10),(94,0),(94,74),(74,84)
        /// add the top and right faces. The -1 keeps edges inside the panel.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Point p0 = new Point(m_dx, m_dy);
            Point p1 = new Point(Width - m_dx - 1, m_dy);
            Point p2 = new Point(Width - m_dx - 1, Height - m_dy - 1);
            Point p3 = new Point(m_dx, Height - m_dy - 1);
            m_points[0] = new Point(p0.X - m_dx, p0.Y + m_dy);
            m_points[1] = new Point(p1.X - m_dx, p1.Y + m_dy);
            m_points[2] = new Point(p2.X - m_dx, p2.Y + m_dy);
            m_points[3] = new Point(p3.X - m_dx, p3.Y + m_dy);
            m_points[4] = new Point(p0.X - m_dx, p0.Y + m_dy);
            m_points[5] = new Point(p0.X + m_dx, p0.Y - m_dy);
            m_points[6] = new Point(p1.X + m_dx, p1.Y - m_dy);
            m_points[7] = new Point(p1.X - m_dx, p1.Y + m_dy);
            m_points[8] = new Point(p1.X + m_dx, p1.Y - m_dy);
            m_points[9] = new Point(p2.X + m_dx, p2.Y - m_dy);
            m_points[10] = new Point(p2.X - m_dx, p2.Y + m_dy);
        }


        protected override CreateParams CreateParams 
        { 
            get 
            { 
                CreateParams cp = base.CreateParams; 
                // Adds an extended window style bit to the one the base control creates.
                cp.ExStyle |= 0x20; 
                return cp; 
            } 
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLines(Pens.Gray, m_points);
        }


        /// <summary>
        /// Invalidates the cube's area on the parent, including the parent's children, so whatever
        /// lies under the unfilled cube is redrawn. Does nothing when the cube has no parent.
        /// </summary>
        internal void InvalidateEx()
        {
            if (Parent == null) return; 
            Rectangle rc = new Rectangle(Location, Size); 
            Parent.Invalidate(rc, true); 
            return;
        }


        /// <summary>
        /// Left empty so the control paints no background. Only the lines from OnPaint are drawn.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }
    }
}
