/*
 * Lets the user draw lines on an image and computes an image profile between each line's
 * endpoints. The result goes out through ProfileChanged. Four commands choose the profile drawing
 * mode, and SetProfileDrawingMode turns that mode into the drawing tool's own mode. Horizontal and
 * vertical modes draw a point, which OnDrawingToolDrawn replaces with a line across the whole
 * image. The profile mode and the checked state of the commands are kept in step in a single
 * method. Property-change handlers pull the mode back to Select whenever the drawing tool switches
 * to select.
 */
using Jaltevio.Commands;
using Jaltevio.Drawing;
using Jaltevio.Geometry;

using Is = Jaltevio.Images.Measurements;
using Jaltevio.Geometry.TwoD;
using Jaltevio.System;
using System;
using System.Collections.Generic;
using Jaltevio.Math;

namespace Jaltevio.Measurements
{
    using System = global::System;

    public class ProfileTool : InteractiveShapesToolBase, ICommandContainer
    {
        #region Static Members

        protected static LIString m_shapeSetPropertyName = new LIString("Internal.Property.Image.InteractiveProfiles", false);
        protected static LIString m_shapeSetName = new LIString("ShapeSet.Name.Profiles");

        #endregion

        public class CommandCollection : Commands.CommandCollection
        {
            public class ProfileDrawingModeIndexer
            {
                private CommandCollection m_owner;
                internal ProfileDrawingModeIndexer(CommandCollection owner)
                {
                    m_owner = owner;
                }

                public ICommand this[ProfileDrawingModeEnum mode]
                {
                    // Indexes the array by the enum's integer value. The array order in
                    // m_profileDrawingMode must therefore match the enum's numeric values, or a
                    // mode would map to the wrong command.
                    get { return m_owner.m_profileDrawingMode[(int)mode]; }
                }
            }

            internal class Command : Commands.Command
            {
                /// <summary>
                /// The mode this command selects; OnCommandExecuting reads it to switch the tool's
                /// profile mode.
                /// </summary>
                internal ProfileDrawingModeEnum m_index;

                public Command(LIString name, ProfileDrawingModeEnum index)
                    : base(name)
                {
                    m_index = index;
                }
            }

            private ProfileDrawingModeIndexer m_profileDrawingModeIndexer;
            private Command[] m_profileDrawingMode = new[] { 
                new Command(new LIString("ProfileTool.ProfileDrawingMode.Select"), ProfileDrawingModeEnum.pdmSelect), 
                new Command(new LIString("ProfileTool.ProfileDrawingMode.Line"), ProfileDrawingModeEnum.pdmLine), 
                new Command(new LIString("ProfileTool.ProfileDrawingMode.HorizontalLine"), ProfileDrawingModeEnum.pdmHorizontalLine), 
                new Command(new LIString("ProfileTool.ProfileDrawingMode.VerticalLine"), ProfileDrawingModeEnum.pdmVerticalLine), 
            };

            public ProfileDrawingModeIndexer ProfileDrawingMode { get { return m_profileDrawingModeIndexer; } }

            internal CommandCollection()
            {
                m_profileDrawingModeIndexer = new ProfileDrawingModeIndexer(this);

                foreach (ICommand command in m_profileDrawingMode)
                {
                    // Every mode command starts enabled; checking them is left to
                    // SetProfileDrawingMode.
                    command.Enabled = true;
                    Add(command);
                }
            }
        }

        private ProfileDrawingModeEnum m_profileDrawingMode = ProfileDrawingModeEnum.pdmSelect;
        private CommandCollection m_commands;
        private WeakMulticastDelegate m_profileChanged;

        #region ICommandContainer Members

        ICommandCollection ICommandContainer.Commands
        {
            get { return m_commands; }
        }

        #endregion

        public event ProfileChangedEventHandler ProfileChanged
        {
            // The weak delegate list is created on the first subscription. Removing a handler
            // before any was added does nothing.
            add { if (m_profileChanged == null) m_profileChanged = new WeakMulticastDelegate(); m_profileChanged.Add(value); }
            remove { if (m_profileChanged != null) m_profileChanged.Remove(value); }
        }

        public ProfileDrawingModeEnum ProfileDrawingMode
        {
            get { return m_profileDrawingMode; }
            set
            {
                // Hands the value, the property name, the name of SetProfileDrawingMode and the
                // changing/changed delegates to PropertyChangeEventsHelper.Assign. The field
                // itself is written only in SetProfileDrawingMode.
                PropertyChangeEventsHelper.Assign(this, "ProfileDrawingMode", "SetProfileDrawingMode", value, m_propertyChanging, m_propertyChanged);
            }
        }

