// A kriging model made by the engine, its function collection and kernel size with it.
using System;

namespace Jaltevio.Images.Filtering.Kriging
{
    public unsafe partial class Model
    {
        public Model()
        {
            ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)global::Module1.KrigingModelNew();
            GC.KeepAlive(this);
        }
    }
}
