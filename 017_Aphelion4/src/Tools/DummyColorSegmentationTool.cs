/*
 * Fills the segmentation, command-container and undo-provider contracts with an object that does
 * no segmentation. Every segmentation getter returns null, false or a fixed graph, and every
 * setter discards its value. Only the command collection and the undo stack hold real state.
 */
using Jaltevio.Commands;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Images.Color;
using Jaltevio.Images.Color.Segmentation;
using Jaltevio.System;
using Jaltevio.Windows;

namespace Aphelion4.Tools
{
    public class DummyColorSegmentationTool : ISegmentationTool, ICommandContainer, IUndoableActionProvider
    {
        public IColorSpace ColorSpace
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        public IImage ColorSpaceImage
        {
            get
            {
                return null;
            }
        }

        public bool FillHoles
        {
            get
            {
                return false;
            }

            set
            {
            }
        }

        /// <summary>
        /// Always reports Square8, whatever was assigned.
        /// </summary>
        public PredefinedNgbGraphEnum Graph
        {
            get
            {
                return PredefinedNgbGraphEnum.Square8;
            }

            set
            {
            }
        }

        public IImage Image
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        public IImage Output
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        /// Like the other segmentation properties, reading this after setting it does not give back
        /// the assigned value.
        /// </summary>
        public bool ConnectedToSeedsOnly
        {
            get
            {
                return false;
            }

            set
            {
            }
        }

        public IWindow Window
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        public ICommandCollection Commands
        {
            get
            {
                return m_commands;
            }
        }

        /// <summary>
        /// Unlike the segmentation properties, this one stores its value, so callers can replace
        /// the stack and read it back.
        /// </summary>
        public IUndoableActionStack UndoableActionStack
        {
            get
            {
                return m_undoableActionStack;
            }

            set
            {
                m_undoableActionStack = value;
            }
        }

        /// <summary>
        /// An empty command collection, so this tool adds no commands of its own.
        /// </summary>
        private ICommandCollection m_commands = new CommandCollection();

        /// <summary>
        /// A fresh stack per instance until a caller assigns a different one through
        /// UndoableActionStack.
        /// </summary>
        private IUndoableActionStack m_undoableActionStack = new UndoableActionStack();
    }
}
