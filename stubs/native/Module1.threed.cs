// Stand-in of the native engine: the entry point that lists the engine's own bitmap readers (its
// TIFF reader) in the image readers when they are first asked for.
internal static unsafe partial class Module1
{
    internal static void AddBitmapReaders(global::Jaltevio.Images.IO.IBitmapReaderCollection readers)
    {
        readers.Add(new global::Jaltevio.Images.IO.EngineTIFFReader());
    }
}
