/*
 * Provides this assembly's startup and shutdown hooks and its string localization. The static
 * constructor does all setup once, the first time any static member is used or an instance is
 * created, which is why the Initialize methods can be empty. It loads this assembly's resource
 * manager, initializes Jaltevio.Library, registers one default thumbnail generator, registers
 * to-string converters for Point, Size and BoxD, and subscribes to the shared translator's
 * TranslationRequested event. LocalizedString and that event handler both look up text in the same
 * resources. Terminate undoes the subscription and the thumbnail registration; the static
 * constructor does not run again in the same process, so this setup is not restored afterwards.
 */
using System;
using System.Drawing;
using System.Resources;

namespace Jaltevio.Core.Two
{
    using IO.Preview;
    using Jaltevio.System;
    using Microsoft.VisualBasic;

    /// <summary>
    /// Represents the <see cref="Jaltevio.Library"/>.
    /// </summary>
    public class Library : ILibrary
    {
        /// <summary>
        /// Empty because creating the instance has already run the static constructor, which did
        /// all the setup.
        /// </summary>
        void ILibrary.Initialize()
        {
        }

        /// <summary>
        /// Shares InternalTerminate with the static Terminate, so either entry point releases the
        /// same registrations.
        /// </summary>
        void ILibrary.Terminate()
        {
            InternalTerminate();
        }

        #region Methods

        /// <summary>
        /// Initializes this static class.
        /// </summary>
        public static void Initialize()
        {
        }

        /// <summary>
        /// Terminates this static class.
        /// </summary>
        public static void Terminate()
        {
            // After this, the translator no longer consults this assembly's resources and the
            // default thumbnail generator is no longer in the shared list.
            InternalTerminate();
        }

        #endregion

        #region Constructor

        static Library()
        {
            // Assigned first because LocalizedString and OnTranslationRequested read it through
            // ResourceManager.
            m_resourceManager = Properties.Resources.ResourceManager;

            // Kept in a field so InternalTerminate can remove the same instance that is added to
            // the shared list below.
            m_defaultThumbnailsGenerator = new DefaultThumbnailsGenerator();

            // initialize dependencies
            Jaltevio.Library.Initialize();

            IO.Preview.Globals.ThumbnailsGenerators.Add(m_defaultThumbnailsGenerator);

            // string conversion handling
            System.StringConversionHelper.RegisterToString(
                typeof(global::System.Drawing.Point),
                typeof(System.ConversionHelper).GetMethod(
                    "PointToString",
                    global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Static)
            );
            // The method is found by its name string, so the name must match the non-public static
            // method in ConversionHelper exactly.
            System.StringConversionHelper.RegisterToString(
                typeof(global::System.Drawing.Size),
                typeof(System.ConversionHelper).GetMethod(
                    "SizeToString",
                    global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Static)
            );
            System.StringConversionHelper.RegisterToString(
                typeof(Geometry.BoxD),
                typeof(System.ConversionHelper).GetMethod(
                    "BoxDToString",
                    global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Static)
            );

            // translation
            Jaltevio.Library.Translator.TranslationRequested += OnTranslationRequested;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set once by the static constructor; the property has no setter.
        /// </summary>
        private static ResourceManager m_resourceManager;
        /// <summary>
        /// Gets the resource manager.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get { return m_resourceManager; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Localizes a given string.
        /// </summary>
        /// <param name="text">The string to be localized.</param>
        /// <returns>A localized string.</returns>
        public static string LocalizedString(string text)
        {
            // The default options force an English translation, so on a resource miss the
            // one-argument form also asks Jaltevio.Library.Translator.
            const System.Localization.TranslationOptionsEnum options =
                System.Localization.TranslationOptionsEnum.toForceEnglishTranslation;
            return LocalizedString(text, options);
        }

        /// <summary>
        /// Localizes a given string.
        /// </summary>
        /// <param name="text">String to be localized.</param>
        /// <param name="options">Localization options.</param>
        /// <returns>A localized string.</returns>
        public static string LocalizedString(string text, System.Localization.TranslationOptionsEnum options)
        {
            // check if translation is needed
            if (Jaltevio.Library.Translator.IsTranslationNeeded(text, options) == 0)
            {
                // When the translator reports that no translation is needed, the text comes back
                // without a resource lookup.
                return text; // original text
            }

            // With toNoDefault set, a string found in neither source gives null instead of the
            // original text.
            bool ignore_original =
                (options & System.Localization.TranslationOptionsEnum.toNoDefault)
                != System.Localization.TranslationOptionsEnum.None;
            bool force = (options & System.Localization.TranslationOptionsEnum.toForceEnglishTranslation)
                          != System.Localization.TranslationOptionsEnum.None;

            // try local translation elements
            string new_text = ResourceManager.GetString(text);

            // try lib 1 translation elements
            if (new_text == null)
            {
                // Without the force flag, a resource miss skips the shared translator and goes
                // straight to the null-or-original choice below.
                if (force)

                {
                    new_text = Jaltevio.Library.Translator.LocalizedString(text, options);
                }
            }

            if (new_text == null)
            {
                // Example: with default options, a text that is missing from both sources and has
                // toNoDefault unset is returned unchanged.
                if (ignore_original)
                {
                    return null;
                }
                else
                {
                    return text;
                }
            }
            else
            {
                return new_text;
            }
        }

        /// <summary>
        /// Returns its argument unchanged, with no lookup.
        /// </summary>
        internal static string RawString(string text)
        {
            return text;
        }

        private static void InternalTerminate()
        {
            Jaltevio.Library.Translator.TranslationRequested -= OnTranslationRequested;

            IO.Preview.Globals.ThumbnailsGenerators.Remove(m_defaultThumbnailsGenerator);
        }

        /// <summary>
        /// Lets this assembly's resources answer translation requests raised anywhere through the
        /// shared translator.
        /// </summary>
        private static void OnTranslationRequested(object sender,
            Jaltevio.System.Localization.ITranslationRequestedEventArgs e)
        {
            // A request that another handler has already answered is left as it is.
            if (e.Translated)
            {
                return;
            }

            // Resource keys hold a newline as the two characters backslash and n, so the text is
            // escaped before lookup; "A\nB" is looked up as "A\\nB".
            string new_text = ResourceManager.GetString(e.Text.Replace("\n", "\\n"));

            if (new_text != null)
            {
                // Converts the stored escapes back into real newlines before handing the
                // translation to the caller.
                e.Translation = new_text.Replace("\\n", "\n");

                e.Translated = true;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Created and registered by the static constructor, and removed again by
        /// InternalTerminate.
        /// </summary>
        static DefaultThumbnailsGenerator m_defaultThumbnailsGenerator;

        #endregion
    }
}
