/*
 * Describes the host application. It offers save and load prompts answering with YesNoCancelEnum,
 * and Get<T> returning a T array with a firstOnly flag. It also offers LoadLibrary by file name, a
 * ListSeparator string, and Initialized and Terminating events.
 */
using System;
using System.Runtime.InteropServices;

namespace Jaltevio.System
{
    public interface IApplication
    {
        YesNoCancelEnum PromptSave(global::System.Object obj, [MarshalAs(UnmanagedType.U1)] global::System.Boolean requestConfirmation);

        YesNoCancelEnum PromptLoad(global::System.Object obj);

        T[] Get<T> ([MarshalAs(UnmanagedType.U1)] global::System.Boolean firstOnly) where T : class;

        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean LoadLibrary(global::System.String fileName);

        global::System.String ListSeparator { get; }

        event global::System.EventHandler Initialized;

        event global::System.EventHandler Terminating;
    }
}
