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
    }
}