        public CommandCollection Commands
        {
            get { return m_commands; }
        }

        public ProfileTool()
        {
            m_lastDrawingMode = DrawingModeEnum.dmLine;
            // The command collection must exist before the mode is assigned, because
            // SetProfileDrawingMode checks and unchecks its commands.
            m_commands = new CommandCollection();

            ProfileDrawingMode = ProfileDrawingModeEnum.pdmLine;   
            
            // Handlers are attached after the initial mode is set, so that assignment does not
            // pass through OnCommandExecuting.
            foreach (ICommand command in m_commands)
            {
                command.Executing += OnCommandExecuting;
            }

            GraphicProperties.Find<ICenterProperties>().ApplyToLines = false;
        }

        /// <summary>
        /// Unchecks the old mode's command, moves the drawing tool to the matching mode, then
        /// records and checks the new one. For example, going from Line to HorizontalLine unchecks
        /// Line, puts the drawing tool in point mode and checks HorizontalLine.
        /// </summary>
        private void SetProfileDrawingMode(ProfileDrawingModeEnum value)
        {
            m_commands.ProfileDrawingMode[m_profileDrawingMode].Checked = false;

            switch (value)
            {
                case ProfileDrawingModeEnum.pdmSelect:
                    DrawingTool.DrawingMode = DrawingModeEnum.dmSelect;
                    break;
                case ProfileDrawingModeEnum.pdmLine:
                    DrawingTool.DrawingMode = DrawingModeEnum.dmLine;
                    break;
                case ProfileDrawingModeEnum.pdmHorizontalLine:
                    // Horizontal and vertical profiles are drawn as a single point. The drawing
                    // tool's own point command is unchecked so it does not show as the active tool
                    // mode.
                    DrawingTool.DrawingMode = DrawingModeEnum.dmPoint;
                    (DrawingTool as DrawingTool).Commands.DrawingMode[DrawingModeEnum.dmPoint].Checked = false;
                    break;
                case ProfileDrawingModeEnum.pdmVerticalLine:
                    DrawingTool.DrawingMode = DrawingModeEnum.dmPoint;
                    (DrawingTool as DrawingTool).Commands.DrawingMode[DrawingModeEnum.dmPoint].Checked = false;
                    break;                
            }
            
            m_profileDrawingMode = value;
            m_commands.ProfileDrawingMode[m_profileDrawingMode].Checked = true;
        }

        protected override LIString ShapeSetPropertyName()
        {
            return m_shapeSetPropertyName;
        }

        protected override LIString ShapeSetName()
        {
            return m_shapeSetName;
        }

        protected override void OnDrawingToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {          
            base.OnDrawingToolPropertyChanged(sender, e);

            // Ignores changes while another shape set is current on the shared drawing tool.
            if (DrawingTool.CurrentShapeSet != ShapeSet)
                return;           

            if (e.PropertyName == "CurrentShapeSet")
            {
                // When this tool's shape set becomes current, it fixes the coordinate alignment
                // and the post-drawing behaviour. It then either follows the tool into Select or
                // applies its own stored mode to the tool again.
                DrawingTool.CoordinatesAlignment = Drawing.CoordinatesAlignmentEnum.caRelative;
                DrawingTool.PostDrawingMode = Drawing.PostDrawingModeEnum.pdmSelect;
                if (DrawingTool.DrawingMode == DrawingModeEnum.dmSelect)
                {
                    ProfileDrawingMode = ProfileDrawingModeEnum.pdmSelect;
                }
                else
                {
                    SetProfileDrawingMode(ProfileDrawingMode);
                }
            }
            else
            {
                
                if(e.PropertyName == "DrawingMode")
                {
                    if (DrawingTool.DrawingMode == DrawingModeEnum.dmSelect)
                    {
                        ProfileDrawingMode = ProfileDrawingModeEnum.pdmSelect;
                    }
                }
            }
        }

