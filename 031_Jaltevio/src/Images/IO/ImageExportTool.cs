using Jaltevio.Commands;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.Windows;

namespace Jaltevio.Images.IO
{
    /// <summary>
    /// Exports the whole image of the current window, alone or with object-set attributes drawn
    /// over it: to the clipboard, or to the file named by the command's argument through the
    /// bitmap writers.
    /// </summary>
    public class ImageExportTool : ICommandContainer, IPropertyChangeEvents
    {
        /// <summary>
        /// The two export commands; each takes its name and toolbar input event from its key.
        /// </summary>
        public class CommandCollection : Jaltevio.Commands.CommandCollection
        {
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
                PropertyChangeEventsHelper.Assign<IWindow>(
                    this, "CurrentWindow", "SetCurrentWindow",
                    value, m_propertyChanging, m_propertyChanged);
            }
        }

        private void SetCurrentWindow(IWindow value)
        {
            m_currentWindow = value;
            UpdateCommands();
        }

        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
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
            IImage image = GetImage(m_currentWindow);
            if (image == null) return;

            Export(new Image(image), e.Args as string);
        }

        /// <summary>
        /// The argument is the attribute, or the collection of attributes, drawn over a copy of the
        /// image (the drawn pixels take the white of 8-bit images); the result goes to the
        /// clipboard.
        /// </summary>
        private void OnExportWholeImageAndOSExecuting(object sender, IExecutionEventArgs e)
        {
            IImage image = GetImage(m_currentWindow);
            if (image == null) return;

            Image result = new Image(image);
            if (e.Args is IAttribute)
            {
                Jaltevio.ObjectSets.Utility.Functions.ToImage(e.Args as IAttribute, result, (byte)255);
            }
            else if (e.Args is global::System.Collections.IEnumerable)
            {
                foreach (object item in e.Args as global::System.Collections.IEnumerable)
                {
                    if (item is IAttribute)
                        Jaltevio.ObjectSets.Utility.Functions.ToImage(item as IAttribute, result, (byte)255);
                }
            }
            Export(result, null);
        }

        private static void Export(Image image, string fileName)
        {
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
