/*
 * Registers conversion entry points for one reconstruction options type, and declares the
 * script-visible function classes for many image-processing groups, each tagged with a group name
 * and the "Aph4Img" functions-class attribute. Most of the working code turns a Windows Forms
 * control or an image view into an image. The control is rendered to a GDI+ bitmap, cropped to its
 * client size, wrapped as an image tagged BGR, and copied into the caller's output image. Other
 * functions change an image's color space, numeric type or category in place by mapping fixed
 * symbol strings to library values, and throw a localized exception on names they do not
 * recognize.
 */
using Jaltevio.Images;
using Jaltevio.Images.Reconstruction;
using Jaltevio.Interop;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Functions;
using Jaltevio.System.Functions.Rules;
using System.ComponentModel;

namespace Jaltevio.Interop
{
    /// <summary>
    /// Conversion registration code for <see cref="MultiFocusFromSharpnessOptions"/>.
    /// </summary>
    internal class MultiFocusFromSharpnessOptionsRegistration : IConversionRegistration
    {
        /// <summary>
        /// Builds two unmanaged function pointers to static methods of Module1 and passes them as
        /// nint values to Converter.Register, together with the type's "::"-separated name and its
        /// dotted .NET name.
        /// </summary>
        public static unsafe void Register()
        {
            nint ToAny;
            // The delegate* cast fixes the exact signature the address is taken with: an Any
            // pointer and an object in, and an Any pointer out.
            nint FromAny = (nint)(delegate*<Jaltevio_.System.Any*, object, Jaltevio_.System.Any*>)&global::Module1.MultiFocusFromSharpnessOptionsFactory;

            // This target has a different signature from FromAny: it takes an Any pointer and
            // returns an object.
            ToAny = (nint)(delegate*<Jaltevio_.System.Any*, object>)&global::Module1.MultiFocusFromSharpnessOptionsFactoryAny;
            // Registration needs both pointers assigned first, which is why ToAny is declared
            // without a value and filled in just above.
            Converter.Register("Jaltevio::Images::Reconstruction::MultiFocusFromSharpnessOptions", "Jaltevio.Images.Reconstruction.MultiFocusFromSharpnessOptions", ToAny, FromAny);
        }
    }
}

namespace Jaltevio.Images.Color.Conversion
{
    /// <summary>
    /// The group name and the functions-class attribute are the only members here; they place this
    /// class's functions under "Images.Color.Conversion" for the scripting layer.
    /// </summary>
    [Jaltevio.System.Functions.GroupAttribute("Images.Color.Conversion")]
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    public class Functions
    {
        #region Image.SetColorSpace
        /// <summary>
        /// Attaches these symbols to parameter index 1 (colorSpaceSymbol). FixedList = false marks
        /// the list as not fixed, so a caller's string is not restricted to these ten before it
        /// reaches the ColorSpaces lookup.
        /// </summary>
        [Jaltevio.System.StringListAttribute(
            1,
            new string[] {
                "RGB",
                "BGR",
                "RGBA",
                "BGRA",
                "HSI",
                "YUV",
                "Lab",
                "YIQ",
                "LCH",
                "XYZ"
            },
            FixedList = false
        )]
        [Description("Change the color space of a color image")]
        public static void SetColorSpace(Jaltevio.Images.IImage image, string colorSpaceSymbol)
        {
            Jaltevio.Images.Color.IColorFormat colorFormat;

            // The "as" cast gives null when the image's format is not an IColorFormat, for example
            // a grey or binary format, instead of throwing.
            colorFormat = image.Format as Jaltevio.Images.Color.IColorFormat;

			// A non-color image stops here with the localized "Color image expected" message,
			// before any lookup is done.
			if (colorFormat == null)
				throw new global::System.Exception(Jaltevio.Library.LocalizedString("Color image expected"));

			// Replaces the color space on the image's own format object. The symbol is used
			// directly as the key into the global ColorSpaces table, and nothing is returned.
			colorFormat.ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces[colorSpaceSymbol];
        }
        #endregion
    }
}

