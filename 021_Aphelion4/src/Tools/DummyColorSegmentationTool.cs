/*
 * Implements ISegmentationTool with no behaviour. Every setter except the undo stack's discards
 * its value, and the getters return null, false or the fixed GRAPH_4_AND_8_2D graph. Only the
 * command collection, which starts empty, and the undo stack hold real objects.
 */
using Jaltevio.Commands;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Images.Color;
using Jaltevio.Images.Color.Segmentation;
using Jaltevio.System;

namespace Aphelion4.Tools
{
    public class DummyColorSegmentationTool : ISegmentationTool
    {
        public IColorSpace ColorSpace { get => null; set { /* sink */ } }
        public IImage ColorSpaceImage => null;
        public bool FillHoles { get => false; set { /* sink */ } }
        public Jaltevio.Geometry.PredefinedNgbGraphEnum Graph { get => Jaltevio.Geometry.PredefinedNgbGraphEnum.GRAPH_4_AND_8_2D; set { /* sink */ } }
        public IImage Image { get => null; set { /* sink */ } }
        public IImage Output { get => null; set { /* sink */ } }
        public bool ConnectedToSeedsOnly { get => false; set { /* sink */ } }
        public Jaltevio.Windows.IWindow Window { get => null; set { /* sink */ } }

        private ICommandCollection m_commands = new Jaltevio.Commands.CommandCollection();
        public ICommandCollection Commands => m_commands;

        private IUndoableActionStack m_undoableActionStack = new UndoableActionStack();
        /// <summary>
        /// The only property that keeps what it is given; any assigned value, null included,
        /// replaces the stack created with the instance.
        /// </summary>
        public IUndoableActionStack UndoableActionStack { get => m_undoableActionStack; set => m_undoableActionStack = value; }
    }
};
