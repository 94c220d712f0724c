/*
 * Builds script-visible values such as structuring elements, coordinate collections, palettes,
 * ranges and algorithm option objects from Basic arrays and scalars, and registers some of them
 * with the application. Basic arrays arrive as ArrayND, whose flat m_values are read with the last
 * dimension varying fastest. The Check helpers validate the shapes through m_sizes before reading.
 * The TextConverter methods do the reverse: they write script text that recreates a value, often a
 * call to the matching factory in this class. When the value needs an array, they take a fresh
 * variable name vN from DebuggerView.RecorderVariableCount and return declaration lines through
 * declarationText. Named items such as kriging models, classifiers and nets are found by
 * default-language name, the same name their converters write.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.System;
using Jaltevio.Drawing;
using Jaltevio.Images;
using System;
using Jaltevio.Images.IO;
using Jaltevio.Math;
using Jaltevio.Measurements;
using Jaltevio.ObjectSets.Chains.Generation;
using Jaltevio.ObjectSets.Skeletons;
using Jaltevio.Images.Reconstruction;
using Jaltevio.Images.Matching;
using Exception = System.Exception;
using PointF = System.Drawing.PointF;

namespace Jaltevio.Scripting.BasicScript
{
    public partial class Functions
    {
        #region Public Methods

        /// <summary>Converts an array of discrete coordinates into a new structuring element with the specified size.</summary>
        public static IStructuringElement AphPointListSElement(ArrayND<float> fCoordinates, int size)
        {
            // The cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
            int[] iCoordinates = new int[fCoordinates.m_values.Length];
            for (int i = 0; i < iCoordinates.Length; ++i)
            {
                iCoordinates[i] = (int)fCoordinates.m_values[i];
            }
            // The bounds are kept, so the array must still be two-dimensional with 2 or 3 columns,
            // or Aph4CoordinatesCollection throws. Size is set after construction.
            return new StructuringElement(Aph4CoordinatesCollection(new ArrayND<int>(iCoordinates, fCoordinates.m_loBounds, fCoordinates.m_hiBounds))){ Size = size};
        }

        #region Regions

        /// <summary>Retrieves the x-y coordinates that define the specified polygon region.</summary>
        public static int AphPolygonRegionPoints(IPolygonF region, out ArrayND<double> points)
        {
            // The resulting array is organized as x0,y0,x1,y1,x2,y2,...
            int size = region.Points.Count;
            // The values are laid out x0, y0, x1, y1, …, so n points give 2n values.
            double[] pts = new double[size * 2];
            int index = 0;
            foreach (PointF pt in region.Points)
            {
                pts[index++] = pt.X;
                pts[index++] = pt.Y;
            }
            // Bounds run from 0 to 2n − 1. An empty polygon gives bounds 0 to −1.
            points = new ArrayND<double>(pts, new[] { 0 }, new[] { pts.Length - 1 });
            // Returns the point count, not the array length. For example, a triangle returns 3
            // with 6 values.
            return size;
        }

        #endregion Regions

        #region Images

        /// <summary>Gets the list of image names currently open in Aphelion</summary>
        public static int AphImageList(out string[] names)
        {
            // With no scriptable application or no image list, the method returns an empty array
            // and 0 instead of throwing.
            if (Library.ScriptableApplication != null && Library.ScriptableApplication.Images != null)
            {
                List<string> imageNames = new List<string>();

                // First parse all scriptable images in the scriptable application
                foreach (IImage image in Library.ScriptableApplication.Images)
                {
                    // Names are localized, so they can differ from default-language names.
                    imageNames.Add(image.Name().LocalizedString);
                }
                names = imageNames.ToArray();
                return names.Length;
            }

            // No scriptable images found
            names = new string[0];
            return 0;
        }

        #endregion Images

        #region Coordinates

        /// <summary>Creates a new coordinates collection from the passed array.</summary>
        public static ICoordinatesCollection Aph4CoordinatesCollection(ArrayND<int> coordinates)
        {
            // Each row is one point, and the column count (2 or 3) picks XY or XYZ.
            int coordinatesDim = Check2DOr3DCoordinates(coordinates);

            CoordinatesCollection collection = new CoordinatesCollection();
            AxisEnum axis = (coordinatesDim == 3) ? AxisEnum.XYZ : AxisEnum.XY;
            // index walks the flat values row by row. For example, two 3D points
            // [x0,y0,z0,x1,y1,z1] give (x0,y0,z0) and then (x1,y1,z1).
            for (int i = 0, index = 0; i < coordinates.m_sizes[0]; ++i)
            {
                Coordinates coord = new Coordinates(axis);
                for (int j = 0; j < coordinatesDim; ++j)
                {
                    // Each coordinate is widened to long.
                    coord[j] = (long)coordinates.m_values[index++];
                }
                collection.Add(coord);
            }
            return collection;
        }

        /// <summary>Creates a new weighted coordinates collection from the passed arrays.</summary>
        public static IWeightedCoordinatesCollection Aph4WeightedCoordinatesCollection(ArrayND<int> coordinates, ArrayND<double> weights)
        {
            // The coordinate shape is checked before the weights.
            int coordinatesDim = Check2DOr3DCoordinates(coordinates);
            Check1D(weights);

            // There must be one weight per point.
            if (weights.m_sizes[0] != coordinates.m_sizes[0])
            {
                throw new Exception(Library.LocalizedString("BasicScript.Array sizes do not match"));
            }

            WeightedCoordinatesCollection collection = new WeightedCoordinatesCollection();
            AxisEnum axis = (coordinatesDim == 3) ? AxisEnum.XYZ : AxisEnum.XY;
            for (int i = 0, index = 0; i < coordinates.m_sizes[0]; ++i)
            {
                WeightedCoordinates wCoord = new WeightedCoordinates(axis);
                for (int j = 0; j < coordinatesDim; ++j)
                {
                    wCoord[j] = (long)coordinates.m_values[index++];
                }
                // The weight at position i goes with point i.
                wCoord.Weight = weights.m_values[i];
                collection.Add(wCoord);
            }
            return collection;
        }

        #endregion Coordinates

        #region Padding

        /// <summary>Creates a new Padding object with the specified padding type.</summary>
        public static Padding Aph4Padding(PaddingTypeEnum paddingType)
        {
            // Padding with only a type; ToText writes this form for every type except constant.
            return new Padding(paddingType);
        }

        /// <summary>Creates a new Padding object with the specified padding type and value.</summary>
        public static Padding Aph4Padding(PaddingTypeEnum paddingType, object paddingValue)
        {
            // Constant padding also carries its value, which ToText(Padding) writes back out.
            return new Padding(paddingType, paddingValue);
        }

        #endregion Padding

        #region Others

        /// <summary>Gets the currently displayed image in the main form of Jaltevio.</summary>
        public static IImage Aph4CurrentImage()
        {
            // Returns whatever image the main form shows now, which may be null.
            return Aphelion4.Application.MainForm.CurrentImage;
        }

        /// <summary>Forces a garbage collection.</summary>
        public static void Aph4ForceGarbageCollection()
        {
            // After Collect, waiting for finalizers lets pending finalizers run before the call
            // returns. Objects freed by those finalizers are reclaimed only by a later collection.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>Creates a new image collection from the list of specified images.</summary>
        public static IImageCollection Aph4ImageCollection(string[] names)
        {
            // Images are added in the order of names, each looked up through AphImg.
            ImageCollection images = new ImageCollection();
            foreach (string name in names)
            {
                images.Add(AphImg(name));
            }
            return images;
        }

        /// <summary>Adds the LUT with the given name and RGB values to the application.</summary>
        public static void AphAddLut(string lutName, ArrayND<int> rgbValues)
        {
            // Control validity of the arguments
            Check2D<int>(rgbValues);
            // Each row is one colour: 3 columns for RGB, 4 for RGBA.
            int cols = rgbValues.m_sizes[1];
            if (cols != 3 && cols != 4)
            {
                throw new Exception(Library.LocalizedString("BasicScript.rgbValues second dimension should be of size 3 or 4"));
            }

            // Create a new palette
            Palette palette = new Palette(rgbValues.m_sizes[0]);
            for (int i = 0, index = 0; i < rgbValues.m_sizes[0]; ++i)
            {
                int r = rgbValues.m_values[index++];
                int g = rgbValues.m_values[index++];
                int b = rgbValues.m_values[index++];
                // Three columns mean fully opaque. For example, the row (255, 0, 0) becomes opaque
                // red.
                int a = (cols == 3) ? 255 : rgbValues.m_values[index++];
                // Color.FromArgb throws ArgumentException when any component is outside 0–255.
                palette[i] = Color.FromArgb(a, r, g, b);
            }
            // The palette is named before it is added to the application.
            palette.SetName(new LIString(lutName, false));

            // Add it to the application                        
            Aphelion4.Application.Instance.Get<IPaletteCollection>(true)[0].Add(palette);
        }

        /// <summary>Adds the specified structuring element to the list of structuring elements in the application and names it accordingly.</summary>
        public static void AphAddSElement(string seName, IStructuringElement se)
        {
            // The element goes into the first registered structuring-element collection, renamed
            // first so it is listed under seName.
            Jaltevio.System.Collections.Generic.ICollection<IStructuringElement> structuringElementCollection = Aphelion4.Application.Instance.Get<Jaltevio.System.Collections.Generic.ICollection<IStructuringElement>>(true)[0];
            se.SetName(new LIString(seName, false));
            structuringElementCollection.Add(se);
        }

        /// <summary>Indicates whether to use LZW for all tiff writers with a single call.</summary>
        public static void AphTiffUseLZW(int useLZW)
        {
            // Every writer found for "tif" is cast to ITIFFWriter, so a writer without that
            // interface throws InvalidCastException. Any non-zero useLZW selects LZW, and 0
            // selects no compression.
            foreach (IBitmapWriter writer in Jaltevio.Images.IO.Globals.BitmapWriters.Find("tif", false))
            {
                ITIFFWriter tiffWriter = (ITIFFWriter)writer;
                tiffWriter.CompressionMethod = useLZW != 0 ? CompressionMethodEnum.cmLZW : CompressionMethodEnum.cmNone;
            }
        }

        /// <summary>Sets the current activity of the application from its name.</summary>
        public static void Aph4SetCurrentActivity(string activityName)
        {
            // The lookup is by activity name. A null result is turned into an exception.
            Aphelion4.Activities.Activity activity = Aphelion4.Application.Activities[activityName];
            if (activity == null)
            {
                throw new Exception(string.Format("Invalid activity name '{0}'", activityName));
            }
            Aphelion4.Application.CurrentActivity = activity;
        }

        /// <summary>Returns a new neighbor graph LUT from the specified parameters, which can be used to control neighbor graph traversal during a morphological operation.</summary>
        public static INgbLUT Aph4NgbLUT(string[] configurations, PredefinedNgbGraphEnum graph)
        {
            // The script's string array is copied into the StringCollection that NgbLUT takes.
            StringCollection inConfigurations = new StringCollection();
            foreach (string config in configurations)
            {
                inConfigurations.Add(config);
            }
            // The graph is built from the predefined enum value.
            return new NgbLUT(inConfigurations, new NgbGraph(graph));
        }

        #endregion Others

        #endregion Public Methods

        #region Advanced

        /// <summary>Returns the given value as a managed object.</summary>
        [ParameterConversions(-1, "ManagedObject")]
        public static object Aph4Object(object value)
        {
            // The value is returned unchanged. Any effect comes from the ParameterConversions
            // attribute, which this method shares with the option factories below.
            return value;
        }

        /// <summary>Registers the given image on the reference image and returns the resulting transform.</summary>
        [ParameterConversions(-1, "ManagedObject")]
        public static object Aph4ImgRegister(IImage inIm, IImage inReferenceIm, object options)
        {
            object transform;
            // Register returns the transform through its out parameter. It is passed on as a plain
            // object.
            Jaltevio.Images.Matching.Functions.Register(inIm, inReferenceIm, out transform, options);
            return transform;
        }

        /// <summary>Creates new options for the conversion of edgels into chains.</summary>
        [ParameterConversions(-1, "ManagedObject")]
        public static object Aph4EdgelsToChainsOptions(LIString MemberEdgelsAttributeName, double LinkLengthWeight, double EdgelToLinkAngleWeight, double EdgelToEdgelAngleWeight)
        {
            // The arguments map one-to-one to the constructor. ToText(EdgelsToChainsOptions)
            // writes them back in the same order.
            return new EdgelsToChainsOptions(MemberEdgelsAttributeName, LinkLengthWeight, EdgelToLinkAngleWeight, EdgelToEdgelAngleWeight);
        }

        /// <summary>Creates new options for the multi-focus reconstruction based on sharpness.</summary>
        [ParameterConversions(-1, "ManagedObject")]
        public static object Aph4MultiFocusFromSharpnessOptions(int kernelSize, double edgeFilteringFactor, double sigmoidAlpha, int sigmoidCenter)
        {
            // ToText(MultiFocusFromSharpnessOptions) writes back the same four values in the same
            // order.
            return new MultiFocusFromSharpnessOptions(kernelSize, edgeFilteringFactor, sigmoidAlpha, sigmoidCenter);
        }

        /// <summary>Creates new options for the multi-focus reconstruction based on residues.</summary>
        [ParameterConversions(-1, "ManagedObject")]
        public static object Aph4MultiFocusFromResiduesOptions(int scaleCount, ProjectionTypeEnum whiteProjectionType, ProjectionTypeEnum blackProjectionType, ScaleWeightingTypeEnum scaleWeightingType)
        {
            // The fifth constructor argument is always null here, and ToText writes only the first
            // four values.
            return new MultiFocusFromResiduesOptions(scaleCount, whiteProjectionType, blackProjectionType, scaleWeightingType, null);
        }

        /// <summary>Returns the size of the memory allocated by the native library.</summary>
        public static long Aph4AllocatedNativeMemorySize()
        {
            // AllocatedMemorySize is the native import declared with the Cdecl convention in this
            // class.
            return AllocatedMemorySize();
        }

        /// <summary>Creates new options for the BBF affine matching.</summary>
        [ParameterConversions(-1, "ManagedObject")]
        public static object Aph4BBFAffineMatchingOptions(bool deterministic, int hessianThreshold, bool keepKeyPointOrientation, int threshold, bool retrieveMatchedKeyPoints)
        {
            // DirectSimilarity is fixed to false here. The Ex variant exposes it, and ToText
            // always writes the Ex form so a recorded script keeps that flag.
            return new BBFAffineMatchingOptions()
            {
                Deterministic = deterministic,
                HessianThreshold = hessianThreshold,
                KeepKeyPointOrientation = keepKeyPointOrientation,
                Threshold = threshold,
                RetrieveMatchedKeyPoints = retrieveMatchedKeyPoints,
                DirectSimilarity = false
            };
        }

        /// <summary>Creates new options for the BBF affine matching.</summary>
        [ParameterConversions(-1, "ManagedObject")]
        public static object Aph4BBFAffineMatchingOptionsEx(bool deterministic, int hessianThreshold, bool keepKeyPointOrientation, int threshold, bool retrieveMatchedKeyPoints, bool directSimilarity)
        {
            // Same as Aph4BBFAffineMatchingOptions, except that directSimilarity is taken from the
            // caller.
            return new BBFAffineMatchingOptions()
            {
                Deterministic = deterministic,
                HessianThreshold = hessianThreshold,
                KeepKeyPointOrientation = keepKeyPointOrientation,
                Threshold = threshold,
                RetrieveMatchedKeyPoints = retrieveMatchedKeyPoints,
                DirectSimilarity = directSimilarity
            };
        }

        /// <summary>Creates new options for the GDB-ICP affine matching.</summary>
        [ParameterConversions(-1, "ManagedObject")]
        public static object Aph4GDB_ICPAffineMatchingOptions(DAMatchingOptions.ImageTypeEnum imageType, DAMatchingOptions.LayoutTypeEnum layoutType, int aggressiveRegistrationPref, int layoutPrefForAuto, bool useDistortionCorrection)
        {
            // imageType is stored in ImagesType. ToText(DAMatchingOptions) writes the properties
            // back in the factory's parameter order.
            return new DAMatchingOptions()
            {
                AggressiveRegistrationPref = aggressiveRegistrationPref,
                ImagesType = imageType,
                LayoutPrefForAuto = layoutPrefForAuto,
                LayoutType = layoutType,
                UseDistortionCorrection = useDistortionCorrection
            };
        }

        /// <summary>Creates new options for the tree skeleton.</summary>
        [ParameterConversions(-1, "ManagedObject")]
        public static object Aph4TreeSkeletonOptions(PredefinedNgbGraphEnum predefinedGraph, double filterSize, TipAspectEnum aspect)
        {
            // ToText(TreeSkeletonOptions) writes back Graph, FilterSize and TipAspect in this
            // order.
            return new TreeSkeletonOptions(predefinedGraph, filterSize, aspect);
        }

        /// <summary>Creates new options for the SHOT352 point cloud matching.</summary>
        [ParameterConversions(-1, "ManagedObject")]
        public static object Aph4SHOT352Options(double normalsSubSamplingModel, double normalsSubSamplingScene, double normalsRadius, double keyPointsSubSamplingModel,
            double keyPointsSubSamplingScene, double descriptorsRadius, double correspondanceThreshold, long clusteringThreshold, double clusterSize)
        {
            // The nine values are passed unchanged. The matching ToText relies on the options' own
            // ToString to write the argument list.
            return new Jaltevio.PointClouds.Matching.SHOT352Options(normalsSubSamplingModel, normalsSubSamplingScene, normalsRadius, keyPointsSubSamplingModel,
                keyPointsSubSamplingScene, descriptorsRadius, correspondanceThreshold, clusteringThreshold, clusterSize);
        }

        /// <summary>Creates new options for the ICP point cloud matching.</summary>
        [ParameterConversions(-1, "ManagedObject")]
        public static object Aph4ICPOptions(double normalsSubsamplingModel, double normalsSubsamplingScene, double normalsRadius, double keyPointsSubSamplingModel,
            double keyPointsSubSamplingScene, double maxCorrespondanceDistance, int maximumIterations, double euclideanFitnessEpsilo)
        {
            // As with SHOT352, the arguments go straight to the constructor and ToText uses the
            // object's ToString.
            return new Jaltevio.PointClouds.Matching.ICPOptions(normalsSubsamplingModel, normalsSubsamplingScene, normalsRadius, keyPointsSubSamplingModel,
                keyPointsSubSamplingScene, maxCorrespondanceDistance, maximumIterations, euclideanFitnessEpsilo);
        }

        /// <summary>Creates a color from its alpha, red, green and blue components.</summary>
        public static Color Aph4Color(int a, int r, int g, int b)
        {
            // Color.FromArgb throws when a component is outside 0–255.
            return Color.FromArgb(a, r, g, b);
        }

        /// <summary>Returns the kriging model with the specified name.</summary>
        public static Jaltevio.Images.Filtering.Kriging.IModel Aph4KrigingModel(string name)
        {
            // Searches the first registered model collection by default-language name, which is
            // what ToText(IModel) writes, so recorded text resolves under any UI language. The
            // first match wins.
            foreach (Jaltevio.Images.Filtering.Kriging.IModel model in Library.Application.Get<Jaltevio.System.Collections.Generic.ICollection<Jaltevio.Images.Filtering.Kriging.IModel>>(true)[0])
            {
                if (model.Name().DefaultLocalizedString == name)
                {
                    return model;
                }
            }
            // Thrown when no model has that name.
            throw new Exception(string.Format(Library.LocalizedString("BasicScript.Invalid model name '{0}'"), name));
        }

        /// <summary>Returns the classifier with the specified name.</summary>
        public static Jaltevio.ObjectSets.Classification.IClassifier Aph4Classifier(string name)
        {
            // Same lookup as Aph4KrigingModel, over the classifier collection.
            foreach (Jaltevio.ObjectSets.Classification.IClassifier classifier in Library.Application.Get<Jaltevio.System.Collections.Generic.ICollection<Jaltevio.ObjectSets.Classification.IClassifier>>(true)[0])
            {
                if (classifier.Name().DefaultLocalizedString == name)
                {
                    return classifier;
                }
            }
            // Thrown when no classifier has that name.
            throw new Exception(string.Format(Library.LocalizedString("BasicScript.Invalid classifier name '{0}'"), name));
        }

        /// <summary>Returns the deep learning net with the specified name.</summary>
        public static Jaltevio.DeepLearning.INet Aph4DLNet(string name)
        {
            // Same lookup, over the deep learning net collection.
            foreach (Jaltevio.DeepLearning.INet net in Library.Application.Get<Jaltevio.System.Collections.Generic.ICollection<Jaltevio.DeepLearning.INet>>(true)[0])
            {
                if (net.Name().DefaultLocalizedString == name)
                {
                    return net;
                }
            }
            // Thrown when no net has that name.
            throw new Exception(string.Format(Library.LocalizedString("BasicScript.Invalid net name '{0}'"), name));
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(IStructuringElement value)
        {
            // Writes the default-language name together with the element size.
            return string.Format("AphNamedSElement(\"{0}\", {1})", ExtendedPropertiesHelper.Name[value].DefaultLocalizedString, value.Size);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(Jaltevio.Images.Filtering.Kriging.IModel value)
        {
            // Writes a call that Aph4KrigingModel can resolve back by name.
            return string.Format("Aph4KrigingModel(\"{0}\")", ExtendedPropertiesHelper.Name[value].DefaultLocalizedString);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(Jaltevio.ObjectSets.Classification.IClassifier value)
        {
            // Writes a call that Aph4Classifier can resolve back by name.
            return string.Format("Aph4Classifier(\"{0}\")", ExtendedPropertiesHelper.Name[value].DefaultLocalizedString);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(Jaltevio.DeepLearning.INet value)
        {
            // Writes a call that Aph4DLNet can resolve back by name.
            return string.Format("Aph4DLNet(\"{0}\")", ExtendedPropertiesHelper.Name[value].DefaultLocalizedString);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(string[] value, out string[] declarationText, DebuggerView debuggerView)
        {
            // Incrementing the shared counter gives each recorded array a new name. For example, a
            // count of 3 becomes 4, giving "v4".
            int varIndex = ++debuggerView.RecorderVariableCount;
            declarationText = new string[value.Length + 1];
            // Basic arrays take an upper bound, so three strings declare v4(2). An empty array
            // declares v4(-1).
            declarationText[0] = string.Format("Dim v{0}({1}) As String", varIndex, value.Length - 1);
            for (int i = 0; i < value.Length; ++i)
            {
                // Each element is written as a quoted literal on its own assignment line.
                declarationText[i + 1] = string.Format("v{0}({1}) = \"{2}\"", varIndex, i, value[i]);
            }
            return string.Format("v{0}", varIndex);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(double[] value, out string[] declarationText, DebuggerView debuggerView)
        {
            int varIndex = ++debuggerView.RecorderVariableCount;
            declarationText = new string[value.Length + 1];
            declarationText[0] = string.Format("Dim v{0}({1}) As Double", varIndex, value.Length - 1);
            for (int i = 0; i < value.Length; ++i)
            {
                // As for strings, each number is written inside quotes, formatted by string.Format
                // under the current culture.
                declarationText[i + 1] = string.Format("v{0}({1}) = \"{2}\"", varIndex, i, value[i]);
            }
            return string.Format("v{0}", varIndex);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(IImageCollection value, out string[] declarationText, DebuggerView debuggerView)
        {
            // The collection is recorded as its images' localized names, so replaying it rebuilds
            // the collection through Aph4ImageCollection and AphImg lookups.
            List<string> images = new List<string>();
            foreach (IImage image in value)
            {
                images.Add(ExtendedPropertiesHelper.Name[image].LocalizedString);
            }
            // Reuses the string-array converter, so the names get a fresh vN variable and their
            // assignment lines.
            string vname = ToText(images.ToArray(), out declarationText, debuggerView);
            return string.Format("Aph4ImageCollection({0})", vname);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(ref IImage[] value, out string[] declarationText, DebuggerView debuggerView)
        {
            // Only an empty Variant array is declared. No elements are written, so the recorded
            // call receives an array to fill.
            int varIndex = ++debuggerView.RecorderVariableCount;
            declarationText = new string[1] { string.Format("Dim v{0}() As Variant", varIndex) };
            return string.Format("v{0}", varIndex);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(Padding value)
        {
            // Only constant padding carries a value, so only that type records the two-argument
            // form.
            return (value.PaddingType == PaddingTypeEnum.ptConstant) ? string.Format("Aph4Padding({0}, {1})", value.PaddingType, value.PaddingValue) :
                string.Format("Aph4Padding({0})", value.PaddingType);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(ref IProfile value, out string[] declarationText, DebuggerView debuggerView)
        {
            int varIndex = ++debuggerView.RecorderVariableCount;
            // Declares a Count × BandCount Double array with zero-based bounds. No values are
            // written.
            declarationText = new string[1] { string.Format("Dim v{0}(0 To {1}, 0 To {2}) As Double", varIndex, value.Count - 1, value.BandCount - 1) };
            return string.Format("v{0}", varIndex);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(EdgelsToChainsOptions value)
        {
            // The four fields come back in Aph4EdgelsToChainsOptions' parameter order.
            return string.Format("Aph4EdgelsToChainsOptions({0}, {1}, {2}, {3})", value.MemberEdgelsAttributeName, value.LinkLengthWeight, value.EdgelToLinkAngleWeight,
                value.EdgelToEdgelAngleWeight);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(MultiFocusFromSharpnessOptions value)
        {
            // The four fields come back in Aph4MultiFocusFromSharpnessOptions' parameter order.
            return string.Format("Aph4MultiFocusFromSharpnessOptions({0}, {1}, {2}, {3})", value.KernelSize, value.EdgeFilteringFactor, value.SigmoidAlpha,
                value.SigmoidCenter);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(MultiFocusFromResiduesOptions value)
        {
            // The enums are written as integers, so the recorded text passes numeric values to the
            // factory.
            return string.Format("Aph4MultiFocusFromResiduesOptions({0}, {1}, {2}, {3})", value.ScaleCount, Convert.ToInt32(value.WhiteProjectionType),
                Convert.ToInt32(value.BlackProjectionType), Convert.ToInt32(value.ScaleWeightingType));            
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(BBFAffineMatchingOptions value)
        {
            // Always uses the Ex form, so DirectSimilarity survives recording.
            return string.Format("Aph4BBFAffineMatchingOptionsEx({0}, {1}, {2}, {3}, {4}, {5})", value.Deterministic, value.HessianThreshold, value.KeepKeyPointOrientation,
                value.Threshold, value.RetrieveMatchedKeyPoints, value.DirectSimilarity);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(DAMatchingOptions value)
        {
            // The fields follow Aph4GDB_ICPAffineMatchingOptions' parameter order, with the enums
            // written by their default formatting.
            return string.Format("Aph4GDB_ICPAffineMatchingOptions({0}, {1}, {2}, {3}, {4})", value.ImagesType, value.LayoutType, value.AggressiveRegistrationPref,
                value.LayoutPrefForAuto, value.UseDistortionCorrection);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(TreeSkeletonOptions value)
        {
            // Graph, FilterSize and TipAspect follow the factory's order.
            return string.Format("Aph4TreeSkeletonOptions({0}, {1}, {2})", value.Graph, value.FilterSize, value.TipAspect);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(Jaltevio.PointClouds.Matching.SHOT352Options value)
        {
            // The whole argument list comes from the options object's ToString.
            return string.Format("Aph4SHOT352Options({0})", value);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(Jaltevio.PointClouds.Matching.ICPOptions value)
        {
            // The whole argument list comes from the options object's ToString.
            return string.Format("Aph4ICPOptions({0})", value);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(Color value)
        {
            // The components follow Aph4Color's order: alpha, red, green, blue.
            return string.Format("Aph4Color({0}, {1}, {2}, {3})", value.A, value.R, value.G, value.B);
        }

        /// <summary>Converts the given to a text.</summary>
        [TextConverter]
        public static string ToText(IShapeND value, out string[] declarationText, DebuggerView debuggerView)
        {
            // Types are compared exactly, so a subclass of a listed shape falls back to ToString.
            // Circles are recorded with the ellipse call, built from the bounding box corners.
            declarationText = new string[0];
            Type t = (value).GetType();
            if (t == typeof(LineF))
            {
                // A line is rebuilt from the two corners of its bounding box.
                return string.Format("AphLineRegion({0}, {1}, {2}, {3})", value.BoundingBoxND.P1.X.Value, value.BoundingBoxND.P1.Y.Value, value.BoundingBoxND.P2.X.Value,
                    value.BoundingBoxND.P2.Y.Value);
            }
            else if (t == typeof(Jaltevio.Geometry.TwoD.RectangleF))
            {
                return string.Format("AphHRectRegion({0}, {1}, {2}, {3})", value.BoundingBoxND.P1.X.Value, value.BoundingBoxND.P1.Y.Value, value.BoundingBoxND.P2.X.Value,
                    value.BoundingBoxND.P2.Y.Value);
            }
            else if (t == typeof(EllipseF) || t == typeof(CircleF))
            {
                return string.Format("AphEllipseRegion({0}, {1}, {2}, {3})", value.BoundingBoxND.P1.X.Value, value.BoundingBoxND.P1.Y.Value, value.BoundingBoxND.P2.X.Value,
                    value.BoundingBoxND.P2.Y.Value);
            }
            else if (t == typeof(PolygonF))
            {
                // A polygon needs an array variable: n points give one declaration plus 2n
                // assignments. For example, a triangle gives 7 lines.
                int arrayIndex = ++debuggerView.RecorderVariableCount;
                Drawing.IPointFCollection points = (value as IPolygonF).Points;
                declarationText = new string[2 * points.Count + 1];
                declarationText[0] = string.Format("Dim v{0}(0 to {1}, 0 to 1) As Single", arrayIndex, points.Count - 1);
                for (int i = 0; i < points.Count; i++)
                {
                    // Row i holds point i's X in column 0 and its Y in column 1.
                    declarationText[2 * i + 1] = string.Format("v{0}({1},0) = \"{2}\"", arrayIndex, i, points[i].X);
                    declarationText[2 * i + 2] = string.Format("v{0}({1},1) = \"{2}\"", arrayIndex, i, points[i].Y);
                }
                // The returned text refers to the array filled by the declaration lines.
                return string.Format("AphPolygonRegion(v{0})", arrayIndex);
            }
            // Other shapes use their own text, with no declarations.
            return value.ToString();
        }

        #region Math

        /// <summary>Creates a new integer range.</summary>
        public static IRange Aph4Range(int min, int max)
        {
            // ToText(IRange) writes the bounds back as Aph4Range.
            return new Range(min, max);
        }

        /// <summary>Creates a new real range.</summary>
        public static IRangeD Aph4RangeD(double min, double max)
        {
            // ToText(IRangeD) writes the bounds back as Aph4RangeD.
            return new RangeD(min, max);
        }

        /// <summary>
        /// The invariant culture keeps the decimal point fixed whatever the system culture.
        /// </summary>
        [TextConverter]
        public static string ToText(IRange value)
        {
            // The two bounds are written in Minimum, Maximum order.
            return string.Format("Aph4Range({0}, {1})", value.Minimum.ToString(NumberFormatInfo.InvariantInfo), value.Maximum.ToString(NumberFormatInfo.InvariantInfo));
        }

        /// <summary>
        /// Same as the integer form, so 1.5 is always written as "1.5".
        /// </summary>
        [TextConverter]
        public static string ToText(IRangeD value)
        {
            // The two bounds are written in Minimum, Maximum order.
            return string.Format("Aph4RangeD({0}, {1})", value.Minimum.ToString(NumberFormatInfo.InvariantInfo), value.Maximum.ToString(NumberFormatInfo.InvariantInfo));
        }

        #endregion Math

        #endregion Advanced

        #region Private Methods

        /// <summary>
        /// yData holds whole series one after another, each xDataSize long. The result has one row
        /// per x value and one column per series.
        /// </summary>
        private static ArrayND<double> GetArrayND(double[] yData, int xDataSize)
        {
            // Control validity of the arguments
            if (yData.Length == 0 || yData.Length % xDataSize != 0)
            {
                throw new Exception(Library.LocalizedString("BasicScript.yData size must be a multiple of xData size"));
            }

            double[] values = new double[yData.Length];
            int cols = yData.Length / xDataSize;
            for (int i = 0, index = 0; i < xDataSize; ++i)
            {
                for (int j = 0; j < cols; ++j)
                {
                    // For example, with xDataSize 3 and yData [a0,a1,a2,b0,b1,b2], the rows are
                    // (a0,b0), (a1,b1) and (a2,b2).
                    values[index++] = yData[xDataSize * j + i];
                }
            }
            // The bounds are inclusive and zero-based, giving xDataSize rows and cols columns.
            return new ArrayND<double>(values, new int[2] { 0, 0 }, new int[2] { xDataSize - 1, cols - 1 });
        }

        #region Checks

        /// <summary>
        /// Only the rank is checked, not the length.
        /// </summary>
        private static void Check1D<T>(ArrayND<T> array)
        {
            if (array.m_sizes.Length != 1)
            {
                throw new Exception(Library.LocalizedString("BasicScript.One dimensional array expected"));
            }
        }

        /// <summary>
        /// Only the rank is checked, not the sizes.
        /// </summary>
        private static void Check2D<T>(ArrayND<T> array)
        {
            if (array.m_sizes.Length != 2)
            {
                throw new Exception(Library.LocalizedString("BasicScript.Two dimensional array expected"));
            }
        }

        /// <summary>
        /// Returns the column count, which callers use as the coordinate dimension: 2 for XY or 3
        /// for XYZ.
        /// </summary>
        private static int Check2DOr3DCoordinates<T>(ArrayND<T> array)
        {
            Check2D(array);
            int coordinatesDim = array.m_sizes[1];
            if (coordinatesDim < 2 || coordinatesDim > 3)
            {
                throw new Exception(Library.LocalizedString("BasicScript.The second dimension of the array should be of size 2 or 3"));
            }
            return coordinatesDim;
        }

        #endregion Checks

        #endregion Private Methods
    }
}