namespace Jaltevio.Images.Color.Utility
{
    /// <summary>
    /// Carries only the group and functions-class attributes, under "Images.Color.Utility".
    /// </summary>
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    [Jaltevio.System.Functions.GroupAttribute("Images.Color.Utility")]
    public class Functions
    {
    }
}

namespace Jaltevio.Images.Arithmetic
{
	/// <summary>
	/// Arithmetic functions class.
	/// </summary>
	[Jaltevio.System.Functions.GroupAttribute("Images.Arithmetic")]
	[Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
	public partial class Functions
	{
    }
}

namespace Jaltevio.Images.EdgeDetection
{
	/// <summary>
	/// Image analyzing functions.
	/// </summary>
	[Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
	[Jaltevio.System.Functions.GroupAttribute("Images.EdgeDetection")]
	public partial class Functions
	{
        /// <summary>
        /// DefaultOverload marks this three-argument form as the default choice among the overloads
        /// of this name. AxesProvider takes the arguments 2 and 0.
        /// </summary>
        [Jaltevio.System.Functions.DefaultOverloadAttribute]
		[NewImageAllowed(1)]
        [global::System.ComponentModel.Description("Gradient based on the average color distance, using the default color distance")]
        [Jaltevio.Geometry.AxesProviderAttribute(2, 0)]
        [Jaltevio.System.Functions.Rules.RulesAttribute("AverageColorDistanceGradientRules")]
        public static void AverageColorDistanceGradient(Jaltevio.Images.IImage inIm, Jaltevio.Images.IImage outIm, Jaltevio.Geometry.IKernel kernel)
        {
            // Forwards to the four-argument overload with null in the third position. The
            // Description above labels this case as using the default color distance.
            AverageColorDistanceGradient(inIm, outIm, null, kernel);
        }
    }
}

namespace Jaltevio.Images.Enhancement
{
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    [Jaltevio.System.Functions.GroupAttribute("Images.Enhancement")]
    public partial class Functions
    { 
    }
}

namespace Jaltevio.Images.Filtering
{
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    [Jaltevio.System.Functions.GroupAttribute("Images.Filtering")]
    public partial class Functions
    {
    }
}

namespace Jaltevio.Images.Frequency
{
    [Jaltevio.System.Functions.GroupAttribute("Images.Frequency")]
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    public class Functions
    {
    }
}

namespace Jaltevio.Images.Geometry
{
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    [Jaltevio.System.Functions.GroupAttribute("Images.Geometry")]
    public partial class Functions
    {
    }
}

namespace Jaltevio.Images.Logic
{
	/// <summary>
	/// Logic functions class.
	/// </summary>
	[Jaltevio.System.Functions.GroupAttribute("Images.Logic")]
	[Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
	public partial class Functions
	{
    }
}

namespace Jaltevio.Images.Matching
{
    [Jaltevio.System.Functions.GroupAttribute("Images.Matching")]
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    public partial class Functions
    {
    }
}

namespace Jaltevio.Images.Math
{
	/// <summary>
	/// Math functions class.
	/// </summary>
	[Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
	[Jaltevio.System.Functions.GroupAttribute("Images.Math")]
	public partial class Functions
	{
    }
}

namespace Jaltevio.Images.Measurements
{
    [Jaltevio.System.Functions.GroupAttribute("Images.Measurements")]
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    public partial class Functions
    {
    }
}

namespace Jaltevio.Images.Morphology.Basic
{
    [Jaltevio.System.Functions.GroupAttribute("Images.Morphology.Basic")]
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    public class Functions
    {
    }
}

namespace Jaltevio.Images.Morphology.Distance
{
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    [Jaltevio.System.Functions.GroupAttribute("Images.Morphology.Distance")]
    public class Functions
    {
    }
}

namespace Jaltevio.Images.Morphology.Enhancement
{
    [Jaltevio.System.Functions.GroupAttribute("Images.Morphology.Enhancement")]
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    public class Functions
    {
    }
}

namespace Jaltevio.Images.Morphology.Features
{
    [Jaltevio.System.Functions.GroupAttribute("Images.Morphology.Features")]
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    public class Functions
    {
    }
}

namespace Jaltevio.Images.Morphology.Filtering
{
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    [Jaltevio.System.Functions.GroupAttribute("Images.Morphology.Filtering")]
    public class Functions
    {
    }
}

namespace Jaltevio.Images.Morphology.Geodesy
{
    [Jaltevio.System.Functions.GroupAttribute("Images.Morphology.Geodesy")]
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    public partial class Functions
    {
    }
}

namespace Jaltevio.Images.Morphology.OpeningClosing
{
    [Jaltevio.System.Functions.GroupAttribute("Images.Morphology.OpeningClosing")]
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    public partial class Functions
    {
    }
}

namespace Jaltevio.Images.Morphology.Segmentation
{
    [Jaltevio.System.Functions.GroupAttribute("Images.Morphology.Segmentation")]
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    public partial class Functions
    {
    }
}

namespace Jaltevio.Images.Morphology.Skeleton
{
    [Jaltevio.System.Functions.GroupAttribute("Images.Morphology.Skeleton")]
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    public class Functions
    {
    }
}

namespace Jaltevio.Images.Segmentation
{
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    [Jaltevio.System.Functions.GroupAttribute("Images.Segmentation")]
    public partial class Functions
    {
    }
}

namespace Jaltevio.Images.Utility
{
    /// <summary>
    /// Functions that allow conversion to and from standard image formats.
    /// </summary>
    [Jaltevio.Scripting.BasicScript.FunctionsClassAttribute("Aph4Img")]
    [Jaltevio.System.Functions.GroupAttribute("Images.Utility")]
    public partial class Functions
    {
		#region ImageView utilities

