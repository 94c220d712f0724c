using Jaltevio.System;

namespace Jaltevio.IO.Preview
{
    /// <summary>
    /// A generator of previews (thumbnails or extended properties) for the files of some
    /// extensions.
    /// </summary>
    public interface IPreviewGenerator
    {
        /// <summary>
        /// Gets the description of the generator.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the file extensions the generator handles; "*" stands for any.
        /// </summary>
        IStringCollection Extensions { get; }

        /// <summary>
        /// Adds to itemNames the names of the previews the generator makes for a file.
        /// </summary>
        void PreviewNames(string fileName, ILIStringCollection itemNames);
    }
}
