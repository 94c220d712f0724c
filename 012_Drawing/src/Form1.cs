/*
 * Hosts an image view on which the user draws shapes, with extra handling for text shapes. The
 * constructor configures the view, a drawing tool and a zooming tool. The Load handler then loads
 * an image, binds both tools to the view, binds the drawing tool to the shape set and subscribes
 * to command events. Text goes through one shared TextDialog: starting a text drawing or running
 * EditText fills the dialog and shows it modally. PromptText then copies the dialog's values onto
 * the text shape, giving it its own cloned text properties when font or auto-scale differ from the
 * shape set's.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio.Commands;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.Windows;
using System.IO;

namespace Drawing
{
    public class Form1 : Form
    {
        /// <summary>
        /// Designer controls are created first. The library controls already exist because field
        /// initializers run before this body, so they can be configured here and then added to the
        /// form.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            // initialize imageView
            m_imageView.BackColor = Color.Black;
            m_imageView.Dock = DockStyle.Fill;
            m_imageView.HScrollBarVisible = ScrollBarVisibleEnum.sbvWhenNeeded;
            m_imageView.ImageToScreenMap = null;
            m_imageView.Location = new Point(0, 0);
            m_imageView.Name = "m_imageView";
            m_imageView.Palette = null;
            m_imageView.RangeEstimator = null;
            m_imageView.Size = new Size(574, 540);
            m_imageView.TabIndex = 1;
            m_imageView.Text = "imageView1";
            m_imageView.UseImageBoundsOnly = false;
            m_imageView.VScrollBarVisible = ScrollBarVisibleEnum.sbvWhenNeeded;
            m_imageView.ZoomRectangleAlignment = AlignmentEnum.aCenterX | AlignmentEnum.aCenterY;

            // initialize drawingTool
            m_drawingTool.AllowMove = true;
            m_drawingTool.AllowResize = true;
            m_drawingTool.ConstrainedDrawingEnabled = false;
            m_drawingTool.CoordinatesAlignment = CoordinatesAlignmentEnum.caStandard;
            m_drawingTool.CycleThroughSelectionEnabled = true;
            m_drawingTool.DiscardEmptyShapes = true;
            m_drawingTool.DrawingMode = DrawingModeEnum.dmPolyline;
            m_drawingTool.ForceFreeHand = false;
            m_drawingTool.HandleEditTextCommand = true;
            m_drawingTool.HitDistance = 2;
            m_drawingTool.MixedSelectionEnabled = false;
            m_drawingTool.MultipleSelectionEnabled = true;
            m_drawingTool.OnTheFlySelectionEnabled = false;
            m_drawingTool.OverrideProperties = true;
            m_drawingTool.PolygonQuality = 70;
            m_drawingTool.PostDrawingMode = PostDrawingModeEnum.pdmSelect;
            m_drawingTool.SelectionMode = SelectionModeEnum.smEverything;
            m_drawingTool.ShapeSetAutoSelect = true;
            m_drawingTool.ShapeSetsAutoFill = false;
            m_drawingTool.UseShadow = true;

            // initialize zoomingTool
            m_zoomingTool.AutoPanEnabled = true;
            m_zoomingTool.AutoPanZoneSize = new System.Drawing.Size(50, 50);
            // Equals the square root of two, about 1.414, so two successive applications multiply
            // to 2.
            m_zoomingTool.Multiplier = 2.0D * Math.Sqrt(0.5D);
            m_zoomingTool.ZoomingMode = ZoomingModeEnum.zmRectangle;

            // add controls
            this.Controls.Add(m_imageView);
            this.Controls.Add(m_drawingToolbar);

        }

        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                // Any failure here jumps to the catch below and skips every later step, including
                // wiring the handlers. Examples are a missing image file, or an executable fewer
                // than three folders deep so that Parent yields null.
                DirectoryInfo directory = new DirectoryInfo(Path.GetDirectoryName(Application.ExecutablePath));

                // The image path is taken relative to the folder three levels above the
                // executable's folder.
                Jaltevio.Images.Image image = new Jaltevio.Images.Image(
                    directory.Parent.Parent.Parent.FullName + "\\\\Images\\\\Ceramic.tif");

                ((ICollection<object>) m_imageView.Data).Add(image);

                m_drawingTool.Window = m_imageView;
                m_drawingTool.CurrentShapeSet = m_shapeSet;

                ((Toolbar) m_drawingToolbar).Add(m_drawingTool.Commands);

                // BeginDrawing and EndDrawing - explicit command user interface management
                m_drawingTool.Commands.BeginDrawing[DrawingModeEnum.dmText].Executed += OnBeginDrawingText_Executed;

                // EditText - on-the-fly user interface management
                m_drawingTool.Commands.EditText.Executed += OnEditText_Executed;

                // DrawingTool - after shape is drawn
                m_drawingTool.Drawn += m_drawingTool_Drawn;

                (m_drawingTool.Commands.EditText as IPropertyChangeEvents).PropertyChanged += EditText_Command_PropertyChanged;
                // The menu item follows the command's changes from here on, starting from its present state.
                m_editToolStripMenuItem.Enabled = m_drawingTool.Commands.EditText.Enabled;

                m_zoomingTool.Window = m_imageView;

                // setup initially selected font and autoScale
                ITextProperties textProperties = m_shapeSet.GraphicPropertiesCollection.Find<ITextProperties>();
                // The shape set's text properties get a 20-point font in this form's font family.
                // The dialog is seeded from these same properties, and PromptText later compares
                // against them.
                textProperties.Font = new Font(Font.FontFamily, 20.0F);

                // This one dialog instance serves both text handlers, so those handlers depend on
                // Load having reached this point.
                m_textDialog = new TextDialog();
                m_textDialog.TextAutoScale = textProperties.AutoScale.Value;
                m_textDialog.TextFont = textProperties.Font;

                // Switched off only after OnEditText_Executed is subscribed, so the constructor's
                // true value holds just until the form has loaded.
                m_drawingTool.HandleEditTextCommand = false;
            }
            catch (System.Exception ex)
            {
                // The form still opens, with only the steps that finished before the exception in
                // effect.
                Jaltevio.Library.ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// The dialog opens empty at the mouse's screen position, and unless it is cancelled the
        /// most recently added shape in the set is treated as the new text. EndDrawing runs
        /// whatever the dialog result, so a cancelled dialog still ends the text drawing.
        /// </summary>
        private void OnBeginDrawingText_Executed(object sender, IExecutionEventArgs e)
        {
            m_textDialog.TextTyped = "";
            m_textDialog.StartPosition = FormStartPosition.Manual;
            m_textDialog.Location = MousePosition;

            if (m_textDialog.ShowDialog(this) != DialogResult.Cancel)
                PromptText(m_shapeSet[m_shapeSet.Count - 1] as IText);

            m_drawingTool.Commands.EndDrawing[DrawingModeEnum.dmText].Execute();
        }

        /// <summary>
        /// Edits only the first text shape in the selection, loading its own string, alignment,
        /// font and auto-scale into the dialog. A selection without text does nothing. This is
        /// reached through the EditText command, including from the context menu item.
        /// </summary>
        private void OnEditText_Executed(object sender, IExecutionEventArgs e)
        {
            for (int i = 0; i < m_drawingTool.Selection.Count; i++)
            {
                if (m_drawingTool.Selection[i] is IText text)
                {
                    m_textDialog.TextTyped = text.String;
                    m_textDialog.Alignment = text.Alignment;
                    m_textDialog.StartPosition = FormStartPosition.Manual;
                    m_textDialog.Location = MousePosition;

                    ITextProperties textProperties = (text as IDrawable).GraphicPropertiesCollection.Find<ITextProperties>();
                    m_textDialog.TextFont = textProperties.Font;
                    m_textDialog.TextAutoScale = textProperties.AutoScale.Value;

                    if (m_textDialog.ShowDialog(this) != DialogResult.Cancel)
                        PromptText(text);

                    break;
                }
            }
        }

        /// <summary>
        /// Reports the last shape in the set, relying on the newly drawn shape having been appended
        /// at the end.
        /// </summary>
        private void m_drawingTool_Drawn(object sender, EventArgs e)
        {
            m_toolStripStatusLabel.Text = String.Format("Drawn Shape of type {0} {1}", m_shapeSet[m_shapeSet.Count - 1].GetType().Name, m_shapeSet[m_shapeSet.Count - 1].ToString());
        }

        /// <summary>
        /// Only the Enabled property is mirrored; other property changes of the command are
        /// ignored.
        /// </summary>
        private void EditText_Command_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
                m_editToolStripMenuItem.Enabled = m_drawingTool.Commands.EditText.Enabled;
        }

        private void m_editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_drawingTool.Commands.EditText.Execute();
        }

        /// <summary>
        /// String and alignment are always copied. Font and auto-scale are compared with the shape
        /// set's text properties, not with the shape's own.
        /// </summary>
        private void PromptText(IText text)
        {
            text.String = m_textDialog.TextTyped;
            text.Alignment = m_textDialog.Alignment;

            ITextProperties textProperties = m_shapeSet.GraphicPropertiesCollection.Find<ITextProperties>();

            // Font has no equality operator, so != compares references, and an equal font held in
            // a different object counts as a change. When both values match, the shape's current
            // properties collection is left untouched.
            if (m_textDialog.TextFont != textProperties.Font ||
                m_textDialog.TextAutoScale != textProperties.AutoScale.Value)
            {
                // The clone keeps the shape set's other text settings while font and auto-scale
                // come from the dialog. The new collection holds only this one properties object
                // and replaces the shape's collection.
                ITextProperties newTextProperties = (textProperties as ICloneable).Clone() as ITextProperties;
                newTextProperties.AutoScale = m_textDialog.TextAutoScale;
                newTextProperties.Font = m_textDialog.TextFont;
                GraphicPropertiesCollection graphicPropertiesCollection = new GraphicPropertiesCollection();
                graphicPropertiesCollection.Add(newTextProperties);
                (text as IDrawable).GraphicPropertiesCollection = graphicPropertiesCollection;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_statusStrip = new System.Windows.Forms.StatusStrip();
            this.m_toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_statusStrip.SuspendLayout();
            this.m_contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_statusStrip
            // 
            this.m_statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripStatusLabel});
            this.m_statusStrip.Location = new System.Drawing.Point(0, 518);
            this.m_statusStrip.Name = "m_statusStrip";
            this.m_statusStrip.Size = new System.Drawing.Size(574, 22);
            this.m_statusStrip.TabIndex = 2;
            this.m_statusStrip.Text = "statusStrip1";
            // 
            // m_toolStripStatusLabel
            // 
            this.m_toolStripStatusLabel.AutoSize = false;
            this.m_toolStripStatusLabel.Name = "m_toolStripStatusLabel";
            this.m_toolStripStatusLabel.Size = new System.Drawing.Size(500, 17);
            this.m_toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // m_contextMenuStrip
            // 
            this.m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_editToolStripMenuItem});
            this.m_contextMenuStrip.Name = "m_contextMenuStrip";
            this.m_contextMenuStrip.Size = new System.Drawing.Size(111, 28);
            // 
            // m_editToolStripMenuItem
            // 
            this.m_editToolStripMenuItem.Enabled = false;
            this.m_editToolStripMenuItem.Name = "m_editToolStripMenuItem";
            this.m_editToolStripMenuItem.Size = new System.Drawing.Size(110, 24);
            this.m_editToolStripMenuItem.Text = "Edit...";
            this.m_editToolStripMenuItem.Click += new System.EventHandler(this.m_editToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 540);
            this.ContextMenuStrip = this.m_contextMenuStrip;
            this.Controls.Add(this.m_statusStrip);
            this.Name = "Form1";
            this.Text = "Drawing Example";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.m_statusStrip.ResumeLayout(false);
            this.m_statusStrip.PerformLayout();
            this.m_contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private TextDialog m_textDialog;
        private IContainer components;
        private StatusStrip m_statusStrip;
        private ToolStripStatusLabel m_toolStripStatusLabel;
        private ContextMenuStrip m_contextMenuStrip;
        private ToolStripMenuItem m_editToolStripMenuItem;
        private DrawingToolbar m_drawingToolbar = new DrawingToolbar();
        private ShapeSet m_shapeSet = new ShapeSet();
        private ImageView m_imageView = new ImageView();
        private DrawingTool m_drawingTool = new DrawingTool();
        private ZoomingTool m_zoomingTool = new ZoomingTool();
    }
}
