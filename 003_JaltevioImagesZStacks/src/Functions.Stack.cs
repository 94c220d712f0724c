/*
 * Registers a series of image files against each other and applies the resulting shifts to build
 * aligned output. RegisterInternal compares each image with the next one, averages over the region
 * shapes when several are given, and chains the pairwise shifts into shifts relative to the first
 * image. ApplyAbsoluteTranslationsInternal rounds those shifts to whole pixels and sizes an output
 * window as either the overlap or the union of all shifted images. It then writes each aligned
 * image to its own file or as one Z slice of a stack. The public Register overloads combine these
 * steps, and can save shifts to a tab-separated file that ReadTranslationsFile reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jaltevio.Scripting;
using Jaltevio.Geometry;
using System.Drawing;
using Jaltevio.Images;
using Jaltevio;
using Jaltevio.Geometry.ThreeD;
using Jaltevio.Images.Utility;
using Jaltevio.Math;
using Jaltevio.System;

namespace Jaltevio.Images.ZStacks
{
    public static partial class Functions
    {
        /// <summary>
        /// True only when an application object is set and its runtime type's full name equals one
        /// fixed string.
        /// </summary>
        private static bool InAphelion
        {
            get
            {
                return Library.Application != null && Library.Application.GetType().FullName == "Aphelion4.Application";
            }
        }

        /// <summary>
        /// The cast uses "as", so an application that does not implement IScriptableApplication
        /// gives null, and reading Images then throws.
        /// </summary>
        private static IImageCollection AphelionImages
        {
            get
            {
                return (Library.Application as IScriptableApplication).Images;
            }
        }

        /// <summary>
        /// Loads image i from its file and clears any region on it. When a region is given, SubCopy
        /// is called with the image as both source and target.
        /// </summary>
        private static IImage GetImg(string[] inFileNames, IShapeSet roi, int i)
        {
            IImage img;
            img = new Image(inFileNames[i]);
            (img as Image).ROI = null;
            if (roi != null)
            {
                (img as Image).ROI = roi;
                Images.Utility.Functions.SubCopy(img, img, true);
            }
            return img;
        }

        /// <summary>
        /// A null outFileNames selects stack mode, where every aligned image becomes one Z slice of
        /// outImage. Otherwise each image is written to the file with the same index. Only the
        /// first min(translations, files) images are processed, and a null translation counts as no
        /// shift.
        /// </summary>
        private static void ApplyAbsoluteTranslationsInternal(string[] inFileNames, string[] outFileNames, IImage outImage, ICoordinatesD[] translations, bool crop)
        {
            bool isMultiImage = false;
            if (outFileNames == null)
            {
                isMultiImage = true;
            }

            // Image 0 is the reference, so its shift is zero. Min and max also start at zero, so
            // the reference always lies inside the bounds.
            ICoordinatesD[] translationsAbs = new ICoordinatesD[translations.Length];
            ICoordinatesD minTranslation;
            ICoordinatesD maxTranslation;
            translationsAbs[0] = new CoordinatesD(0, 0);
            minTranslation = new CoordinatesD(0, 0);
            maxTranslation = new CoordinatesD(0, 0);

            for (int i = 1; i < global::System.Math.Min(translations.Length, inFileNames.Length); i++)
            {
                if (translations[i] != null)
                {
                    // Converting to integer Coordinates and back keeps shifts and window corners
                    // in whole pixels.
                    translationsAbs[i] = Coordinates.ToCoordinatesD(CoordinatesD.ToCoordinates(translations[i]));
                    minTranslation = CoordinatesD.Min(minTranslation, translationsAbs[i]);
                    maxTranslation = CoordinatesD.Max(maxTranslation, translationsAbs[i]);
                }
                else
                {
                    translationsAbs[i] = new CoordinatesD(0, 0);
                }
            }

            IImage tempImage = GetImg(inFileNames, null, 0);
            int wid = (int)tempImage.Size.X.Value;
            int hgt = (int)tempImage.Size.Y.Value;
            ICoordinatesD lowRect = new CoordinatesD(0, 0);
            ICoordinatesD highRect = new CoordinatesD(wid, hgt);
            // Crop keeps only the area that every shifted image covers, from the largest shift to
            // the size plus the smallest shift. Otherwise the window spans all images. Example:
            // width 100 and X shifts 0, 5, -3 give 5..97 (92 wide) with crop, and -3..105 (108
            // wide) without.
            lowRect = CoordinatesD.Add(lowRect, crop ? maxTranslation : minTranslation);
            highRect = CoordinatesD.Add(highRect, crop ? minTranslation : maxTranslation);

            ICoordinatesD outRect = CoordinatesD.Subtract(highRect, lowRect);

            IImage image = null;
            // singleImage takes its size and numeric type from image 0 and is reused for every
            // image.
            IImage singleImage = new Image(tempImage, false);
            ICoordinates inRect = singleImage.Size;
            inRect.X = (long)outRect.X.Value;
            inRect.Y = (long)outRect.Y.Value;

            if (isMultiImage)
            {
                image = outImage;
                IFormat outFormat = new UniformFormat(new StorageOrder("XYZ"));
                outFormat.NumericType = singleImage.Format.NumericType;
                // The stack's Z depth is the number of input files, even when fewer translations
                // are given.
                image.Reformat(outFormat, new Coordinates(inRect.X.Value, inRect.Y.Value, inFileNames.Length, AxisEnum.XYZ), ReformatOptionsEnum.roPreserveContent, new Padding(PaddingTypeEnum.ptNone));
            }

            // The origin is the window's low corner, so output coordinates stay in the reference
            // image's frame.
            ICoordinates origin;
            if (isMultiImage)
            {
                if (crop)
                {
                    origin = new Coordinates((long)maxTranslation.X.Value, (long)maxTranslation.Y.Value, 0L, AxisEnum.XYZ);
                }
                else
                {
                    origin = new Coordinates((long)minTranslation.X.Value, (long)minTranslation.Y.Value, 0L, AxisEnum.XYZ);
                }
                (image as Image).Origin = origin;
            }
            else
            {
                if (crop)
                {
                    origin = new Coordinates((long)maxTranslation.X.Value, (long)maxTranslation.Y.Value, AxisEnum.XY);
                }
                else
                {
                    origin = new Coordinates((long)minTranslation.X.Value, (long)minTranslation.Y.Value, AxisEnum.XY);
                }
                (singleImage as Image).Origin = origin;
            }

            for (int i = 0; i < global::System.Math.Min(translations.Length, inFileNames.Length); i++)
            {
                IImage img = GetImg(inFileNames, null, i);

                ICoordinatesD lowRectImg = null, highRectImg = null;

                // Shifting the window back by image i's own translation gives the same area in
                // that image's pixel coordinates. In the crop example, the image shifted by 5
                // reads 0..92 and the one shifted by -3 reads 8..100.
                lowRectImg = CoordinatesD.Subtract(lowRect, translationsAbs[i]);
                highRectImg = CoordinatesD.Subtract(highRect, translationsAbs[i]);

                Jaltevio.Geometry.TwoD.IRectangleF rectangle = new Jaltevio.Geometry.TwoD.RectangleF((float)lowRectImg.X.Value, (float)lowRectImg.Y.Value, (float)highRectImg.X.Value, (float)highRectImg.Y.Value);
                (img as Image).ROI = new ShapeSet(rectangle);

                // The buffer is reused, so it is cleared to keep pixels of the previous image out
                // of areas this image does not cover.
                Images.Utility.Functions.Clear(singleImage);

                if (isMultiImage)
                {
                    // In stack mode the buffer is filled from (0,0) and then copied into slice i.
                    Images.Utility.Functions.Paste(img, singleImage, new Coordinates(0, 0));
                    Images.Utility.Functions.CopySlice(singleImage, image, AxisEnum.Z, i);
                }
                else
                {
                    // In file mode the paste goes to the buffer's origin, and each file is written
                    // before the next image is loaded.
                    Images.Utility.Functions.Paste(img, singleImage, ((Image)singleImage).Origin);
                    singleImage.Write(outFileNames[i]);
                }
                
            }
        }



        /// <summary>
        /// Each pass registers image i against image i+1. The result slot is i+1, and slot 0 stays
        /// at zero shift and zero correlation. Cancelling leaves later shifts null and their
        /// correlations zero.
        /// </summary>
        private static void RegisterInternal(string[] inFileNames, out ICoordinatesD[] translations, out double[] correlations, ICoordinatesD maximumTranslation, double minimumCorrelation, IShapeSet roi, ProgressDelegate progressDelegate)
        {
            int imageCount = inFileNames.Length;

            IImage img2 = null;

            ICoordinatesD[] translationsPerm = new ICoordinatesD[imageCount];
            ICoordinatesD[] translations2 = new ICoordinatesD[imageCount];

            correlations = new double[imageCount];

            translationsPerm[0] = new CoordinatesD(0, 0);
            translations2[0] = new CoordinatesD(0, 0);
            correlations[0] = 0.0;

            bool cancel = false;

            for (int i = 0; i < imageCount - 1 && !cancel; i++)
            {
                ICoordinatesD translation = new CoordinatesD(0, 0);

                double correlationI = 0.0;

                // With several region shapes, each shape is registered on its own. Each non-null
                // shift and every correlation is divided by the shape count, so a shape that finds
                // no match pulls the mean toward zero instead of being left out. When every shape
                // fails, the pair's shift is zero, not null.
                if (roi != null && roi.Count > 1)
                {
                    ShapeSet singleRoi = new ShapeSet();
                    for (int j = 0; j < roi.Count; j++)
                    {
                        singleRoi.Clear();
                        singleRoi.Add(roi[j]);

                        IImage img1 = GetImg(inFileNames, singleRoi, i);
                        img2 = GetImg(inFileNames, singleRoi, i + 1);

                        ICoordinatesD translationIi;
                        double correlationIi;
                        RegisterTwoImages(img1, img2, out translationIi, out correlationIi, maximumTranslation, minimumCorrelation);
                        if (translationIi != null)
                        {
                            translationIi = CoordinatesD.Multiply(translationIi, 1.0 / (double)roi.Count);
                            translation = CoordinatesD.Add(translation, translationIi);
                        }
                        correlationI += correlationIi / (double)roi.Count;
                    }
                }
                else
                {
                    // With one shape or no region, the whole region set (or the whole image) is
                    // passed to GetImg.
                    IImage img1 = GetImg(inFileNames, roi, i);
                    img2 = GetImg(inFileNames, roi, i + 1);

                    RegisterTwoImages(img1, img2, out translation, out correlationI, maximumTranslation, minimumCorrelation);
                }

                translations2[i + 1] = translation;
                // Shifts are summed along the chain, so pair shifts (2,1) then (-1,0) give (2,1)
                // and (1,1) from image 0. A null pair shift gives a null entry. A null previous
                // entry makes the chain restart from this pair's shift alone.
                if (translation == null || translationsPerm[i] == null)
                {
                    translationsPerm[i + 1] = translation;
                }
                else
                {
                    translationsPerm[i + 1] = CoordinatesD.Add(translationsPerm[i], translation);
                }
                correlations[i + 1] = correlationI;
                if (progressDelegate != null)
                {
                    // Progress is reported after each pair as (i+1)/count, so the last value is
                    // (count-1)/count. A callback can set cancel to stop before the next pair.
                    progressDelegate((float)(i + 1) / (float)imageCount, ref cancel);
                }
            }
            translations = translationsPerm;
        }


        // Overloads for the public interface.

        //Absolute Registration
        [FileName(0)]
        public static void Register(
            string[] inFileNames,
            out ICoordinatesD[] translations,
            out double[] correlations, 
            ICoordinatesD maximumTranslation,
            double minimumCorrelation,
            IShapeSet registerRegion,
            ProgressDelegate progressDelegate)
        {
            RegisterInternal(inFileNames, out translations, out correlations, maximumTranslation, minimumCorrelation, registerRegion, progressDelegate);          
        }

        [FileName(0)]
        public static void Register(
            string[] inFileNames,
            string[] outFileNames,
            ICoordinatesD maximumTranslation,
            double minimumCorrelation,
            bool crop)
        {

            // Uses no region and no progress callback, then writes one aligned file per input.
            Register(inFileNames, out ICoordinatesD[] translations, out double[] correlations, maximumTranslation, minimumCorrelation, null, null);
            ApplyAbsoluteTranslationsInternal(inFileNames, outFileNames, null, translations, crop);

        }

        [FileName(0)]
        public static void Register(
            string[] inFileNames,
            IImage outImage,
            ICoordinatesD maximumTranslation,
            double minimumCorrelation,
            bool crop)
        {

            // Same registration as the file overload, but the aligned images fill outImage as an
            // XYZ stack.
            Register(inFileNames, out ICoordinatesD[] translations, out double[] correlations, maximumTranslation, minimumCorrelation, null, null);
            ApplyAbsoluteTranslationsInternal(inFileNames, null, outImage, translations, crop);

        }

        [FileName(0)]
        public static void Register(
            string[] inFileNames,
            string outTranslationsFile,
            ICoordinatesD maximumTranslation,
            double minimumCorrelation)
        {
            // Saves shifts without applying them. Rows use invariant culture, so the read-back
            // parser gets "." decimals whatever the local culture is.
            Register(inFileNames, out ICoordinatesD[] translations, out double[] correlations, maximumTranslation, minimumCorrelation, null, null);

            global::System.IO.StreamWriter sw = new global::System.IO.StreamWriter(outTranslationsFile, false);

            sw.Write("Index\tFileName\tX\tY\tCorrelations\n");
            for (int i = 0; i < inFileNames.Length; i++)
            {
                if (translations[i] == null)
                {
                    // A null shift is written as the literal "null" in both X and Y, and
                    // ReadTranslationsFile turns it back into a null entry.
                    sw.Write("{0}\t{1}\t{2}\t{3}\t{4}\n", i, inFileNames[i], "null", "null", correlations[i].ToString(global::System.Globalization.NumberFormatInfo.InvariantInfo));
                }
                else
                {
                    sw.Write("{0}\t{1}\t{2}\t{3}\t{4}\n", i, inFileNames[i], translations[i].X.Value.ToString(global::System.Globalization.NumberFormatInfo.InvariantInfo), translations[i].Y.Value.ToString(global::System.Globalization.NumberFormatInfo.InvariantInfo), correlations[i].ToString(global::System.Globalization.NumberFormatInfo.InvariantInfo));
                }
            }
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// The header line is skipped. Index and file name columns are ignored, so a row's position
        /// gives its image index. Rows that do not split into exactly five tab fields are skipped,
        /// which moves every later shift one index earlier.
        /// </summary>
        private static void ReadTranslationsFile(string inTranslationsFile, out ICoordinatesD[] translations)
        {
            IList<ICoordinatesD> translationsPermanent = new List<ICoordinatesD>();
            global::System.IO.StreamReader st = new global::System.IO.StreamReader(inTranslationsFile);

            st.ReadLine();

            string line;
            while ((line = st.ReadLine()) != null)
            {
                string[] perLine = line.Split('\t');
                if (perLine.Length == 5)
                {
                    // Only the X column is checked for "null". Otherwise X and Y are parsed with
                    // invariant culture, and a malformed number throws.
                    if (perLine[2] == "null")
                    {
                        translationsPermanent.Add(null);
                    }
                    else
                    {
                        translationsPermanent.Add(new CoordinatesD(Double.Parse(perLine[2], global::System.Globalization.NumberFormatInfo.InvariantInfo), Double.Parse(perLine[3], global::System.Globalization.NumberFormatInfo.InvariantInfo)));
                    }
                }
            }

            st.Close();
            st.Dispose();

            ICoordinatesD[] translationsArray = new CoordinatesD[translationsPermanent.Count];
            translations = translationsArray;

            for (int i = 0; i < translationsPermanent.Count; i++)
            {
                translations[i] = translationsPermanent[i];
            }
        }

        [FileName(0)]
        public static void Register(
            string[] inFileNames,
            string[] outFileNames,
            string inTranslationsFile, 
            bool crop)
        {

            // Applies a saved shift file to the inputs, writing one output file per image.
            ReadTranslationsFile(inTranslationsFile, out ICoordinatesD[] translations);
            ApplyAbsoluteTranslationsInternal(inFileNames, outFileNames, null, translations, crop);

        }

        [FileName(0)]
        public static void Register(
            string[] inFileNames,
            IImage outImage,
            string inTranslationsFile,
            bool crop)
        {

            // Applies a saved shift file, writing the aligned images into outImage as Z slices.
            ReadTranslationsFile(inTranslationsFile, out ICoordinatesD[] translations);
            ApplyAbsoluteTranslationsInternal(inFileNames, null, outImage, translations, crop);

        }

        #region Delegates

        /// <summary>
        /// progress is the fraction done from 0 to below 1. Setting cancel to true stops the
        /// registration loop.
        /// </summary>
        public delegate void ProgressDelegate(float progress, ref bool cancel);

        #endregion Delegates



    }

}
