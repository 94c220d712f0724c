using System;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

using Jaltevio.Drawing;
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.ObjectSets;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.Math;
using Jaltevio.Properties;
using Jaltevio.Images.Matching;
using Jaltevio.Images.Geometry;
using Jaltevio.Images.Segmentation;
using Jaltevio.Images.Reconstruction;
using Jaltevio.ObjectSets.Skeletons;
using Jaltevio.Images.Capture;
using Jaltevio.Measurements;
using Jaltevio.System.Functions;
using Jaltevio.Core.Two;
using Jaltevio.ObjectSets.Matching;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Localization;

using FunctionMethod = Jaltevio.System.Functions.FunctionView.Method;

namespace Jaltevio.UI.One
{
	/// <summary>
	/// Provides access to the DipCS-UI library standard interface.
	/// </summary>
	public class Library : ILibrary
	{
		#region ILibrary members

		void ILibrary.Initialize()
		{
		}

		void ILibrary.Terminate()
		{
			InternalTerminate();
		}

		#endregion

		#region Public methods

		public static void Initialize()
		{
		}

		public static void Terminate()
		{
			InternalTerminate();
		}

		#endregion

		#region Static constructor

		/// <summary>
		/// Runs once, before any static member is used, so resource and translation hooks exist
		/// before the first lookup.
		/// </summary>
		static Library()
		{
			// Import resources
			ResourceManager = Resources.ResourceManager;

			// Initialize Essentials library
			Jaltevio.Core.Two.Library.Initialize();

			// Register for translation requests
			Jaltevio.Library.Translator.TranslationRequested += OnTranslationRequested;

			// Initialize PlugIn library
            if (Jaltevio.Library.Application != null)
            {
                // The interactors can only be attached after the application finishes loading its
                // functions.
                Jaltevio.Library.Application.Initialized += OnApplicationInitialized;
            }

            // Add low level keyboard input types
            FocusWatcher.LowLevelTypes.Add(typeof(VideoCameraMonitorView));
            FocusWatcher.LowLevelTypes.Add(typeof(ResolutionView));
            FocusWatcher.LowLevelTypes.Add(typeof(FunctionView));
            FocusWatcher.LowLevelTypes.Add(typeof(ObjectSetView));


        }

		#endregion

		#region Resource manager and localization methodsodos

		public static ResourceManager ResourceManager
		{
			get;
			private set;
		}

		/// <summary>
		/// Localize a string with no formatting.
		/// Localized strings are searched in the library's resource file and/or a language-specific file.
		/// </summary>
		/// <param name="text">The string to localize.</param>
		/// <returns>The localized string.</returns>
		public static string LocalizedString(string text)
		{
			TranslationOptionsEnum options = TranslationOptionsEnum.toForceEnglishTranslation;
			return LocalizedString(text, options);
		}

		/// <summary>
		/// Localize a string with no formatting.
		/// Localized strings are searched in the library's resource file and/or a language-specific file.
		/// </summary>
		/// <param name="text">The string to localize.</param>
		/// <returns>The localized string.</returns>
		public static string LocalizedString(string text, TranslationOptionsEnum options)
		{
			// Text that needs no translation returns unchanged and skips the resource lookup.
			if (Jaltevio.Library.Translator.IsTranslationNeeded(text, options) == 0) return text;

			bool tagged = (options & TranslationOptionsEnum.toNoDefault) != 0;
			bool translate = (options & TranslationOptionsEnum.toForceEnglishTranslation) != 0;

			string localized = ResourceManager.GetString(text);
			// The library's own resources take precedence; the global translator is tried only
			// when toForceEnglishTranslation is requested.
			if (localized == null && translate)
			{
				localized = Jaltevio.Library.Translator.LocalizedString(text, options);
			}

			// With toNoDefault, a failed lookup returns null instead of the input, so callers can tell
			// that nothing was found.
			return (localized != null)
				? localized
				: (tagged)
					? null
					: text;
		}

