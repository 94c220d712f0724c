/*
 * Carries data before a property change: property and interface names, a 64-bit Index and the Key,
 * forwarded args with their sender, and extra Data.
 */
using System;
using System.Runtime.InteropServices;

namespace Jaltevio.System
{
    public interface IPropertyChangingEventArgs
    {
        global::System.String PropertyName { get; }

        global::System.String InterfaceName { get; }

        global::System.Int64 Index { get; }

        global::System.Object Key { get; }

        /// <summary>
        /// NewValue, AllowChange and DenialDescription are the settable members here, so handlers
        /// receiving these args can write back to them.
        /// </summary>
        global::System.Object NewValue { get; set; }

        global::System.Boolean AllowChange { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        global::System.String DenialDescription { get; set; }

        global::System.Object ForwardedArgs { get; }

        global::System.Object ForwardedArgsSender { get; }

        global::System.Object Data { get; }
    }
}
