using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.Globalization;
using Jaltevio;
using Jaltevio.Math;
using Jaltevio.Interop;

namespace Jaltevio.System
{
    public partial class ScalarDeviceControl : DeviceControl, IScalarDeviceControl
    {
        public override void WriteXml(global::System.Xml.XmlWriter w)
        {
            base.WriteXml(w);
            w.WriteElementString("Increment", (string)global::System.Convert.ChangeType(this.Increment, typeof(string), NumberFormatInfo.InvariantInfo));
            GC.KeepAlive(this);
        }
        public override void ReadXml(global::System.Xml.XmlReader r)
        {
            base.ReadXml(r);
            r.ReadElementString("Increment");
            GC.KeepAlive(this);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool AdjustToBounds(string valueStr, global::System.Exception ex)
        {
            IRangeD range = this.Range;
            if (range != null)
            {
                double value = (double)global::System.Convert.ChangeType(valueStr, typeof(double), NumberFormatInfo.InvariantInfo);
                if (value < range.Minimum)
                {
                    this.Value = range.Minimum;
                    Library.ErrorManager.Warn((IException)new Exception(Library.ExceptionHandler.GetExceptionMessage(ex)), WarningLevelEnum.wlMedium, Library.LocalizedString("Drivers"));
                    GC.KeepAlive(this);
                    return false;
                }
                else
                {
                    if (value > range.Maximum)
                    {
                        this.Value = range.Maximum;
                        Library.ErrorManager.Warn((IException)new Exception(Library.ExceptionHandler.GetExceptionMessage(ex)), WarningLevelEnum.wlMedium, Library.LocalizedString("Drivers"));
                        GC.KeepAlive(this);
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