		/// <summary>
		/// Terminate DipCS-UI library
		/// </summary>
		private static void InternalTerminate()
		{
			// Unregister for translation requests
			Jaltevio.Library.Translator.TranslationRequested -= OnTranslationRequested;
		}

		/// <summary>
		/// Raw versiono of LocalizedString, for resources only.
		/// </summary>
		/// <param name="text">The string to localize.</param>
		/// <returns>The localized string.</returns>
		internal static string RawString(string text)
		{
			return text;
		}

		#endregion

		#region Help methods

		private static HelpProvider m_helpProvider;

		internal static HelpProvider GetHelpProviderCopy()
		{
			// The application's help provider is looked up once and cached; a new provider is
			// returned each time, sharing only its help file.
			if (m_helpProvider == null && Jaltevio.Library.Application != null)
			{
				HelpProvider[] providers = Jaltevio.Library.Application.Get<HelpProvider>(true);
				m_helpProvider = (providers != null && providers.Length > 0)
					? providers[0]
					: null;
			}

			if (m_helpProvider == null) return null;
			
			HelpProvider helpProvider = new HelpProvider();
			helpProvider.HelpNamespace = m_helpProvider.HelpNamespace;
			return helpProvider;
		}


		internal static void SetHelp(HelpProvider helpProvider, Control control, string topic)
		{
			if (helpProvider == null) return;

			if (string.IsNullOrEmpty(topic))
			{
				helpProvider.ResetShowHelp(control);
			}
			else
			{
				string keyword = Jaltevio.Library.LocalizedString(topic, TranslationOptionsEnum.toNoDefault | TranslationOptionsEnum.toForceEnglishTranslation | TranslationOptionsEnum.toSearchAll | TranslationOptionsEnum.toNoWarning);
				// toNoDefault makes an untranslatable topic yield null, so unknown topics leave the
				// control's help untouched.
				if (string.IsNullOrEmpty(keyword)) return;

				helpProvider.SetHelpKeyword(control, keyword);
				helpProvider.SetHelpNavigator(control, HelpNavigator.Topic);
				helpProvider.SetShowHelp(control, true);
			}
		}

		/// <summary>
		/// Uses the cached provider, which stays null until GetHelpProviderCopy has found one;
		/// until then this call does nothing.
		/// </summary>
		internal static void SetHelp(Control control, string topic)
		{
			SetHelp(m_helpProvider, control, topic);
		}

		#endregion

		#region Event handlers

		private static ThresholdInteractor m_thresholdInteractor;

		private static void OnTranslationRequested(object sender, ITranslationRequestedEventArgs e)
		{
			// Another handler already answered, so its translation is kept.
			if (e.Translated) return;
			// Resource keys store line breaks as the two characters backslash n, so the text is
			// escaped before the lookup and unescaped after.
			string translation = ResourceManager.GetObject(e.Text.Replace("\n", "\\n")) as string;
			if (translation != null)
			{
				e.Translation = translation.Replace("\\n", "\n");	// So we will be able to put eols in resource files properly
				e.Translated = true;
			}
		}