		/// <summary>
		/// With actualSize true, the view's contents are redrawn at the data's own size in a hidden
		/// view and captured. With actualSize false, the view is captured as it appears on screen.
		/// </summary>
		public static void ToImage(IImageView imageView, IImage outIm, bool actualSize)
		{
			if (actualSize == true)
			{
				// If there are no viewables, nothing is drawn and outIm is left unchanged, with no
				// error.
				if (imageView.Viewables().Length > 0)
				{
					ImageView offscreenView = new ImageView();
					// The offscreen view takes its size from the first viewable's data bounds,
					// truncated by the int cast. For example, bounds of 640.7 by 480.2 give a 640
					// by 480 view.
					offscreenView.Width = (int)imageView.Viewables()[0].DataBounds.Width;
					offscreenView.Height = (int)imageView.Viewables()[0].DataBounds.Height;
					// Both scroll bars are turned off so that no scroll bar is drawn into the
					// capture.
					offscreenView.HScrollBarVisible = Jaltevio.Windows.ScrollBarVisibleEnum.sbvNever;
					offscreenView.VScrollBarVisible = Jaltevio.Windows.ScrollBarVisibleEnum.sbvNever;

					Jaltevio.Windows.IViewable b;

					// Every viewable from the source view is added to the offscreen view, in the
					// order Viewables() returns them.
					Jaltevio.Windows.IViewable[] viewables = imageView.Viewables();
					for (int i = 0; i < viewables.Length; i++)
					{
						b = viewables[i];
						offscreenView.Data.Add(b);
					}

					// The zoom rectangle runs from (0,0) to the view's width and height, so it
					// spans exactly the pixel extent chosen above.
					Jaltevio.Drawing.RectangleD zoomRectangle = new Jaltevio.Drawing.RectangleD(0.0, 0.0, (double)offscreenView.Width, (double)offscreenView.Height);
					offscreenView.ZoomRectangle = zoomRectangle;

					// The cast assumes the captured image has a color format. It is tagged BGR
					// because GDI+ bitmaps store each pixel with the blue byte first.
					Jaltevio.Images.Image image = new Jaltevio.Images.Image(ControlToBitmap(offscreenView, true));
					((Jaltevio.Images.Color.IColorFormat)image.Format).ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["BGR"];
					// The result is copied into outIm before the offscreen view and the temporary
					// image are disposed, since neither is kept.
					Copy(image, outIm);
					offscreenView?.Dispose();
					image?.Dispose();
				}
			}
			else
			{
				// This cast needs the view object to be a Control; otherwise it throws
				// InvalidCastException.
				ToImage((global::System.Windows.Forms.Control)imageView, outIm);
			}
		}

