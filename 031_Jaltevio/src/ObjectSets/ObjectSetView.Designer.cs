namespace Jaltevio.ObjectSets
{
    partial class ObjectSetView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        private C1.Win.C1FlexGrid.C1FlexGrid m_c1FlexGrid;

        #region Windows.Forms Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ObjectSetView));
            this.m_c1FlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_c1FlexGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // m_c1FlexGrid
            // 
            this.m_c1FlexGrid.ColumnInfo = "0,0,0,0,0,85,Columns:";
            this.m_c1FlexGrid.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_c1FlexGrid.ExtendLastCol = true;
            this.m_c1FlexGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.m_c1FlexGrid.Location = new global::System.Drawing.Point(0, 0);
            this.m_c1FlexGrid.Name = "m_c1FlexGrid";
            this.m_c1FlexGrid.Rows.Count = 1;
            this.m_c1FlexGrid.Rows.DefaultSize = 17;
            this.m_c1FlexGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.m_c1FlexGrid.ShowErrors = true;
            this.m_c1FlexGrid.ShowSort = false;
            this.m_c1FlexGrid.Size = new global::System.Drawing.Size(452, 309);
            this.m_c1FlexGrid.StyleInfo = resources.GetString("m_c1FlexGrid.StyleInfo");
            this.m_c1FlexGrid.TabIndex = 0;
            this.m_c1FlexGrid.MouseClick += new global::System.Windows.Forms.MouseEventHandler(this.OnGridMouseClick);
            this.m_c1FlexGrid.BeforeMouseDown += new C1.Win.C1FlexGrid.BeforeMouseDownEventHandler(this.OnGridBeforeMouseDown);
            this.m_c1FlexGrid.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
            this.m_c1FlexGrid.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.OnGridMouseDown);
            this.m_c1FlexGrid.Resize += new global::System.EventHandler(this.OnGridResize);
            this.m_c1FlexGrid.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.OnGridMouseUp);
            this.m_c1FlexGrid.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(this.OnGridMouseDoubleClick);
            this.m_c1FlexGrid.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.OnGridAfterResizeColumn);
            this.m_c1FlexGrid.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.OnGridKeyUp);
            this.m_c1FlexGrid.Layout += new global::System.Windows.Forms.LayoutEventHandler(this.OnGridLayout);
            // 
            // ObjectSetView
            // 
            this.Controls.Add(this.m_c1FlexGrid);
            this.Name = "ObjectSetView";
            this.Size = new global::System.Drawing.Size(452, 309);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_c1FlexGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region NativeWindowEx

        private class NativeWindowEx : global::System.Windows.Forms.NativeWindow
        {
            private C1.Win.C1FlexGrid.C1FlexGrid m_owner;

            public NativeWindowEx(C1.Win.C1FlexGrid.C1FlexGrid owner, global::System.IntPtr handle)
            {
                m_owner = owner;
                this.AssignHandle(handle);
            }

            protected override void WndProc(ref global::System.Windows.Forms.Message m)
            {
                // The WM_DESTROY message is sent when the window is
                // about to be destroyed.
                if (m.Msg == WM_DESTROY) this.ReleaseHandle();

                // The WM_MOUSEWHEEL message is sent when the user moves
                // the mouse wheel after focusing on the control.
                if (m.Msg == WM_MOUSEWHEEL)
                {
                    // WParam contains the state of wheel rotation, different operating systems
                    // could send it with values > 120, but its remainder divided by 120 is 0
                    // (120 represents the smallest possible rotation, a single step)
                    short delta = HIWORD(m.WParam);
                    int step = delta < 0 ? 1 : -1; // < 0 is down, > 0 is up

                    int topRow = m_owner.TopRow + step * global::System.Windows.Forms.SystemInformation.MouseWheelScrollLines * 2;
                    topRow = global::System.Math.Max(0, global::System.Math.Min(m_owner.Rows.Count - 1, topRow));

                    m_owner.TopRow = topRow;

                    // The message is not passed on, which replaces the default scrolling.
                }
                else
                {
                    base.WndProc(ref m);
                }
            }

            static internal short HIWORD(global::System.IntPtr dwValue)
            {
                return unchecked((short)(((long)dwValue >> 16) & 0xffff));
            }
        }

        #endregion NativeWindowEx

        #region CurrentShapeSetRestorer

        private class CurrentShapeSetRestorer : global::System.IDisposable
        {
            public CurrentShapeSetRestorer(IObjectSet os)
            {
                if (os == null) return;

                #region m_drawingTool
                if (Library.ScriptableApplication != null)
                {
                    Jaltevio.Drawing.IDrawingTool[] drawingTools = Library.ScriptableApplication.Get<Jaltevio.Drawing.IDrawingTool>(true);
                    if (drawingTools != null && drawingTools.Length > 0)
                    {
                        m_drawingTool = drawingTools[0];
                    }
                }

                if (m_drawingTool != null)
                {
                    if (m_drawingTool.CurrentShapeSet is IAttribute && (m_drawingTool.CurrentShapeSet as IAttribute).ObjectSet == os)
                    {
                        m_valueToRestore = m_drawingTool.CurrentShapeSet;
                    }
                    m_drawingTool.CurrentShapeSet = null;
                }
                #endregion m_drawingTool
            }
            public void Dispose()
            {
                if (m_valueToRestore != null)
                {
                    m_drawingTool.CurrentShapeSet = m_valueToRestore;
                }
                m_drawingTool = null;
                m_valueToRestore = null;
            }

            #region m_drawingTool
            Jaltevio.Drawing.IDrawingTool m_drawingTool;
            Jaltevio.Geometry.IShapeSet m_valueToRestore;
            #endregion m_drawingTool
        }

        #endregion CurrentShapeSetRestorer
    }
}
