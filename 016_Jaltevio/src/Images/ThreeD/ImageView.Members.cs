using System.Windows.Forms;
using Jaltevio.Commands;
using Jaltevio.Drawing.ThreeD;
using Jaltevio.System;
using Jaltevio.System.Collections;

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// The members of the 3D ImageView that the engine's side of the control held: the viewers
    /// shown (Data), the scene's camera, light, axes and interactors, and the view's settings.
    /// Rendering the scene is the engine's: the control shows its background only.
    /// </summary>
    public partial class ImageView
    {
        private ICollection m_data;
        private ICamera m_camera;
        private ILight m_light;
        private IAxes m_axes;
        private IInteractorCollection m_interactors;
        private bool m_autoAdjustEnabled = true;
        private bool m_suspendUpdate;
        private readonly InputEventsMap m_inputEventsMap = new InputEventsMap();
        private readonly ExtendedPropertyDictionary m_extendedProperties = new ExtendedPropertyDictionary();

        public unsafe ImageView()
        {
            // The handle is made now, so the events reach the engine through an empty proxy.
            Jaltevio.Interop.SafeProxyHandle handle = ProxyHandle;
            Initialize();
        }

        /// <summary>
        /// The scene's camera, light and axes and the interactors list. The engine gives them with
        /// the native view; here each is made over none.
        /// </summary>
        private unsafe void Initialize()
        {
            BackColor = global::System.Drawing.Color.Black;
            m_camera = new Camera((Jaltevio.System.Template.NativeHandle05*)null);
            m_light = new Light((Jaltevio.System.Template.NativeHandle03*)null);
            m_axes = new Axes((Jaltevio.System.Template.NativeAxesData*)null);
            m_interactors = new InteractorCollection();
            Data = new Collection();
        }

        /// <summary>
        /// The viewers shown. A collection with events tells the view of its changes.
        /// </summary>
        public virtual ICollection Data
        {
            get { return m_data; }
            set
            {
                if (m_data is ICollectionEvents oldEvents)
                {
                    oldEvents.ItemAdded -= OnDataItemAdded;
                    oldEvents.ItemRemoved -= OnDataItemRemoved;
                    oldEvents.ItemChanged -= OnDataItemChanged;
                    oldEvents.Cleared -= OnDataCleared;
                }
                m_data = value;
                if (m_data is ICollectionEvents newEvents)
                {
                    newEvents.ItemAdded += OnDataItemAdded;
                    newEvents.ItemRemoved += OnDataItemRemoved;
                    newEvents.ItemChanged += OnDataItemChanged;
                    newEvents.Cleared += OnDataCleared;
                }
                Invalidate();
            }
        }

        private void OnDataItemAdded(object sender, ICollectionEventArgs e) { OnDataItemAdded(e); Invalidate(); }
        private void OnDataItemRemoved(object sender, ICollectionEventArgs e) { OnDataItemRemoved(e); Invalidate(); }
        private void OnDataItemChanged(object sender, ICollectionEventArgs e) { OnDataItemChanged(e); Invalidate(); }
        private void OnDataCleared(object sender, ICollectionEventArgs e) { OnDataCleared(e); Invalidate(); }

        public virtual ICamera Camera
        {
            get { return m_camera; }
        }

        public virtual ILight Light
        {
            get { return m_light; }
        }

        public virtual IAxes Axes
        {
            get { return m_axes; }
        }

        public virtual IInteractorCollection Interactors
        {
            get { return m_interactors; }
        }

        public virtual bool AutoAdjustEnabled
        {
            get { return m_autoAdjustEnabled; }
            set
            {
                if (m_autoAdjustEnabled == value)
                    return;
                bool previous = m_autoAdjustEnabled;
                m_autoAdjustEnabled = value;
                raise_PropertyChanged(this, new PropertyChangedEventArgs("AutoAdjustEnabled", previous));
            }
        }

        /// <summary>
        /// Rendering the scene into an image is the engine's, which draws nothing here: the image
        /// becomes a blank RGB frame of the view's size.
        /// </summary>
        public virtual void DrawToImage(IImage image)
        {
            Jaltevio.Images.Color.UniformColorFormat format = new Jaltevio.Images.Color.UniformColorFormat(new StorageOrder("BXY"));
            format.ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
            image.Reformat(format, new Jaltevio.Geometry.Coordinates(Width, Height), ReformatOptionsEnum.roClearContent, null);
        }

        public virtual bool SuspendUpdate
        {
            get { return m_suspendUpdate; }
            set { m_suspendUpdate = value; }
        }

        public virtual IInputEventsMap InputEventsMap
        {
            get { return m_inputEventsMap; }
        }

        public virtual IExtendedPropertyDictionary ExtendedProperties
        {
            get { return m_extendedProperties; }
        }

        public virtual bool ExtendedPropertyExists(LIString name)
        {
            return m_extendedProperties.ContainsKey(name);
        }
    }
}

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// The proxy handle of the 3D ImageView, beside the 2D view's ImageViewProxyHandle.
    /// </summary>
    internal class ImageViewProxyHandle2 : SafeProxyHandle
    {
        internal unsafe global::Jaltevio.Interop.Template.NativeInteropRecord10* Proxy() { return (global::Jaltevio.Interop.Template.NativeInteropRecord10*)Handle; }
    }
}
