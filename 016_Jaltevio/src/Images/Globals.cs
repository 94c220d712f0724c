
/*
 * Static image settings whose getters and setters pass straight through to paired Module1 calls,
 * so the values live there and not in this class, plus one shared image cache created lazily here.
 */
namespace Jaltevio.Images
{
    public class Globals
    {
        public static bool InitializeBitmapsToZero
        {
            get
            {
                return Module1.bpnc();
            }
            set
            {
                Module1.bpnb(value);
            }
        }

        public static bool UseMemorySavingImageView
        {
            get
            {
                return Module1.bpna();
            }
            set
            {
                Module1.bpmz(value);
            }
        }

        public static bool UseImageBoundsOnly
        {
            get
            {
                return Module1.bpmy();
            }
            set
            {
                Module1.bpmx(value);
            }
        }

        public static bool ClipImageView
        {
            get
            {
                return Module1.bpmw();
            }
            set
            {
                Module1.bpmv(value);
            }
        }

        /// <summary>
        /// Typed long, so sizes beyond the int range, such as 3 GiB (3,221,225,472 bytes), pass
        /// through this property without narrowing.
        /// </summary>
        public static long MaximumImageSizeInBytes
        {
            get
            {
                return Module1.bpmt();
            }
            set
            {
                Module1.bpms(value);
            }
        }

        /// <summary>
        /// The read is narrowed to ushort before casting to the public enum, so the enum's values
        /// must fit in 16 bits and match Jaltevio_.Images.ImageViewerInterpolationTypeEnumTag one
        /// for one.
        /// </summary>
        public static Jaltevio.Images.ImageViewerInterpolationTypeEnum DefaultImageViewerInterpolationType
        {
            get
            {
                return (Jaltevio.Images.ImageViewerInterpolationTypeEnum)(ushort)Module1.bpmr();
            }
            set
            {
                // The setter casts the public enum straight to the tag type, without the ushort
                // step the getter uses.
                Module1.bpmq((Jaltevio_.Images.ImageViewerInterpolationTypeEnumTag)value);
            }
        }

        /// <summary>
        /// Backing field for ImageCache; it stays null until that property is first read.
        /// </summary>
        private static ImageCache m_imageCache;

        /// <summary>
        /// The cache of the images read, shared by the program.
        /// </summary>
        public static IImageCache ImageCache
        {
            get
            {
                // The cache is created on first read and the same instance is returned afterward;
                // this class never replaces or clears it.
                if (m_imageCache == null)
                {
                    m_imageCache = new ImageCache();
                }
                return m_imageCache;
            }
        }
    }
}