		private static void OnApplicationInitialized(object sender, EventArgs e)
		{
			Jaltevio.Scripting.IScriptableApplication scriptableApp = Jaltevio.Library.ScriptableApplication;
			if (scriptableApp != null)
			{
				// Each block attaches an interactor only when the function is registered; the
				// numbers passed give argument positions, such as image at 0 and interval at 2.
				if (FunctionView.Functions.ContainsKey("Images.Segmentation.Threshold")) // Interaction for ImageOperation (Jaltevio.Images)
				{
					FunctionMethod[] methods;
					methods = FunctionView.Functions["Images.Segmentation.Threshold"].Find(typeof(IImage), null, typeof(IIntervalD));
					foreach (FunctionMethod method in methods)
					{
						// Only the last interactor is kept in the field; the constructors are
						// called for their side effect on each method.
						m_thresholdInteractor = new ThresholdInteractor(method, 0, 2);
					}
				}
				if (FunctionView.Functions.ContainsKey("Images.Segmentation.HysteresisThreshold")) // Interaction for ImageOperation (Jaltevio.Images)
				{
					FunctionMethod[] methods;
					methods = FunctionView.Functions["Images.Segmentation.HysteresisThreshold"].Find(typeof(IImage), null, typeof(IIntervalD), typeof(IIntervalD), typeof(PredefinedNgbGraphEnum));
					foreach (FunctionMethod method in methods)
					{
						m_thresholdInteractor = new ThresholdInteractor(method, 0, 2, 3);
					}
				}
				if (FunctionView.Functions.ContainsKey("Images.Matching.Register")) // Interaction for ImageBinaryOperation (Jaltevio.Images)
				{
					FunctionMethod[] methods = FunctionView.Functions["Images.Matching.Register"].ToArray();
					foreach (FunctionMethod method in methods)
					{
						Jaltevio.Images.Matching.RegisterInteractor interactor = new Jaltevio.Images.Matching.RegisterInteractor(method, 3);
					}
				}
				if (FunctionView.Functions.ContainsKey("Images.Reconstruction.MultiFocus")) // Interaction for CompositeImageOperation (Jaltevio.Images)
				{
					FunctionMethod[] methods = FunctionView.Functions["Images.Reconstruction.MultiFocus"].Find(null, null, typeof(object));
					foreach (FunctionMethod method in methods)
					{
						MultiFocusInteractor interactor = new MultiFocusInteractor(method, 2);
					}
				}
				if (FunctionView.Functions.ContainsKey("ObjectSets.Bitmaps.Generation.Threshold")) // Interaction for ImageOperation (Jaltevio.ObjectSets)
				{
					FunctionMethod[] methods;
					methods = FunctionView.Functions["ObjectSets.Bitmaps.Generation.Threshold"].Find(typeof(IImage), null, typeof(IIntervalD));
					foreach (FunctionMethod method in methods)
					{
						m_thresholdInteractor = new ThresholdInteractor(method, 0, 2);
					}
				}
				if (FunctionView.Functions.ContainsKey("ObjectSets.Bitmaps.Generation.HysteresisThreshold")) // Interaction for ImageOperation (Jaltevio.ObjectSets)
				{
					FunctionMethod[] methods;
					methods = FunctionView.Functions["ObjectSets.Bitmaps.Generation.HysteresisThreshold"].Find(typeof(IImage), null, typeof(IIntervalD), typeof(IIntervalD), typeof(PredefinedNgbGraphEnum));
					foreach (FunctionMethod method in methods)
					{
						m_thresholdInteractor = new ThresholdInteractor(method, 0, 2, 3);
					}
				}
				if (FunctionView.Functions.ContainsKey("ObjectSets.Skeletons.TreeSkeleton"))
				{
					FunctionMethod[] methods = FunctionView.Functions["ObjectSets.Skeletons.TreeSkeleton"].ToArray();
					foreach (FunctionMethod method in methods)
					{
						TreeSkeletonFunctionInteractor interactor = new TreeSkeletonFunctionInteractor(method, 2);
					}
				}
                if (FunctionView.Functions.ContainsKey("Images.Geometry.Warp")) // ImageOperation
                {
                    FunctionMethod[] methods = FunctionView.Functions["Images.Geometry.Warp"].ToArray();
                    foreach (FunctionMethod method in methods)
                    {
                        WarpInteractor interactor = new WarpInteractor(method, 0, 2);
                    }
                }
            }
			// This registration sits outside the scriptable-application check, so it runs even
			// when ScriptableApplication is null.
			if (FunctionView.Functions.ContainsKey("ObjectSets.Matching.Register")) // CompositObjectSetOperation
			{
				FunctionMethod[] methods = FunctionView.Functions["ObjectSets.Matching.Register"].ToArray();
				foreach (FunctionMethod method in methods)
				{
					Jaltevio.ObjectSets.Matching.RegisterInteractor interactor = new Jaltevio.ObjectSets.Matching.RegisterInteractor(method, 3);
				}
			}
		}

		#endregion
	}
}