		#endregion

		#region Control utilities

		/// <summary>
		/// Captures the control's client area as it is drawn now, tags it BGR and copies it into
		/// outIm. The temporary image is disposed afterwards.
		/// </summary>
		public static void ToImage(global::System.Windows.Forms.Control control, IImage outIm)
		{
			Jaltevio.Images.Image image = new Jaltevio.Images.Image(ControlToBitmap(control, true));

			((Jaltevio.Images.Color.IColorFormat)image.Format).ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["BGR"];

			Copy(image, outIm);
			image?.Dispose();
		}

		#endregion

		#region Image.SetType

		/// <summary>
		/// Name32 gives the function the script name "Image Utilities.Utilities.ImgSetType". The
		/// string list offers the nine names that the body below accepts.
		/// </summary>
		[Jaltevio.System.Functions.Name32Attribute("Image Utilities.Utilities.ImgSetType")]
		[Jaltevio.System.StringListAttribute(1, new string[] { "UnsignedInt8", "UnsignedInt16", "UnsignedInt32", "SignedInt8", "SignedInt16", "SignedInt32", "Float32", "Float64", "Complex32" })]
		[Description("Change the pixel data type of an image")]
		public static void SetType(Jaltevio.Images.IImage image, string typeName)
		{
			// The names are compared case-sensitively and each maps to one numeric type: Float32
			// goes to ntFloat, Float64 to ntDouble and Complex32 to ntComplexF. Any other string
			// throws "Invalid type". Only the format's type field is set here.
			if (typeName == "UnsignedInt8")
				image.Format.NumericType = NumericTypeEnum.ntUInt8;
			else if (typeName == "UnsignedInt16")
				image.Format.NumericType = NumericTypeEnum.ntUInt16;
			else if (typeName == "UnsignedInt32")
				image.Format.NumericType = NumericTypeEnum.ntUInt32;
			else if (typeName == "SignedInt8")
				image.Format.NumericType = NumericTypeEnum.ntInt8;
			else if (typeName == "SignedInt16")
				image.Format.NumericType = NumericTypeEnum.ntInt16;
			else if (typeName == "SignedInt32")
				image.Format.NumericType = NumericTypeEnum.ntInt32;
			else if (typeName == "Float32")
				image.Format.NumericType = NumericTypeEnum.ntFloat;
			else if (typeName == "Float64")
				image.Format.NumericType = NumericTypeEnum.ntDouble;
			else if (typeName == "Complex32")
				image.Format.NumericType = NumericTypeEnum.ntComplexF;
			else
				throw new global::System.Exception(Jaltevio.Library.LocalizedString("Invalid type"));
		}

		#endregion

		#region Image.SetClass

