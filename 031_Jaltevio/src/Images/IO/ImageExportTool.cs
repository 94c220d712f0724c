using Jaltevio.Commands;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.Images.IO
{
    /// <summary>
    /// Exports the whole image of the current window, alone (to the clipboard, or to the file
    /// named by the command's argument through the bitmap writers) or with object-set shapes drawn
    /// over it (to the clipboard).
    /// </summary>
    public class ImageExportTool : ICommandContainer, IPropertyChangeEvents
    {
        /// <summary>
        /// The two export commands; each takes its name and toolbar input event from its key.
        /// </summary>
        public class CommandCollection : Jaltevio.Commands.CommandCollection
        {
            /// <summary>
            /// The LIString key names the command and the InputEvent key names its toolbar entry.
            /// Both keys end in the same command name.
            /// </summary>
            Command m_exportWholeImage = new Command(
                new LIString("Command.Images.IO.ImageExportTool.ExportWholeImage", true),
                new InputEvent("Toolbar.Images.IO.ImageExportTool.ExportWholeImage"));
            Command m_exportWholeImageAndOS = new Command(
                new LIString("Command.Images.IO.ImageExportTool.ExportWholeImageAndOS", true),
                new InputEvent("Toolbar.Images.IO.ImageExportTool.ExportWholeImageAndOS"));

            public Command ExportWholeImage
            {
                get { return m_exportWholeImage; }
            }

            public Command ExportWholeImageAndOS
            {
                get { return m_exportWholeImageAndOS; }
            }

            public CommandCollection()
            {
                // Adding to the base collection is what exposes both commands through
                // ICommandContainer.Commands.
                Add(m_exportWholeImage);
                Add(m_exportWholeImageAndOS);
            }
        }

        CommandCollection m_commands = new CommandCollection();
        IWindow m_currentWindow = null;
        WeakMulticastDelegate m_propertyChanging = null;
        WeakMulticastDelegate m_propertyChanged = null;

        public ImageExportTool()
        {
            // The handlers are attached before UpdateCommands runs. With no window yet, GetImage
            // returns null and both commands start disabled.
            m_commands.ExportWholeImage.Executing += OnExportWholeImageExecuting;
            m_commands.ExportWholeImageAndOS.Executing += OnExportWholeImageAndOSExecuting;
            UpdateCommands();
        }

        public CommandCollection Commands
        {
            get { return m_commands; }
        }

        ICommandCollection ICommandContainer.Commands
        {
            get { return m_commands; }
        }

        /// <summary>
        /// The window whose image is exported; the commands follow it.
        /// </summary>
        public IWindow CurrentWindow
        {
            get { return m_currentWindow; }
            set
            {
                // SetCurrentWindow is passed by name as a string, so renaming that method means
                // changing this string too.
                PropertyChangeEventsHelper.Assign<IWindow>(
                    this, "CurrentWindow", "SetCurrentWindow",
                    value, m_propertyChanging, m_propertyChanged);
            }
        }

        private void SetCurrentWindow(IWindow value)
        {
            m_currentWindow = value;
            // The commands are re-enabled only when the window changes. If the window's data
            // changes later, UpdateCommands must be called again.
            UpdateCommands();
        }

        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The delegate list is created on the first subscription, and removing a handler
                // before any add does nothing.
                if (m_propertyChanging == null)
                    m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                if (m_propertyChanging == null)
                    return;
                m_propertyChanging.Remove(value);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                    m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged == null)
                    return;
                m_propertyChanged.Remove(value);
            }
        }

        /// <summary>
        /// Both exports need an image in the current window.
        /// </summary>
        public void UpdateCommands()
        {
            bool hasImage = GetImage(m_currentWindow) != null;
            m_commands.ExportWholeImage.Enabled = hasImage;
            m_commands.ExportWholeImageAndOS.Enabled = hasImage;
        }

        /// <summary>
        /// The first image of the window's data, or null.
        /// </summary>
        private static IImage GetImage(IWindow window)
        {
            if (window == null) return null;

            // Only the first IImage in the data counts, so later images in the same window are
            // never exported.
            foreach (object _object in window.Data)
            {
                if (_object is IImage) return _object as IImage;
            }

            return null;
        }

        /// <summary>
        /// A string argument names the file written; otherwise the image goes to the clipboard.
        /// </summary>
        private void OnExportWholeImageExecuting(object sender, IExecutionEventArgs e)
        {
            // The image is looked up again at execution because the window's data can change after
            // the commands were enabled. With no image, the command does nothing.
            IImage image = GetImage(m_currentWindow);
            if (image == null) return;

            // Any argument that is not a string, including null, sends the image to the clipboard.
            Export(new Image(image), e.Args as string);
        }

        /// <summary>
        /// The argument is what is drawn over the image: an attribute (its shapes, in its line
        /// color), a shape, or a collection of them; the result goes to the clipboard.
        /// </summary>
        private void OnExportWholeImageAndOSExecuting(object sender, IExecutionEventArgs e)
        {
            IImage image = GetImage(m_currentWindow);
            if (image == null) return;

            global::System.Drawing.Bitmap bitmap;
            new Image(image).ToBitmap(out bitmap);
            // A copy, so that the image's own bitmap is not drawn on.
            bitmap = new global::System.Drawing.Bitmap(bitmap);
            using (global::System.Drawing.Graphics graphics = global::System.Drawing.Graphics.FromImage(bitmap))
            {
                // White is used only until an attribute with a line color overrides it for its own
                // shapes.
                Draw(graphics, e.Args, global::System.Drawing.Color.White);
            }
            // A file name argument is ignored here: Draw skips strings and draws nothing for them,
            // and the result always goes to the clipboard.
            global::System.Windows.Forms.Clipboard.SetImage(bitmap);
        }

        private static void Draw(global::System.Drawing.Graphics graphics, object item, global::System.Drawing.Color color)
        {
            // The checks run in this order: an attribute or shape that is also enumerable is drawn
            // as such, and a string is never walked character by character.
            IAttribute attribute = item as IAttribute;
            if (attribute != null)
            {
                Jaltevio.Drawing.IDrawable drawable = attribute as Jaltevio.Drawing.IDrawable;
                // The attribute's own line color applies to its shapes and nested items. Without
                // one, the color passed in is kept.
                if (drawable != null && drawable.StandardProperties != null && drawable.StandardProperties.LineColor.HasValue)
                    color = drawable.StandardProperties.LineColor.Value;
                // Each key's value is drawn recursively, so a value may itself be a shape, an
                // attribute or a collection.
                foreach (Jaltevio.ObjectSets.Key key in attribute.ObjectSet.Keys)
                    Draw(graphics, attribute[key], color);
                return;
            }
            if (item is Jaltevio.Geometry.TwoD.IShape)
            {
                DrawShape(graphics, item as Jaltevio.Geometry.TwoD.IShape, color);
                return;
            }
            if (item is global::System.Collections.IEnumerable && !(item is string))
            {
                foreach (object part in item as global::System.Collections.IEnumerable)
                    Draw(graphics, part, color);
            }
        }

        /// <summary>
        /// The outline of a rectangle, ellipse, circle, line or polygon, or a text at its place.
        /// </summary>
        private static void DrawShape(global::System.Drawing.Graphics graphics, Jaltevio.Geometry.TwoD.IShape shape, global::System.Drawing.Color color)
        {
            // One bounding box serves rectangles, ellipses, circles and text, while lines and
            // poly-point shapes use their own points.
            Jaltevio.Drawing.RectangleD box = shape.BoundingBox;
            using (global::System.Drawing.Pen pen = new global::System.Drawing.Pen(color))
            {
                if (shape is Jaltevio.Geometry.TwoD.IRectangleF)
                {
                    // Coordinates are narrowed from double to float for System.Drawing. For
                    // example, Left 10.5, Top 4, Width 20, Height 8 draws a 20 by 8 outline at
                    // (10.5, 4).
                    graphics.DrawRectangle(pen, (float)box.Left, (float)box.Top, (float)box.Width, (float)box.Height);
                }
                else if (shape is Jaltevio.Geometry.TwoD.IEllipseF || shape is Jaltevio.Geometry.TwoD.ICircleF)
                {
                    graphics.DrawEllipse(pen, (float)box.Left, (float)box.Top, (float)box.Width, (float)box.Height);
                }
                else if (shape is Jaltevio.Geometry.TwoD.ILineF)
                {
                    Jaltevio.Geometry.TwoD.ILineF line = shape as Jaltevio.Geometry.TwoD.ILineF;
                    graphics.DrawLine(pen, line.X1, line.Y1, line.X2, line.Y2);
                }
                else if (shape is Jaltevio.Geometry.TwoD.IPolyPointsF)
                {
                    // The points are copied into an array because DrawPolygon and DrawLines take a
                    // PointF array.
                    global::System.Drawing.PointF[] points = new global::System.Drawing.PointF[(shape as Jaltevio.Geometry.TwoD.IPolyPointsF).Points.Count];
                    (shape as Jaltevio.Geometry.TwoD.IPolyPointsF).Points.CopyTo(points, 0);
                    // Fewer than two points draw nothing. A polygon closes its outline, and other
                    // poly-point shapes stay open.
                    if (points.Length > 1 && shape is Jaltevio.Geometry.TwoD.IPolygonF)
                        graphics.DrawPolygon(pen, points);
                    else if (points.Length > 1)
                        graphics.DrawLines(pen, points);
                }
                else if (shape is Jaltevio.Geometry.TwoD.TextShapeBase && (shape as Jaltevio.Geometry.TwoD.TextShapeBase).String != null)
                {
                    // Text is drawn in a fixed 12-point sans-serif font at the box's top-left
                    // corner, whatever the shape's size.
                    using (global::System.Drawing.Font font = new global::System.Drawing.Font(global::System.Drawing.FontFamily.GenericSansSerif, 12f))
                    using (global::System.Drawing.Brush brush = new global::System.Drawing.SolidBrush(color))
                        graphics.DrawString((shape as Jaltevio.Geometry.TwoD.TextShapeBase).String, font, brush, (float)box.Left, (float)box.Top);
                }
            }
        }

        private static void Export(Image image, string fileName)
        {
            // A file name writes the file and skips the clipboard altogether.
            if (fileName != null)
            {
                image.Write(fileName);
                return;
            }
            global::System.Drawing.Bitmap bitmap;
            image.ToBitmap(out bitmap);
            global::System.Windows.Forms.Clipboard.SetImage(bitmap);
        }
    }
}
