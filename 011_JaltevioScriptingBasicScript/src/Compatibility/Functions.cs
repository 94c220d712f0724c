using Jaltevio.Images;

namespace Jaltevio.Scripting.BasicScript.Compatibility
{
    /// <summary>
    /// The script functions kept under their former names, which the current ones build on.
    /// </summary>
    [FunctionsClass("")]
    public class Functions
    {
        /// <summary>Shows the given image in the application.</summary>
        public static void AphImgShow(IImage image)
        {
            // The application shows the images of its collection.
            if (!Jaltevio.Library.ScriptableApplication.Images.Contains(image))
            {
                Jaltevio.Library.ScriptableApplication.Images.Add(image);
            }
        }

        /// <summary>Returns the image of the application with the specified name.</summary>
        public static IImage AphImg(string name)
        {
            foreach (IImage image in Jaltevio.Library.ScriptableApplication.Images)
            {
                if (image.Name().DefaultLocalizedString == name)
                {
                    return image;
                }
            }
            throw new Jaltevio.System.Exception(string.Format(Jaltevio.Library.LocalizedString("BasicScript.Invalid image name '{0}'"), name));
        }
    }
}
