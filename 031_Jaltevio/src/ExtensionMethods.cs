/*
 * Static extension helpers in three groups: localizing strings by forwarding to Jaltevio.Library,
 * running delegates on a UI thread, and typed getters and setters for extended properties that
 * ExtendedPropertiesHelper keeps under fixed LIString keys. Image ROI, palette and origin are
 * stored as copiable and persistent, while the display flags are stored with no features. Getters
 * cast with as, so a missing or wrongly typed value comes back as null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Jaltevio;
using Jaltevio.IO;
using Jaltevio.Math;
using Jaltevio.Core;
using Jaltevio.System;
using Jaltevio.Drawing;
using Jaltevio.Windows;
using Jaltevio.ObjectSets;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.System.Functions;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Localization;
using Exception = System.Exception;

namespace Jaltevio
{
	public static class ExtensionMethods
	{
		#region String extensions

		public static string LocalizedString(this string text)
		{
			return Jaltevio.Library.LocalizedString(text);
		}

		public static string LocalizedString(this string text, TranslationOptionsEnum options)
		{
			return Jaltevio.Library.LocalizedString(text, options);
		}

		#endregion

		#region Control extensions

		/// <summary>
		/// Each getter and setter pair must use the same key object to reach the same stored value.
		/// </summary>
		private static LIString m_namePropertyName = new LIString("Property.Object.Name");
		private static LIString m_roiPropertyName = new LIString("Property.Image.ROI");
		private static LIString m_palettePropertyName = new LIString("Property.Image.Palette");
		private static LIString m_originPropertyName = new LIString("Property.Image.Origin");

		/// <summary>
		/// Only consulted on the last fallback in UIThread; off by default.
		/// </summary>
		private static bool m_warnCrossThreadInvocation = false;

		public static bool WarnCrossThreadInvocation
		{
			get { return m_warnCrossThreadInvocation; }
			set { m_warnCrossThreadInvocation = value; }
		}

		/// <summary>
		/// Invoke blocks the caller until the UI thread has run the code. Invoke needs a window
		/// handle, so when the control has none the first form found through the application is
		/// used instead; with no application or no form, the code runs on the calling thread, after
		/// an optional warning.
		/// </summary>
		public static void UIThread(this Control control, Action code)
		{
			if (control.IsHandleCreated)
			{
				if (control.InvokeRequired)
				{
					control.Invoke(code);
				}
				else
				{
					code.Invoke();
				}
			}
			else
			{
				if (Library.Application != null)
				{
					Form[] forms = Library.Application.Get<Form>(true);
					if (forms != null && forms.Length > 0)
					{
						if (forms[0].InvokeRequired)
						{
							forms[0].Invoke(code);
						}
						else
						{
							code.Invoke();
						}
						return;
					}
				}

				if (WarnCrossThreadInvocation)
				{
					Library.ErrorManager.Warn(new Exception("Potential cross thread invocation"), WarningLevelEnum.wlMedium);
				}

				code.Invoke();
			}
		}

		/// <summary>
		/// Unlike UIThread there is no fallback: only the control's own InvokeRequired decides
		/// whether to marshal.
		/// </summary>
		public static void UIThreadInvoke(this Control control, Action code)
		{
			if (control.InvokeRequired)
			{
				control.Invoke(code);
			}
			else
			{
				code.Invoke();
			}
		}

		#endregion

		#region Extended properties extensions

		public static LIString Name(this object obj)
		{
			// An explicitly stored name wins; an attribute's name is only composed when none is
			// stored.
			LIString name = ExtendedPropertiesHelper.Name[obj];
			if (name != null)
			{
				return name;
			}
			else if (obj is IAttribute)
			{
				IAttribute attr = obj as IAttribute;
				// When the object set has no name, the attribute's own name is used alone.
				LIString setName = Name(attr.ObjectSet);
				if (setName == null)
				{
					return attr.Name;
				}
				// Example: a set named Cells and an attribute named Area give Cells.Area, built
				// from the localized texts of both names.
				string objectName = setName.LocalizedString;
				string propertyName = attr.Name.LocalizedString;
				return new LIString(objectName + '.' + propertyName, false);
			}
			else
			{
				return null;
			}
		}

		public static void SetName(this object obj, LIString name)
		{
			ExtendedPropertiesHelper.Name[obj] = name;
		}

		public static IShapeSet ROI(this IImage image)
		{
			return ExtendedPropertiesHelper.Value[image, m_roiPropertyName] as IShapeSet;
		}

		public static void SetROI(this IImage image, IShapeSet value)
		{
			// Copiable and persistent are the same features used for the palette and origin, so
			// all three image properties are stored alike.
			ExtendedPropertiesHelper.SetValue(image, m_roiPropertyName, value, ExtendedPropertyFeaturesEnum.epfCopiable | ExtendedPropertyFeaturesEnum.epfPersistent);
		}

		public static IPalette Palette(this IImage image)
		{
			return ExtendedPropertiesHelper.Value[image, m_palettePropertyName] as IPalette;
		}

		public static void SetPalette(this IImage image, IPalette value)
		{
			ExtendedPropertiesHelper.SetValue(image, m_palettePropertyName, value, ExtendedPropertyFeaturesEnum.epfCopiable | ExtendedPropertyFeaturesEnum.epfPersistent);
		}

		public static ICoordinates Origin(this IImage image)
		{
			return ExtendedPropertiesHelper.Value[image, m_originPropertyName] as ICoordinates;
		}

		public static void SetOrigin(this IImage image, ICoordinates value)
		{
			ExtendedPropertiesHelper.SetValue(image, m_originPropertyName, value, ExtendedPropertyFeaturesEnum.epfCopiable | ExtendedPropertyFeaturesEnum.epfPersistent);
		}

		private static LIString m_showInTitleBarPropertyName = new LIString("Property.Object.ShowInTitleBar");
		private static LIString m_showInViewersViewPropertyName = new LIString("Property.Object.ShowInViewersView");

		/// <summary>
		/// Sets a value indicating whatever the object's will be shown in title or not
		/// </summary>
		/// <param name="obj"></param>

		public static void SetShowInTitleBar(this object obj, bool value)
		{
			// Stored with no features, unlike the image properties above.
			ExtendedPropertiesHelper.SetValue(obj, m_showInTitleBarPropertyName, value, ExtendedPropertyFeaturesEnum.epfNone);
		}

		/// <summary>
		/// Gets a value indicating whatever the object's will be shown in title or not
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static bool ShowInTitleBar(this object obj)
		{
			object v = ExtendedPropertiesHelper.Value[obj, m_showInTitleBarPropertyName];
			// An unset flag counts as true, so objects show in the title bar unless explicitly
			// hidden.
			return v == null || (bool)v;
		}

		/// <summary>
		/// Sets a value indicating whatever the object's will be shown in viewers view or not
		/// </summary>
		/// <param name="obj"></param>
		public static void SetShowInViewersView(this object obj, bool value)
		{
			// Stored with no features, like the title-bar flag.
			ExtendedPropertiesHelper.SetValue(obj, m_showInViewersViewPropertyName, value, ExtendedPropertyFeaturesEnum.epfNone);
		}

		private static LIString m_categoryPropertyName = new LIString("Property.Image.Category");
		public static LIString Category(this Images.IImage image)
		{
			// Returns null when no category is stored or the stored value is not an LIString.
			return ExtendedPropertiesHelper.Value[image, m_categoryPropertyName] as LIString;
		}

		#endregion
	}
}
