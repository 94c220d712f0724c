/*
 * Makes one stock thumbnail for an existing folder or file. PreviewNames advertises the name
 * "Image.Thumbnail.Default". Thumbnails picks a bundled bitmap, shrinks it to the size paired with
 * that name, tags it with that name and adds it to the caller's collection. AlreadyPresent looks
 * for that tag, so calling Thumbnails twice on the same collection adds the image only once.
 */
using System;
using System.IO;
using System.Drawing;

using Jaltevio.System;
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.Properties;
using Jaltevio.Interop;

namespace Jaltevio.IO.Preview
{
	using Math = global::System.Math;
	using File = global::System.IO.File;
	public class DefaultThumbnailsGenerator : IThumbnailsGenerator, IPreviewGenerator, IProxyContainer
	{
		#region IProxyContainer Members

		public SafeProxyHandle ProxyHandle
		{
			get{return m_proxyHandle;}
		}

		#endregion

		public DefaultThumbnailsGenerator()
		{
		}
		~DefaultThumbnailsGenerator(){}
		#region IThumbnailGenerator Members
		public void Thumbnails(string fileName, ILIStringCollection previewNames, ISizeCollection sizes, IImageCollection images)
		{
			if (!Directory.Exists(fileName) && !File.Exists(fileName))
				return;

			if (this.AlreadyPresent(images))
				return;

			// Nothing is produced unless the caller asked for the default thumbnail by name.
			int previewIndex = previewNames.IndexOf(DefaultThumbnail());
			if (previewIndex >= 0)
			{
				// Sizes pair with names by index, and the last size is reused when there are fewer
				// sizes than names; for example, index 2 with one size uses sizes[0].
				Size previewSize = sizes[Math.Min(previewIndex, sizes.Count-1)];
				global::System.Drawing.Bitmap bmp = null;
				IImage image = null;

				if (Directory.Exists(fileName))
				{
                    if (fileName == @"..")
                        bmp = global::Jaltevio.Properties.Resources.Folder_Parent_Thumbnail_Default;
                    else
						bmp = global::Jaltevio.Properties.Resources.Folder_Thumbnail_Default;
				}

				if (File.Exists(fileName))
				{
					bmp = global::Jaltevio.Properties.Resources.Images_Thumbnail_Default;
				}

				// Only a bitmap larger than the target in some dimension is scaled; a smaller one
				// is wrapped at its own size. Scaling keeps the aspect ratio: a 200x100 bitmap for
				// a 64x64 target has ratio 2, so it becomes 64 wide and 32 high, truncated to int.
				if (bmp.Width > previewSize.Width || bmp.Height > previewSize.Height)
				{
					double ratio = (double)bmp.Width/(double)bmp.Height;
					double newWidth = previewSize.Width;
					double newHeight = previewSize.Height;

					if (bmp.Width > bmp.Height)
					{
						//Reduire la largeur
						newHeight = newWidth/ratio;
					}
					else
					{
						//Reduire la hauteur
						newWidth = newHeight*ratio;
					}

					image = new Jaltevio.Images.Image(new global::System.Drawing.Bitmap(bmp, (int)newWidth, (int)newHeight));
				}
				else
				{
					image = new Jaltevio.Images.Image(bmp);
				}

				ExtendedPropertiesHelper.Value[image, new LIString("Image.Thumbnail.Name")] = DefaultThumbnail();
				images.Add(image);
			}
		}

		public string Description
		{
			get{return "Default Thumbnails Generator";}
		}
		public IStringCollection Extensions
		{
			get{StringCollection exts = new StringCollection(); exts.Add("*"); return exts;}
		}

		public void PreviewNames(string fileName, ILIStringCollection itemNames)
		{
			if (!itemNames.Contains(DefaultThumbnail()))
				itemNames.Add(DefaultThumbnail());
		}

		#endregion
        #region Valeurs de miniatures par défaut
		private static LIString DefaultThumbnail()
		{
			return new LIString("Image.Thumbnail.Default");
		}
		#endregion

		#region non-publics
		private bool AlreadyPresent(IImageCollection images)
		{
			for (int i=0; i<images.Count; i++)
			{
				// Images whose tag is missing or is not an LIString are skipped.
				LIString name = ExtendedPropertiesHelper.Value[images[i], new LIString("Image.Thumbnail.Name")] as LIString;
				if (name != null)
				{
					if (name.Equals(DefaultThumbnail()))
						return true;
				}
			}
			return false;
		}
		#endregion
		/// <summary>
		/// Created with the instance and exposed through ProxyHandle.
		/// </summary>
		private SafeProxyHandle m_proxyHandle = new SafeProxyHandle();
	}
}
