// Stand-in half of the engine's file reader (Jaltevio.IO.Reader): the engine's bitmap reader, which
// reads the files of the formats System.Drawing reads into an image over the file's .NET bitmap,
// grey when every pixel of the file is grey.
namespace Jaltevio.IO
{
    using global::System;
    using global::Jaltevio.System;

    public partial class Reader
    {
        private readonly IStringCollection m_extensions = BitmapFormats.Extensions();
        private IWriter m_writer;

        public virtual string Description
        {
            get { return "Bitmap"; }
        }

        public virtual Type Type
        {
            get { return typeof(global::Jaltevio.Images.IImage); }
        }

        public virtual IStringCollection Extensions
        {
            get { return m_extensions; }
        }

        public virtual IWriter Writer
        {
            get { return m_writer; }
            set { m_writer = value; }
        }

        public virtual object Read(string fileName)
        {
            return Read(fileName, ConversionOptionsEnum.Default, null);
        }

        public virtual object Read(string fileName, ConversionOptionsEnum conversionOptions)
        {
            return Read(fileName, conversionOptions, null);
        }

        public virtual object Read(string fileName, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties)
        {
            global::Jaltevio.Images.Image image = new global::Jaltevio.Images.Image();
            Read(fileName, image, conversionOptions);
            return image;
        }

        public virtual void Read(string fileName, object target)
        {
            Read(fileName, target, ConversionOptionsEnum.Default);
        }

        public virtual void Read(string fileName, object target, ConversionOptionsEnum conversionOptions)
        {
            ((global::Jaltevio.Images.IImage)target).SetBitmap(new global::Jaltevio.Images.Bitmap(BitmapFormats.Load(fileName)));
        }
    }
}
