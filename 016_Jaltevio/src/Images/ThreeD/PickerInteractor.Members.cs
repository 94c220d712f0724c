using System;
using Jaltevio.Commands;
using Jaltevio.System;

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// The held part of PickerInteractor: the kinds of objects it reports and whether it reports
    /// several, handed back as given, and its Pick command. Finding what lies under the mouse in
    /// the rendered scene is the engine's, so nothing raises Picked here.
    /// </summary>
    public partial class PickerInteractor
    {
        private readonly Command m_pick = new Command(new LIString("Command.ThreeD.PickerInteractor.Pick", true));
        private bool m_pickMultipleObjects;
        private Type[] m_types = new Type[0];

        /// <summary>
        /// The engine gives the native picker; here the proxy is made over none.
        /// </summary>
        public unsafe PickerInteractor()
            : this((Jaltevio.System.Template.NativeHandle09*)null)
        {
        }

        public virtual ICommand Pick
        {
            get { return m_pick; }
        }

        public virtual bool PickMultipleObjects
        {
            get { return m_pickMultipleObjects; }
            set { m_pickMultipleObjects = value; }
        }

        public virtual Type[] Types
        {
            get { return m_types; }
            set { m_types = value; }
        }
    }
}