        protected override void OnDrawingToolDrawn(object sender, EventArgs e)
        {
            // Only the newest shape is checked. A point means a horizontal or vertical mode. In a
            // 640-pixel-wide image, a point at (100, 50) in horizontal mode becomes the line
            // (0,50)-(639,50), with the Z axis dropped from the axes.
            if (ShapeSet[ShapeSet.Count - 1] is IPointF)
            {
                IPointF point = ShapeSet[ShapeSet.Count - 1] as IPointF;
                Jaltevio.Images.IImage image = (Image as Jaltevio.Images.IImage);
                ILineF line = (ProfileDrawingMode == ProfileDrawingModeEnum.pdmHorizontalLine) ?
                    new LineF(0, point.Y, image.Size.X.Value - 1, point.Y, (image.Size.Axes & ~AxisEnum.Z)) : 
                    new LineF(point.X, 0, point.X, (image.Size.Y.Value - 1), (image.Size.Axes & ~AxisEnum.Z)) ;

                ShapeSet[ShapeSet.Count - 1] = line;
                
                CurrentShape = ShapeSet[ShapeSet.Count - 1];                
            }
            else
            {
                // Otherwise a line was drawn or edited, and the profile of the current shape is
                // recomputed.
                Update(m_currentShape);
            }
        }

        protected override void OnSelectionChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        { 
            // The most recently selected shape becomes current and is put into move mode. An empty
            // selection clears the current shape.
            if (DrawingTool.Selection.Count > 0)
            {
                int index = DrawingTool.Selection.Count - 1;
                IEditableShape shape = DrawingTool.Selection[index] as IEditableShape;

                shape.EditingMode = EditingModeEnum.emMove;

                CurrentShape = DrawingTool.Selection[index];
            }
            else
            {
                CurrentShape = null;
            }
        }

        protected override void Update(IShapeND shape)
        {
            // Non-line shapes produce no profile and raise no event.
            ILineF line = shape as ILineF;

            IProfile profile = null;

            if (line != null)
            {
                Jaltevio.Images.IImage image = (Image as Jaltevio.Images.IImage);

                System.Drawing.PointF start = line.Points[0];
                System.Drawing.PointF end = line.Points[1];

                AxisEnum axes = (image.Size.Axes & ~AxisEnum.Z);
                // Endpoints are truncated to whole pixel coordinates, so (10.7, 3.2) becomes (10,
                // 3).
                Is.Functions.Profile(image, new Coordinates((long)start.X, (long)start.Y, axes), new Coordinates((long)end.X, (long)end.Y, axes), out profile);   

                if (m_profileChanged != null)
                {
                    m_profileChanged.Invoke(this, new ProfileChangedEventArgs(profile, shape));
                }                 
            }
        }

        /// <summary>
        /// Only lines are accepted; other shapes return null. A pasted line is left as the sole
        /// selection, with the tool in select mode.
        /// </summary>
        protected override IShapeND Paste(IShapeND shape)
        {
            if (shape is ILineF)
            {
                IShapeND pasted = base.Paste(shape);
                DrawingTool.DrawingMode = DrawingModeEnum.dmSelect;
                DrawingTool.Selection.Clear();
                DrawingTool.Selection.Add(pasted);
                return pasted;                
            }

            return null;
        }
        #region Event Handlers

        private void OnCommandExecuting(object sender, Commands.IExecutionEventArgs e)
        {
            // The sender is one of the mode commands; its stored index becomes the new profile
            // mode.
            ProfileDrawingMode = (sender as CommandCollection.Command).m_index;
        }

        #endregion
               
    }

    #region Histogram Definitions and Classes

    /// <summary>
    /// Carries a histogram together with the shape it was computed for.
    /// </summary>
    public class HistogramChangedEventArgs
    {
        private IHistogram m_histogram;
        private IShapeND m_shape;        
        public IHistogram Histogram { get { return m_histogram; } }
        public IShapeND Shape { get { return m_shape; } }

        public HistogramChangedEventArgs(IHistogram profile, IShapeND shape)
        {
            m_histogram = profile;
            m_shape = shape;
        }
    }

    #endregion

    #region Profile Definitions and Classes
    
    /// <summary>
    /// Event data for ProfileChanged: the computed profile and the line shape it was taken along.
    /// </summary>
    public class ProfileChangedEventArgs
    {
        private IProfile m_profile;
        private IShapeND m_shape;      
        public IProfile Profile { get { return m_profile; } }
        public IShapeND Shape { get { return m_shape; } }

        public ProfileChangedEventArgs(IProfile profile, IShapeND shape)
        {
            m_profile = profile;
            m_shape = shape;
        }
    }
    #endregion
}
