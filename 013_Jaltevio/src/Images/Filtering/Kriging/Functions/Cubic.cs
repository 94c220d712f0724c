using System;

namespace Jaltevio.Images.Filtering.Kriging.Functions
{
    /// <summary>
    /// Cubic kriging function object
    /// </summary>
    public partial class Cubic : CubicVariogramBase
    {
        #region Dispose

        /// <summary>
        /// Releases all unmanaged resources associated with this object.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // ReleaseProxy runs first, and the base cleanup runs in finally so the handle is still
            // cleared if the release throws.
            if (disposing)
            {
                try
                {
                    ReleaseProxy();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        /// <summary>
        /// Releases the proxy handle of the unmanaged object.
        /// </summary>
        private void ReleaseProxy()
        {
            ((global::System.IDisposable)m_proxy).Dispose();
            GC.KeepAlive(this);
        }

        #endregion
        #region KrigingFunction

        internal unsafe Cubic(Jaltevio.System.Template.CppBlockS* unmanagedObject)
            : base(unmanagedObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Jaltevio.Images.Filtering.Kriging.Functions.Cubic class from the specified System.Xml.XmlReader.
        /// </summary>
        /// <param name="xmlReader">The XmlReader containing the serialization data.</param>
        public Cubic(global::System.Xml.XmlReader xmlReader)
        {
            // If ReadXml throws, the partly built object is disposed before the exception
            // propagates, so its proxy is not left holding native resources.
            bool loaded = false;
            try
            {
                ReadXml(xmlReader);
                loaded = true;
            }
            finally
            {
                if (!loaded)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion
    }

    internal class Cubic_IFunctionRegistration : Jaltevio.Interop.IConversionRegistration
    {
        public Cubic_IFunctionRegistration()
        {
        }
    }
}
