/*
 * Viewable content that also exposes its underlying data object.
 */
using System;

namespace Jaltevio.Windows
{
    public interface IViewer : IViewable
    {
        Object Data { get; }
    }
}
