/*
 * Handler signature for IErrorManager.Warning, receiving IWarningEventArgs.
 */
using System;

namespace Jaltevio.System
{
    public delegate void WarningEventHandler(global::System.Object sender, IWarningEventArgs e);
}
