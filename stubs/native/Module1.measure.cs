// Stand-in of the native engine: the entry point that lists the engine's own bitmap writers (its
// TIFF writer) in the image writers when they are first asked for.
internal static unsafe partial class Module1
{
    internal static void AddBitmapWriters(global::Jaltevio.Images.IO.IBitmapWriterCollection writers)
    {
        writers.Add(new global::Jaltevio.Images.IO.EngineTIFFWriter());
    }
}
