// Stand-in of the native engine: the entry points that list the engine's own file reader and writer
// (its bitmap ones) and thumbnails generator when the library's collections are first asked for.
internal static unsafe partial class Module1
{
    internal static void AddReaders(global::Jaltevio.IO.IReaderCollection readers)
    {
        global::Jaltevio.IO.Reader reader = new global::Jaltevio.IO.Reader((global::Jaltevio.System.Template.NativeReaderSource*)NativeStandIn.Allocate((ulong)sizeof(global::Jaltevio.System.Template.NativeReaderSource)));
        reader.Writer = global::Jaltevio.IO.Globals.Writers.FindFirst("bmp", false);
        readers.Add(reader);
    }

    internal static void AddWriters(global::Jaltevio.IO.IWriterCollection writers)
    {
        writers.Add(new global::Jaltevio.IO.Writer());
    }

    internal static void AddThumbnailsGenerators(global::Jaltevio.IO.Preview.IThumbnailsGeneratorCollection generators)
    {
        generators.Add(new global::Jaltevio.IO.Preview.ThumbnailsGenerator((global::Jaltevio.System.Template.NativeStub03*)NativeStandIn.Allocate((ulong)sizeof(global::Jaltevio.System.Template.NativeStub03))));
    }
}