        /// <summary>
        /// The seven offered names match the seven branches below one-to-one. Name32 gives the
        /// function the script name "ImgSetClass".
        /// </summary>
        [Jaltevio.System.StringListAttribute(
            1,
            new string[] {
                "Grey",
                "Binary",
                "Label",
                "Color",
				"Edge",
				"Complex",
				"Frequency"
            }
        )]
        [Description("Change the class of an image")]
		[Jaltevio.System.Functions.Name32Attribute("Image Utilities.Utilities.ImgSetClass")]
        public static void SetClass(Jaltevio.Images.IImage inIm, string category)
        {
            // The cast with "as" gives null for any IImage that is not a Jaltevio.Images.Image, so
            // such inputs fail with a null reference instead of the "Invalid class" error. Names
            // are compared case-sensitively.
            if (category == "Grey")
                (inIm as Jaltevio.Images.Image).SetCategory(Jaltevio.Images.PredefinedImageCategoryEnum.picGrey);
            else if (category == "Binary")
                (inIm as Jaltevio.Images.Image).SetCategory(Jaltevio.Images.PredefinedImageCategoryEnum.picBinary);
            else if (category == "Label")
                (inIm as Jaltevio.Images.Image).SetCategory(Jaltevio.Images.PredefinedImageCategoryEnum.picLabel);
            else if (category == "Color")
                (inIm as Jaltevio.Images.Image).SetCategory(Jaltevio.Images.PredefinedImageCategoryEnum.picColor);
            else if (category == "Edge")
                (inIm as Jaltevio.Images.Image).SetCategory(Jaltevio.Images.PredefinedImageCategoryEnum.picEdge);
            else if (category == "Complex")
                (inIm as Jaltevio.Images.Image).SetCategory(Jaltevio.Images.PredefinedImageCategoryEnum.picComplex);
            else if (category == "Frequency")
                (inIm as Jaltevio.Images.Image).SetCategory(Jaltevio.Images.PredefinedImageCategoryEnum.picFrequency);
            else
                throw new global::System.Exception(Jaltevio.Library.LocalizedString("Invalid class"));
        }

		#endregion

		#region Utilites

		/// <summary>
		/// DrawToBitmap renders the whole control, including borders and the title area, into a
		/// bitmap of the control's full size. The crop step then reduces it to the client size.
		/// </summary>
		private static global::System.Drawing.Bitmap ControlToBitmap(global::System.Windows.Forms.Control control, bool clientRectOnly)
		{
			// Create a bitmap the size of the control
			global::System.Drawing.Bitmap bitmap = new global::System.Drawing.Bitmap(control.Width, control.Height);

			// Transfer the contents of the control to the bitmap
			control.DrawToBitmap(bitmap, new global::System.Drawing.Rectangle(new global::System.Drawing.Point(0, 0), control.Size));

			// Only the contents of the clientRect are returned, crop the bitmap to the client size
			if (clientRectOnly == true)
			{
				// Example: a 300 by 200 control with a 284 by 161 client area gives a 284 by 161
				// bitmap that holds the top-left part of the full render.
				bitmap = ResizeBitmap(bitmap, control.ClientSize);
			}
			return bitmap;
		}

		/// <summary>
		/// Crops rather than scales. The source is drawn at its own size at the origin of a new
		/// bitmap of the target size, so pixels beyond the target are clipped. If the target is
		/// larger, its extra area is left without drawn content.
		/// </summary>
		private static global::System.Drawing.Bitmap ResizeBitmap(global::System.Drawing.Bitmap bitmap, global::System.Drawing.Size size)
		{
			global::System.Drawing.Graphics graphics = null;
			global::System.Drawing.Bitmap newBitmap = null;

			// When the sizes already match, the input bitmap itself is returned and no copy is
			// made.
			if (!bitmap.Size.Equals(size))
			{
				newBitmap = new global::System.Drawing.Bitmap(size.Width, size.Height);
				graphics = global::System.Drawing.Graphics.FromImage(newBitmap);
				// The width and height passed here are the source's own, which is why the draw
				// clips instead of stretching to the new size.
				graphics.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
				graphics?.Dispose();
				return newBitmap;
			}
			return bitmap;
		}

		#endregion
	}
}
