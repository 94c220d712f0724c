/*
 * Exposes, through a settable indexer, one IViewer for each object Key of an image attribute.
 */
using System.Reflection;
using Jaltevio.System;
using Jaltevio.System.Generic;
using Jaltevio.Windows;

namespace Jaltevio.ObjectSets
{
    [DefaultMember("Item")]
    public interface IImageAttribute : IAttribute
    {
        IIndexer<IViewer, Key> Viewer { get; }
    }
}
