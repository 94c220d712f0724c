#region File Description
//---------------------------------------------------------------------------------
// FilteringSegmentationTool.cs
//
// Class to handle the filtering and segmentation process used in the object extraction task of Aphelion Analysis.
//---------------------------------------------------------------------------------
#endregion

using System;
using System.Collections.Generic;
using System.Drawing;

using Jaltevio;
using Jaltevio.Commands;
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Images;
using Jaltevio.Images.Arithmetic;
using Jaltevio.Images.Color;
using Jaltevio.Images.Color.Segmentation;
using Jaltevio.Images.Filtering;
using Jaltevio.Images.Measurements;
using Jaltevio.Images.Morphology;
using Jaltevio.Images.Morphology.Geodesy;
using Jaltevio.Images.Morphology.Segmentation;
using Jaltevio.Images.Segmentation;
using Jaltevio.Images.Utility;
using static Jaltevio.Library;
using Jaltevio.Math;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Bitmaps.Generation;
using Jaltevio.ObjectSets.Utility;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.Windows;
using Aphelion4.Activities;

using Image = Jaltevio.Images.Image;
using RectangleF = Jaltevio.Geometry.TwoD.RectangleF;

namespace Aphelion4.Tools
{
	/// <summary>
	/// Drives the filtering and segmentation steps of an object extraction task. It holds the
	/// user's settings as notifying properties, caches intermediate preview images for a movable
	/// rectangle, and answers three commands: ComputePreview builds a result for the rectangle at
	/// the current step, Compute runs the whole image through post-processing into an ObjectSet,
	/// and ComputeOtsuThreshold fills the band thresholds. Changing a setting nulls the cached
	/// images that depend on it, so the next preview rebuilds only what is stale.
	/// </summary>
	public class FilteringSegmentationTool : ICommandContainer, IPropertyChangeEvents
	{
		#region Constructors and Initialization

		public FilteringSegmentationTool(ObjectExtraction task)
		{
			m_task = task;
			// The mask colour takes its alpha from the Opacity setting scaled to a byte, so an
			// Opacity of 0.5 gives 127.5, cast to alpha 127. The colour part comes from
			// TransparentColor.
			m_colorSegmentationMaskColor = Color.FromArgb((byte)(Application.Settings.ObjectExtraction.Opacity * 255), Application.Settings.ObjectExtraction.TransparentColor);

			// Calling Execute on any of these commands runs the matching On...Executing handler
			// below.
			this.m_commands.Compute.Executing += this.OnComputeExecuting;
			this.m_commands.ComputePreview.Executing += this.OnComputePreviewExecuting;
			this.m_commands.ComputeOtsuThreshold.Executing += this.OnComputeOtsuThresholdExecuting;

			// The drawing tool edits one cyan rectangle in region mode. m_previewRectangle is that
			// same shape object, so dragging it in the window changes the preview area directly,
			// and the Moved and Resized handlers then re-clamp it.
			m_drawingTool.DrawingMode = DrawingModeEnum.Region;
			ShapeSet previewRegionShapeSet = new ShapeSet(new RectangleF(AxisEnum.XY));
			previewRegionShapeSet.GraphicPropertiesCollection.Add(new StandardProperties());
			previewRegionShapeSet.StandardProperties.LineColor = Color.Cyan;
			m_previewRectangle = (RectangleF)previewRegionShapeSet[0];
			m_drawingTool.ShapeSets.Add(previewRegionShapeSet);
			m_drawingTool.CurrentShapeSet = previewRegionShapeSet;
			m_drawingTool.Moved += OnDrawingToolShapeMoved;
			m_drawingTool.Resized += OnDrawingToolShapeResized;

			// Single-band and colour segmentation both start in the RGB colour space. Gaussian is
			// the only filter offered on either path, so it is also the initial choice.
			m_singleBandColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
			m_filterNames.Add("Gaussian");
			m_filterType = m_filterNames[0];
			m_colorFilterNames.Add("Gaussian");
			m_colorFilterType = m_colorFilterNames[0];
			m_colorSegmentationColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
		}

		/// <summary>
		/// The owning task. Its ColorSegmentationIm is both the colour segmentation output and the
		/// mask shown in the window.
		/// </summary>
		private ObjectExtraction m_task;

		#endregion Constructors and initialization

		#region Commands

		/// <summary>
		/// Exposed twice: typed here for callers that need ComputePreview and ComputeOtsuThreshold
		/// as Command, and again through ICommandContainer as a plain collection.
		/// </summary>
		public FilteringSegmentationTool.CommandCollection Commands
		{
			get { return m_commands; }
		}
		ICommandCollection ICommandContainer.Commands
		{
			get { return m_commands; }
		}
		/// <summary>
		/// Holds the tool's three commands. The constructor adds each one so the base collection
		/// enumerates them.
		/// </summary>
		public class CommandCollection : Jaltevio.Commands.CommandCollection
		{
			public ICommand Compute
			{
				get { return m_compute; }
			}
			private Command m_compute = new Command(
				new LIString("Command.Aphelion4.ObjectExtraction.Compute"),
				new InputEvent("Toolbar.FilteringSegmentationTool.Compute"));

			public Command ComputePreview
			{
				get { return m_computePreview; }
			}
			private Command m_computePreview = new Command(
				new LIString("Command.Aphelion4.ObjectExtraction.ComputePreview"),
				new InputEvent("Toolbar.FilteringSegmentationTool.ComputePreview"));

			public Command ComputeOtsuThreshold
			{
				get { return m_computeOtsuThreshold; }
			}
			private Command m_computeOtsuThreshold = new Command(
				new LIString("Command.Aphelion4.ObjectExtraction.ComputeOtsuThreshold"),
				new InputEvent("Toolbar.FilteringSegmentationTool.ComputeOtsuThreshold"));

			public CommandCollection()
			{
				this.Add(m_compute);
				this.Add(m_computePreview);
				this.Add(m_computeOtsuThreshold);
			}
		}
		private CommandCollection m_commands = new CommandCollection();
		/// <summary>
		/// Held true only while an Otsu run inside ApplyBandThreshold lasts. While it is true,
		/// ComputePreview returns a null result instead of computing.
		/// </summary>
		private bool m_skipComputePreview = false;

		#endregion Commands

		#region Properties

		public IWindow Window
		{
			get { return m_window; }
			// The assignment goes through PropertyChangeEventsHelper with the name of SetWindow
			// and both event delegates. Most notifying properties below follow this pattern, some
			// naming the field rather than a setter.
			set { PropertyChangeEventsHelper.Assign<IWindow>(this, "Window", "SetWindow", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		/// <summary>
		/// A window change decides whether the preview rectangle and the colour segmentation mask
		/// are shown in it.
		/// </summary>
		private void SetWindow(IWindow value)
		{
			m_window = value;
			UpdatePreviewVisibility();
			UpdateColorSegmentationToolDisplayActivated();
		}
		private IWindow m_window;

		public IImage Data
		{
			get { return m_data; }
			set { PropertyChangeEventsHelper.Assign(this, "Data", "SetData", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		/// <summary>
		/// Moves the Bitmap-change subscription from the old image to the new one. It then drops
		/// every cached band, filter and threshold image, because each was derived from the
		/// previous data.
		/// </summary>
		private void SetData(IImage value)
		{
			HandleImageChanges(m_data, false);
			m_data = value;
			HandleImageChanges(m_data, true);

			m_commands.Compute.Enabled = m_data != null && m_bandThreshold;
			this.m_previewStep0 = null;
			this.m_fullStep0 = null;
			this.m_previewStep0Filtered = null;
			this.m_previewStep1 = null;
			// The RGB filtered copy is rebuilt here only if one already exists. Otherwise it is
			// built when the colour segmentation display is activated.
			if (m_rgbFilteredImage != null)
				UpdateRgbFilteredImage();
			// The stamp is first reset to the default DateTime, so it stays at that value when no
			// data is set. It is written to the field directly, without raising events.
			m_dataLastModificationDate = new DateTime();
			if (m_data != null)
			{
				m_dataLastModificationDate = (m_data as Jaltevio.Images.Image).LastModificationDate;
				if (m_data != null && m_data.Format is UniformColorFormat)
				{
					IColorSpace colorSpace = (m_data.Format as UniformColorFormat).ColorSpace;
					// For any of these four RGB orderings the selected band becomes index 1, which
					// is G in each of them. Other formats keep the current band.
					if (colorSpace.Symbol == "RGB" || colorSpace.Symbol == "BGR" || colorSpace.Symbol == "RGBA" || colorSpace.Symbol == "BGRA")
					{
						m_selectedBand = 1;
					}
				}
				InitializeBandRange();
				// The preview rectangle is collapsed to a point at the image centre.
				// ResizePreviewRectangle then sees zero width and height and grows it to the
				// preferred size. With origin (0,0), a 640x480 image and a 100x100 preferred size,
				// the centre is (320,240) and the rectangle becomes 270..370 by 190..290.
				ICoordinates origin = m_data.Origin() ?? new Coordinates(0, 0);
				m_previewRectangle.X1 = (float) (origin.X.Value + m_data.Size.X.Value / 2);
				m_previewRectangle.Y1 = (float) (origin.Y.Value + m_data.Size.Y.Value / 2);
				m_previewRectangle.X2 = (float) (origin.X.Value + m_data.Size.X.Value / 2);
				m_previewRectangle.Y2 = (float) (origin.Y.Value + m_data.Size.Y.Value / 2);
				ResizePreviewRectangle(false);
			}
			UpdateColorSegmentationToolDisplayActivated();
		}
		private IImage m_data;

		public DateTime DataLastModificationDate
		{
			get { return m_dataLastModificationDate; }
			set { PropertyChangeEventsHelper.Assign(this, "DataLastModificationDate", "m_dataLastModificationDate", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		private DateTime m_dataLastModificationDate;

		/// <summary>
		/// Subscribes or unsubscribes OnInputImagePropertyChanged on the image. Anything that is
		/// not a Jaltevio Image, null included, is ignored.
		/// </summary>
		private void HandleImageChanges(IImage image, bool handle)
		{
			if ((image as Jaltevio.Images.Image) == null)
				return;
			if (handle)
			{
				(image as Jaltevio.Images.Image).PropertyChanged += OnInputImagePropertyChanged;
			}
			else
			{
				(image as Jaltevio.Images.Image).PropertyChanged -= OnInputImagePropertyChanged;
			}
		}
		/// <summary>
		/// A Bitmap change on the current image reruns SetData with that same image. This resets
		/// the caches, band range and preview rectangle as if the image were newly assigned.
		/// SetData is called directly, so no Data property events are raised.
		/// </summary>
		private void OnInputImagePropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Bitmap":
					SetData(m_data);
					break;
			}
		}
		public bool MultiBandThreshold
		{
			get { return m_multiBandThreshold; }
			set { PropertyChangeEventsHelper.Assign(this, "MultiBandThreshold", "SetMultiBandThreshold", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		/// <summary>
		/// Re-running SetWindow with the current window refreshes the preview visibility and the
		/// colour segmentation display for the new mode.
		/// </summary>
		private void SetMultiBandThreshold(bool value)
		{
			m_multiBandThreshold = value;
			SetWindow(m_window);
			UpdatePreviewVisibility();
		}
		private bool m_multiBandThreshold = false;

		public IColorSpace SingleBandColorSpace
		{
			get { return m_singleBandColorSpace; }
			set { PropertyChangeEventsHelper.Assign(this, "SingleBandColorSpace", "SetSingleBandColorSpace", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		/// <summary>
		/// Only a real change drops the caches, because every cached image starts from a band
		/// extracted in this colour space. The band range is then recomputed.
		/// </summary>
		private void SetSingleBandColorSpace(IColorSpace value)
		{
			if (m_singleBandColorSpace != value)
			{
				m_singleBandColorSpace = value;
				this.m_previewStep0 = null;
				this.m_fullStep0 = null;
				this.m_previewStep0Filtered = null;
				this.m_previewStep1 = null;
				InitializeBandRange();
			}
		}
		private IColorSpace m_singleBandColorSpace;

		public int SelectedBand
		{
			get { return m_selectedBand; }
			set { PropertyChangeEventsHelper.Assign(this, "SelectedBand", "SetSelectedBand", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		/// <summary>
		/// Without data any band index is accepted. With data the index must lie between 0 and the
		/// band count minus 1, and an image with no B size counts as one band. For a three-band
		/// image, a value of 3 is ignored and the old band stays selected.
		/// </summary>
		private void SetSelectedBand(int value)
		{
			if (m_selectedBand != value)
			{
				bool changed = m_data == null;
				if (m_data != null)
				{
					int nbBands = (int)(m_data.Size.B.HasValue ? m_data.Size.B.Value : 1);
					changed = value >= 0 && value < nbBands;
				}
				if (changed)
				{
					m_selectedBand = value;
					this.m_previewStep0 = null;
					this.m_fullStep0 = null;
					this.m_previewStep0Filtered = null;
					this.m_previewStep1 = null;
					InitializeBandRange();
				}
			}
		}
		private int m_selectedBand = 0;

		public List<string> FilterNames
		{
			get { return m_filterNames; }
		}
		private List<string> m_filterNames = new List<string>();

		public bool FilterImage
		{
			get { return m_filterImage; }
			set
			{
				// Filter settings invalidate only the filtered preview and the threshold built on
				// it. The extracted band m_previewStep0 does not depend on them and stays cached.
				if (m_filterImage != value)
				{
					this.m_previewStep0Filtered = null;
					this.m_previewStep1 = null;
				}
				PropertyChangeEventsHelper.Assign(this, "FilterImage", "m_filterImage", value, this.m_propertyChanging, this.m_propertyChanged);
			}
		}
		private bool m_filterImage = false;

		public string FilterType
		{
			get { return m_filterType; }
			set
			{
				if (m_filterType != value)
				{
					this.m_previewStep0Filtered = null;
					this.m_previewStep1 = null;
				}
				PropertyChangeEventsHelper.Assign(this, "FilterType", "m_filterType", value, this.m_propertyChanging, this.m_propertyChanged);
			}
		}
		private string m_filterType = "";

		public int FilterRadius
		{
			get { return m_filterRadius; }
			set
			{
				if (m_filterRadius != value)
				{
					this.m_previewStep0Filtered = null;
					this.m_previewStep1 = null;
				}
				PropertyChangeEventsHelper.Assign(this, "FilterRadius", "m_filterRadius", value, this.m_propertyChanging, this.m_propertyChanged);
			}
		}
		private int m_filterRadius = 1;

		public bool BandThreshold
		{
			get { return m_bandThreshold; }
			set { PropertyChangeEventsHelper.Assign(this, "BandThreshold", "SetBandThreshold", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		private void SetBandThreshold(bool value)
		{
			if (m_bandThreshold != value)
			{
				this.m_previewStep1 = null;
				m_bandThreshold = value;
			}
			// Compute is enabled only with data and band thresholding on. With thresholding off,
			// ApplyBandThreshold returns null, and the single-band whole-image path then has no
			// mask to post-process.
			m_commands.Compute.Enabled = m_data != null && m_bandThreshold;
		}
		private bool m_bandThreshold = false;

		/// <summary>
		/// Acts only in the SingleBandThreshold step. The selected band's range comes from the
		/// single-band colour space when it defines one for that band. Otherwise it comes from the
		/// numeric type's bounds when they are usable, and failing that from the measured minimum
		/// and maximum of the full extracted band.
		/// </summary>
		private void InitializeBandRange()
		{
			if (m_data != null)
			{
				if (m_currentStep == FilteringSegmentationStepEnum.SingleBandThreshold)
				{
					// The full-image band supplies the numeric type and, in the measured case, the
					// values. It is built once and kept until a change of data, band or colour
					// space clears it.
					if (this.m_fullStep0 == null)
						this.m_fullStep0 = SubcopyAndExtractBand(null);

					bool changed = false;
					// BandRanges is indexed by the selected band, so the band index must be valid
					// for this colour space.
					if (m_singleBandColorSpace != null && m_singleBandColorSpace.BandRanges[m_selectedBand] != null)
					{
						changed |= BandRangeMin != m_singleBandColorSpace.BandRanges[m_selectedBand].Minimum;
						changed |= BandRangeMax != m_singleBandColorSpace.BandRanges[m_selectedBand].Maximum;

						BandRangeMin = m_singleBandColorSpace.BandRanges[m_selectedBand].Minimum;
						BandRangeMax = m_singleBandColorSpace.BandRanges[m_selectedBand].Maximum;
					}
					else
					{
						double minimum, maximum;
						// When the type's bounds are not usable, the actual value range of the
						// extracted band's first channel is measured instead.
						if (!m_fullStep0.Format.NumericType.AreNumericBoundsUsable())
						{
							IIntervalD range;
							Jaltevio.Images.Measurements.Functions.Range(this.m_fullStep0, out range);
							minimum = range[0].Minimum;
							maximum = range[0].Maximum;
						}
						else
						{
							minimum = m_fullStep0.Format.NumericType.GetTypeMinimumValue();
							maximum = m_fullStep0.Format.NumericType.GetTypeMaximumValue();
						}
						changed |= BandRangeMin != minimum;
						changed |= BandRangeMax != maximum;
						BandRangeMin = minimum;
						BandRangeMax = maximum;
					}

					if (this.m_fullStep0 != null)
					{
						changed |= BandThresholdIsInteger != m_fullStep0.Format.NumericType.IsTypeInteger();
						BandThresholdIsInteger = m_fullStep0.Format.NumericType.IsTypeInteger();
					}

					// Thresholds are reset only when the range or integer flag really changed, so
					// returning to this step keeps values the user set. With auto-compute on they
					// come from Otsu, otherwise from the full range. The range is assigned above
					// first, so the threshold setters clamp against the new range.
					if (changed)
					{
						if (OtsuAutoCompute)
						{
							m_commands.ComputeOtsuThreshold.Execute();
						}
						else
						{
							BandThresholdMin = (float) BandRangeMin;
							BandThresholdMax = (float) BandRangeMax;
						}
					}
				}
			}
		}

		public double BandRangeMin
		{
			get { return m_bandRangeMin; }
			set { PropertyChangeEventsHelper.Assign(this, "BandRangeMin", "m_bandRangeMin", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		private double m_bandRangeMin = 0;

		public double BandRangeMax
		{
			get { return m_bandRangeMax; }
			set { PropertyChangeEventsHelper.Assign(this, "BandRangeMax", "m_bandRangeMax", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		private double m_bandRangeMax = 255;

		public bool BandThresholdIsInteger
		{
			get { return m_bandThresholdIsInteger; }
			set { PropertyChangeEventsHelper.Assign(this, "BandThresholdIsInteger", "m_bandThresholdIsInteger", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		private bool m_bandThresholdIsInteger = true;

		public bool OtsuKeepDarkObjects
		{
			get { return m_otsuKeepDarkObjects; }
			set { PropertyChangeEventsHelper.Assign(this, "OtsuKeepDarkObjects", "SetOtsuKeepDarkObjects", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		/// <summary>
		/// Every assignment, even of the same value, reruns the Otsu command so the thresholds
		/// follow the new choice.
		/// </summary>
		private void SetOtsuKeepDarkObjects(bool value)
		{
			m_otsuKeepDarkObjects = value;
			m_commands.ComputeOtsuThreshold.Execute();
		}
		private bool m_otsuKeepDarkObjects = true;

		public bool OtsuAutoCompute
		{
			get { return m_otsuAutoCompute; }
			set { PropertyChangeEventsHelper.Assign(this, "OtsuAutoCompute", "SetOtsuAutoCompute", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		/// <summary>
		/// Turning auto-compute on computes the Otsu thresholds at once. Turning it off leaves the
		/// current thresholds in place.
		/// </summary>
		private void SetOtsuAutoCompute(bool value)
		{
			m_otsuAutoCompute = value;
			if (m_otsuAutoCompute)
				m_commands.ComputeOtsuThreshold.Execute();
		}
		private bool m_otsuAutoCompute = false;

		public float BandThresholdMin
		{
			get { return m_bandThresholdMin; }
			set { PropertyChangeEventsHelper.Assign(this, "BandThresholdMin", "SetBandThresholdMin", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		/// <summary>
		/// With data loaded the value is clamped to the band range: with a range of 0..255, 300
		/// becomes 255 and -5 becomes 0. Without data it is stored as given. Only a real change
		/// drops the thresholded preview. Each bound is clamped on its own, not ordered against
		/// BandThresholdMax.
		/// </summary>
		private void SetBandThresholdMin(float value)
		{
			float newValue = value;
			if (m_data != null)
			{
				if (newValue < m_bandRangeMin)
					newValue = (float)m_bandRangeMin;
				if (newValue > m_bandRangeMax)
					newValue = (float)m_bandRangeMax;
			}
			if (m_bandThresholdMin != newValue)
			{
				m_bandThresholdMin = newValue;
				this.m_previewStep1 = null;
			}
		}
		private float m_bandThresholdMin = 0;

		public float BandThresholdMax
		{
			get { return m_bandThresholdMax; }
			set { PropertyChangeEventsHelper.Assign(this, "BandThresholdMax", "SetBandThresholdMax", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		/// <summary>
		/// Same clamping as SetBandThresholdMin, against the same band range.
		/// </summary>
		private void SetBandThresholdMax(float value)
		{
			float newValue = value;
			if (m_data != null)
			{
				if (newValue < m_bandRangeMin)
					newValue = (float)m_bandRangeMin;
				if (newValue > m_bandRangeMax)
					newValue = (float)m_bandRangeMax;
			}
			if (m_bandThresholdMax != newValue)
			{
				m_bandThresholdMax = newValue;
				this.m_previewStep1 = null;
			}
		}
		/// <summary>
		/// The defaults of 0 and 127 lie inside the initial band range of 0..255.
		/// </summary>
		private float m_bandThresholdMax = 127;

		public List<string> ColorFilterNames
		{
			get { return m_colorFilterNames; }
		}
		private List<string> m_colorFilterNames = new List<string>();

		public bool ColorFilterImage
		{
			get { return m_colorFilterImage; }
			set { PropertyChangeEventsHelper.Assign(this, "ColorFilterImage", "SetColorFilterImage", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		/// <summary>
		/// Each colour filter setting rebuilds the RGB filtered image at once. The colour
		/// segmentation method is handed this same Image object, and UpdateRgbFilteredImage copies
		/// into it rather than replacing it.
		/// </summary>
		private void SetColorFilterImage(bool value)
		{
			m_colorFilterImage = value;
			UpdateRgbFilteredImage();
		}
		private bool m_colorFilterImage = false;

		public string ColorFilterType
		{
			get { return m_colorFilterType; }
			set
			{
				PropertyChangeEventsHelper.Assign(this, "ColorFilterType", "SetColorFilterType", value, this.m_propertyChanging, this.m_propertyChanged);
			}
		}
		private void SetColorFilterType(string value)
		{
			m_colorFilterType = value;
			UpdateRgbFilteredImage();
		}
		private string m_colorFilterType = "";

		public int ColorFilterRadius
		{
			get { return m_colorFilterRadius; }
			set { PropertyChangeEventsHelper.Assign(this, "ColorFilterRadius", "SetColorFilterRadius", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		private void SetColorFilterRadius(int value)
		{
			m_colorFilterRadius = value;
			UpdateRgbFilteredImage();
		}
		private int m_colorFilterRadius = 1;

		/// <summary>
		/// Builds the image the colour segmentation method works on. With colour filtering on, a
		/// Gaussian of diameter 2r+1 is applied (radius 1 gives 3), and every filter name, known or
		/// not, takes that branch. The result is copied into the existing m_rgbFilteredImage object
		/// when there is one, so references already handed out see the new pixels. Without data the
		/// image is dropped.
		/// </summary>
		private void UpdateRgbFilteredImage()
		{
			if (m_data != null)
			{
				IImage image;
				if (m_colorFilterImage)
				{
					IImage input, output;
					// A non-RGB colour image is first copied, relabelled as RGB and filtered in
					// place on the copy. Otherwise m_data is only read and the result goes to a
					// new image, so m_data itself is not altered.
					if (m_data.Format is UniformColorFormat && (m_data.Format as UniformColorFormat).ColorSpace.Name.Value != "RGB")
					{
						input = new Jaltevio.Images.Image();
						Jaltevio.Images.Utility.Functions.Copy(m_data, input);
						(input.Format as UniformColorFormat).ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
						output = input;
					}
					else
					{
						input = m_data;
						output = new Jaltevio.Images.Image();
					}

					switch (m_colorFilterType)
					{
						case "Gaussian":
						default:
							Jaltevio.Images.Filtering.Functions.Gaussian(input, output, 2 * m_colorFilterRadius + 1);
							break;
					}
					image = output;
				}
				else
					image = m_data;

				if (m_rgbFilteredImage == null)
				{
					m_rgbFilteredImage = new Jaltevio.Images.Image();
				}

				Jaltevio.Images.Utility.Functions.Copy(image, m_rgbFilteredImage, true);

				// The unfiltered path copies m_data with its own colour space, so the label is set
				// to RGB here as well.
				if (m_rgbFilteredImage.Format is UniformColorFormat && (m_rgbFilteredImage.Format as UniformColorFormat).ColorSpace.Name.Value != "RGB")
					(m_rgbFilteredImage.Format as UniformColorFormat).ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
			}
			else
			{
				m_rgbFilteredImage = null;
			}
		}

		public Image RgbFilteredImage
		{
			get { return m_rgbFilteredImage; }
		}
		private Image m_rgbFilteredImage = null;

		public IColorSpace ColorSegmentationColorSpace
		{
			get { return m_colorSegmentationColorSpace; }
			set { PropertyChangeEventsHelper.Assign(this, "ColorSegmentationColorSpace", "SetColorSegmentationColorSpace", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		/// <summary>
		/// The chosen space is also pushed to the current segmentation method, so the two stay in
		/// step.
		/// </summary>
		private void SetColorSegmentationColorSpace(IColorSpace value)
		{
			if (m_colorSegmentationColorSpace != value)
			{
				if (m_colorSegmentationMethod != null)
					m_colorSegmentationMethod.ColorSpace = value;
				m_colorSegmentationColorSpace = value;
			}
		}
		private IColorSpace m_colorSegmentationColorSpace;

		public ISegmentationTool ColorSegmentationMethod
		{
			get { return m_colorSegmentationMethod; }
			set { PropertyChangeEventsHelper.Assign(this, "ColorSegmentationMethod", "SetColorSegmentationMethod", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		/// <summary>
		/// The old method is detached from its window, image and output before the swap. The new
		/// one gets the current colour space and is attached again only if the step and mode call
		/// for it.
		/// </summary>
		private void SetColorSegmentationMethod(ISegmentationTool value)
		{
			if (m_colorSegmentationMethod == value)
				return;
			ActivateColorSegmentationToolDisplay(false);
			m_colorSegmentationMethod = value;
			if (m_colorSegmentationMethod != null)
				m_colorSegmentationMethod.ColorSpace = m_colorSegmentationColorSpace;
			UpdateColorSegmentationToolDisplayActivated();
		}
		private ISegmentationTool m_colorSegmentationMethod;

		public Color ColorSegmentationMaskColor
		{
			get
			{
				return m_colorSegmentationMaskColor;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "ColorSegmentationMaskColor", "SetColorSegmentationMaskColor", value, this.m_propertyChanging, this.m_propertyChanged);
			}
		}
		/// <summary>
		/// Updates entry 1 of the segmentation output's palette when the output is an Image that
		/// has one, so the shown mask colour changes without recomputing.
		/// </summary>
		private void SetColorSegmentationMaskColor(Color value)
		{
			m_colorSegmentationMaskColor = value;
			if (m_colorSegmentationMethod != null && m_colorSegmentationMethod.Output is Jaltevio.Images.Image && (m_colorSegmentationMethod.Output as Jaltevio.Images.Image).Palette != null)
			{
				(m_colorSegmentationMethod.Output as Jaltevio.Images.Image).Palette[1] = m_colorSegmentationMaskColor;
			}
		}
		private Color m_colorSegmentationMaskColor;

		/// <summary>
		/// Attaching gives the segmentation method the window, the RGB filtered image (built on
		/// demand), the colour space and the task's ColorSegmentationIm as output. That same image
		/// becomes the mask of the window's first viewer. Detaching clears these links and removes
		/// the mask.
		/// </summary>
		private void ActivateColorSegmentationToolDisplay(bool active)
		{
			if (m_colorSegmentationMethod == null)
				return;
			if (active)
			{
				m_colorSegmentationMethod.Window = m_window;
				if (m_rgbFilteredImage == null)
					UpdateRgbFilteredImage();
				m_colorSegmentationMethod.Image = m_rgbFilteredImage;
				m_colorSegmentationMethod.ColorSpace = m_colorSegmentationColorSpace;
				m_colorSegmentationMethod.Output = m_task.ColorSegmentationIm;
				if (m_window != null)
					((Window as IImageView).Viewables()[0] as IImageViewer).Mask = m_task.ColorSegmentationIm;
			}
			else
			{
				// Falls back to the method's own window when m_window is already null, as after
				// SetWindow(null), so the mask is still removed from the window it was set on. The
				// window must hold data before its first viewable is indexed.
				Jaltevio.Windows.IWindow window = m_window ?? m_colorSegmentationMethod.Window;
				Jaltevio.Images.IImage image = m_colorSegmentationMethod.Image;

				m_colorSegmentationMethod.Image = null;
				m_colorSegmentationMethod.Window = null;
				m_colorSegmentationMethod.Output = null;
				if (window != null && window.Data.Count > 0)
					((window as IImageView).Viewables()[0] as IImageViewer).Mask = null;
			}
		}
		/// <summary>
		/// The display is active only with a window and data, and either in the MultiBandThreshold
		/// step or in PostProcessing with multi-band mode on. Because &amp;&amp; binds tighter than
		/// ||, the multi-band check applies to PostProcessing only.
		/// </summary>
		private void UpdateColorSegmentationToolDisplayActivated()
		{
			bool active = false;
			if (m_window != null && m_data != null)
			{
				if (m_currentStep == FilteringSegmentationStepEnum.MultiBandThreshold ||
					m_currentStep == FilteringSegmentationStepEnum.PostProcessing && this.m_multiBandThreshold)
					active = true;
			}
			ActivateColorSegmentationToolDisplay(active);
		}

		/// <summary>
		/// True only in PostProcessing, in multi-band mode, with a MorphologicalPartitionTool whose
		/// output exists and whose first measured volume is 0, as an all-zero output gives.
		/// ComputeArea then takes the tool's whole partition as the objects instead of clustering a
		/// mask.
		/// </summary>
		public bool UseWholeMorphoPart
		{
			get
			{
				if (m_currentStep == FilteringSegmentationStepEnum.PostProcessing && m_multiBandThreshold &&
					m_colorSegmentationMethod is MorphologicalPartitionTool)
				{
					if (m_colorSegmentationMethod.Output != null)
					{
						double[] vol = null;
						Jaltevio.Images.Measurements.Functions.Volume(m_colorSegmentationMethod.Output, ref vol);
						return (vol[0] == 0);
					}
					return false;
				}
				return false;
			}
		}

		/// <summary>
		/// Inverse, SplitObjects, FillHoles, SplitFilledObjects and KillBorders are applied by
		/// ComputeArea in that order during PostProcessing.
		/// </summary>
		public bool Inverse
		{
			get { return m_inverse; }
			set { PropertyChangeEventsHelper.Assign(this, "Inverse", "m_inverse", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		private bool m_inverse = false;

		public bool SplitObjects
		{
			get { return m_splitObjects; }
			set { PropertyChangeEventsHelper.Assign(this, "SplitObjects", "m_splitObjects", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		private bool m_splitObjects = false;

		public bool KillBorders
		{
			get { return m_killBorders; }
			set { PropertyChangeEventsHelper.Assign(this, "KillBorders", "m_killBorders", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		private bool m_killBorders = false;

		public bool FillHoles
		{
			get { return m_fillHoles; }
			set { PropertyChangeEventsHelper.Assign(this, "FillHoles", "m_fillHoles", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		private bool m_fillHoles = false;

		public bool SplitFilledObjects
		{
			get { return m_splitFilledObjects; }
			set { PropertyChangeEventsHelper.Assign(this, "SplitFilledObjects", "m_splitFilledObjects", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		private bool m_splitFilledObjects = false;

		public bool FilterObjects
		{
			get { return m_filterObjects; }
			set { PropertyChangeEventsHelper.Assign(this, "FilterObjects", "m_filterObjects", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		private bool m_filterObjects = false;

		public LIString FilterMeasurerName
		{
			get { return m_filterMeasurerName; }
			set { PropertyChangeEventsHelper.Assign(this, "FilterMeasurerName", "m_filterMeasurerName", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		/// <summary>
		/// The default filter measurement is 2D area. The name's localized string is also the
		/// attribute name looked up after measuring.
		/// </summary>
		private LIString m_filterMeasurerName = new LIString("Measurement.Shape.TwoD.Area");

		public double FilterMeasureMin
		{
			get { return m_filterMeasureMin; }
			set { PropertyChangeEventsHelper.Assign(this, "FilterMeasureMin", "m_filterMeasureMin", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		private double m_filterMeasureMin = 0;

		public double FilterMeasureMax
		{
			get { return m_filterMeasureMax; }
			set { PropertyChangeEventsHelper.Assign(this, "FilterMeasureMax", "m_filterMeasureMax", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		private double m_filterMeasureMax = 1;

		public bool ExcludeFilteredObjects
		{
			get { return m_excludeFilteredObjects; }
			set { PropertyChangeEventsHelper.Assign(this, "ExcludeFilteredObjects", "m_excludeFilteredObjects", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		private bool m_excludeFilteredObjects = false;

		public FilteringSegmentationStepEnum CurrentStep
		{
			get { return m_currentStep; }
			set { PropertyChangeEventsHelper.Assign(this, "CurrentStep", "SetCurrentStep", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		/// <summary>
		/// The colour segmentation display is detached first and reattached by the last call only
		/// if the new step needs it. Between those calls, preview visibility and the band range are
		/// re-evaluated; the band range acts only in SingleBandThreshold.
		/// </summary>
		private void SetCurrentStep(FilteringSegmentationStepEnum value)
		{
			m_currentStep = value;
			ActivateColorSegmentationToolDisplay(false);
			this.UpdatePreviewVisibility();
			InitializeBandRange();
			UpdateColorSegmentationToolDisplayActivated();
		}
		private FilteringSegmentationStepEnum m_currentStep = FilteringSegmentationStepEnum.BandSelection;

		public RectangleF PreviewRectangle
		{
			get { return m_previewRectangle; }
		}
		private RectangleF m_previewRectangle;
		private DrawingTool m_drawingTool = new DrawingTool();

		/// <summary>
		/// Cached stages of the single-band pipeline: the band extracted from the preview
		/// rectangle, the same band for the whole image, the filtered preview band and the
		/// thresholded preview. ComputeArea rebuilds a stage when it is null, and a change upstream
		/// nulls that stage and every stage after it.
		/// </summary>
		private IImage m_previewStep0 = null;
		private IImage m_fullStep0 = null;
		private IImage m_previewStep0Filtered = null;
		private IImage m_previewStep1 = null;

		public Size PreferredPreviewSize
		{
			get { return m_preferredPreviewSize; }
			set { PropertyChangeEventsHelper.Assign(this, "PreferredPreviewSize", "SetPreferredPreviewSize", value, this.m_propertyChanging, this.m_propertyChanged); }
		}
		/// <summary>
		/// The preferred size is raised to at least the 10x10 minimum on each axis, and then the
		/// preview rectangle is resized to it.
		/// </summary>
		private void SetPreferredPreviewSize(Size size)
		{
			m_preferredPreviewSize = size;
			if (m_preferredPreviewSize.Width < m_minimumPreviewSize.Width)
				m_preferredPreviewSize.Width = m_minimumPreviewSize.Width;
			if (m_preferredPreviewSize.Height < m_minimumPreviewSize.Height)
				m_preferredPreviewSize.Height = m_minimumPreviewSize.Height;

			ResizePreviewRectangle(false);
		}
		private Size m_preferredPreviewSize;
		private Size m_minimumPreviewSize = new Size(10, 10);

		/// <summary>
		/// Resizes the preview rectangle around its centre. A width above the preferred size, or a
		/// zero width, is reset to the preferred width; a width below the minimum is grown to the
		/// minimum; widths in between are kept. Heights follow the same rule. With data, the
		/// rectangle is then shifted to lie inside the image.
		/// </summary>
		private void ResizePreviewRectangle(bool forceSendEvent)
		{
			int dMinX = (int)m_previewRectangle.X1, dMinY = (int)m_previewRectangle.Y1;
			int dMaxX = (int)m_previewRectangle.X2, dMaxY = (int)m_previewRectangle.Y2;
			// The cast applies to the sum before halving. X1=270.6 and X2=370.2 give (int)640.8 =
			// 640, so the centre is 320.
			int dX = (int) (m_previewRectangle.X1 + m_previewRectangle.X2) / 2, dY = (int) (m_previewRectangle.Y1 + m_previewRectangle.Y2) / 2;
			int minX = dMinX, minY = dMinY, maxX = dMaxX, maxY = dMaxY;
			if ((int)m_previewRectangle.BoundingBox.Width > m_preferredPreviewSize.Width || m_previewRectangle.BoundingBox.Width == 0)
			{
				minX = dX - m_preferredPreviewSize.Width / 2;
				maxX = minX + m_preferredPreviewSize.Width;
			}
			else if ((int)m_previewRectangle.BoundingBox.Width < m_minimumPreviewSize.Width)
			{
				minX = dX - m_minimumPreviewSize.Width / 2;
				maxX = minX + m_minimumPreviewSize.Width;
			}
			if ((int)m_previewRectangle.BoundingBox.Height > m_preferredPreviewSize.Height || m_previewRectangle.BoundingBox.Height == 0)
			{
				minY = dY - m_preferredPreviewSize.Height / 2;
				maxY = minY + m_preferredPreviewSize.Height;
			}
			else if ((int)m_previewRectangle.BoundingBox.Height < m_minimumPreviewSize.Height)
			{
				minY = dY - m_minimumPreviewSize.Height / 2;
				maxY = minY + m_minimumPreviewSize.Height;
			}

			if (this.m_data != null)
			{
				ICoordinates origin = this.m_data.Origin() ?? new Coordinates(0, 0);
				// A rectangle past the left or top edge is shifted, not cut: with origin 0, minX
				// -30 and maxX 70 become 0 and 100.
				if (minX < origin.X.Value)
				{
					maxX -= minX - (int)origin.X.Value;
					minX = (int) origin.X.Value;
				}
				if (minY < origin.Y.Value)
				{
					maxY -= minY - (int)origin.Y.Value;
					minY = (int)origin.Y.Value;
				}
				// Past the right or bottom edge the rectangle is shifted back by the overflow: in
				// an image 640 wide, 600..700 becomes 540..640. If the image is narrower than the
				// rectangle, minX drops below the origin and the re-adjustment below clamps it, so
				// 0..100 in an image 60 wide ends as 0..60.
				if (maxX > this.m_data.Size.X.Value + origin.X.Value)
				{
					int over = (int)(maxX - this.m_data.Size.X.Value - origin.X.Value);
					maxX = (int)(this.m_data.Size.X.Value + origin.X.Value);
					minX -= over;
				}
				if (maxY > this.m_data.Size.Y.Value + origin.Y.Value)
				{
					int over = (int)(maxY - this.m_data.Size.Y.Value - origin.Y.Value);
					maxY = (int)(this.m_data.Size.Y.Value + origin.Y.Value);
					minY -= over;
				}
				// re-adjust min if max has changed since
				if (minX < origin.X.Value)
					minX = (int)origin.X.Value;
				if (minY < origin.Y.Value)
					minY = (int)origin.Y.Value;
			}

			// Coordinates are written and listeners told only when something changed or the caller
			// forces it. The drawing-tool handlers force it because the user has already moved the
			// shared rectangle, so the clamp may find nothing to change. The event is invoked
			// directly, with no PropertyChanging notice.
			if (minX != dMinX || minY != dMinY || maxX != dMaxX || maxY != dMaxY || forceSendEvent)
			{
				m_previewRectangle.X1 = minX;
				m_previewRectangle.Y1 = minY;
				m_previewRectangle.X2 = maxX;
				m_previewRectangle.Y2 = maxY;
				// A new area invalidates the three preview stages. The whole-image band
				// m_fullStep0 is unaffected.
				this.m_previewStep0 = null;
				this.m_previewStep0Filtered = null;
				this.m_previewStep1 = null;
				if (this.m_propertyChanged != null)
					this.m_propertyChanged.Invoke(this, new PropertyChangedEventArgs("PreviewRectangle", m_previewRectangle));
			}
		}

		/// <summary>
		/// The rectangle is shown whenever a window is set in single-band mode. In multi-band mode
		/// it is shown only in the PostProcessing step.
		/// </summary>
		private void UpdatePreviewVisibility()
		{
			this.PreviewVisible = this.m_window != null && (!m_multiBandThreshold || m_currentStep == FilteringSegmentationStepEnum.PostProcessing);
		}

		public bool PreviewVisible
		{
			get { return m_previewVisible; }
			set
			{
				if (m_previewVisible != value)
				{
					PropertyChangeEventsHelper.Assign(this, "PreviewVisible", "SetPreviewVisible", value, this.m_propertyChanging, this.m_propertyChanged);
				}
			}
		}
		/// <summary>
		/// Showing the preview attaches the drawing tool to the window, and hiding it detaches the
		/// tool.
		/// </summary>
		private void SetPreviewVisible(bool value)
		{
			m_previewVisible = value;
			m_drawingTool.Window = value ? m_window : null;
		}
		private bool m_previewVisible = false;

		/// <summary>
		/// Drops the preview stages and re-clamps the moved rectangle, forcing a PreviewRectangle
		/// event.
		/// </summary>
		private void OnDrawingToolShapeMoved(object sender, EventArgs e)
		{
			this.m_previewStep0 = null;
			this.m_previewStep0Filtered = null;
			this.m_previewStep1 = null;
			ResizePreviewRectangle(true);
		}

		/// <summary>
		/// Handled the same way as a move.
		/// </summary>
		private void OnDrawingToolShapeResized(object sender, EventArgs e)
		{
			this.m_previewStep0 = null;
			this.m_previewStep0Filtered = null;
			this.m_previewStep1 = null;
			ResizePreviewRectangle(true);
		}

		/// <summary>
		/// Reads only the cached filtered preview band and does nothing while it is null. For dark
		/// objects the thresholds become 0 up to the lower end of the first returned interval;
		/// otherwise they become that interval. With no interval they are set to 0 and -1, and with
		/// data loaded the setters clamp -1 up to BandRangeMin.
		/// </summary>
		private void OnComputeOtsuThresholdExecuting(object sender, IExecutionEventArgs e)
		{
			IImage inputImage = m_previewStep0Filtered;
			if (inputImage != null)
			{
				IIntervalD bounds;
				Jaltevio.Images.Segmentation.Functions.OtsuThreshold(inputImage, out bounds, false);
				if (bounds != null)
				{
					if (m_otsuKeepDarkObjects)
					{
						BandThresholdMin = 0;
						BandThresholdMax = (float) bounds[0].Minimum;
					}
					else
					{
						BandThresholdMin = (float) bounds[0].Minimum;
						BandThresholdMax = (float) bounds[0].Maximum;
					}
				}
				else
				{
					BandThresholdMin = 0;
					BandThresholdMax = -1;
				}
			}
		}

		/// <summary>
		/// Answers with a Collection holding the image to display and the preview objects for the
		/// rectangle at the current step. While m_skipComputePreview is set, it returns a null
		/// result and leaves the event unhandled.
		/// </summary>
		private void OnComputePreviewExecuting(object sender, IExecutionEventArgs e)
		{
			if (m_skipComputePreview)
			{
				e.Handled = false;
				e.Result = null;
			}
			else
			{
				IImage filteredImage;
				ObjectSet objects;
				ComputeArea(this.m_previewRectangle, this.m_currentStep, out filteredImage, out objects);
				Collection collection = new Collection();
				collection.Add(filteredImage);
				collection.Add(objects);
				e.Result = collection;
			}
		}

		/// <summary>
		/// Runs the whole image, with no rectangle, straight to PostProcessing whatever the current
		/// step, and returns the objects marked as not saved. Data without an X or Y size gives a
		/// null result.
		/// </summary>
		private void OnComputeExecuting(object sender, IExecutionEventArgs e)
		{
			if (m_data != null && m_data.Size.X.HasValue && m_data.Size.Y.HasValue)
			{
				IImage filteredImage;
				ObjectSet objects;
				ComputeArea(null, FilteringSegmentationStepEnum.PostProcessing, out filteredImage, out objects);
				if (objects != null)
					objects.Saved = false;
				e.Result = objects;
			}
			else
				e.Result = null;
		}

		/// <summary>
		/// Shared by preview and full computation. A non-null area works on the preview rectangle
		/// and reuses the cached stages; a null area processes the whole image. image receives the
		/// mask to post-process and filteredImage the picture to show. Objects come from
		/// PostProcessing, or for the SingleBandThreshold preview from clustering the threshold
		/// directly.
		/// </summary>
		private void ComputeArea(RectangleF area, FilteringSegmentationStepEnum currentStep, out IImage filteredImage, out ObjectSet objects)
		{
			if (m_data == null)
			{
				filteredImage = null;
				objects = null;
				return;
			}

			TraceManager.Trace("Entering ComputeArea()", 1, "Filtering and segmentation");
			// Read once so every branch below sees the same decision.
			bool useWholeMorphoPart = UseWholeMorphoPart;
			IImage image = null;
			objects = new ObjectSet();

			if (area != null)
			{
				// In multi-band mode the mask is cut from the task's colour segmentation image and
				// the shown picture from the RGB filtered image. Both are restricted to the
				// rectangle through a temporary ROI that PropertyRestore puts back afterwards. No
				// mask is cut when the whole partition is used.
				if (m_multiBandThreshold)
				{
					if (useWholeMorphoPart)
					{
						image = null;
					}
					else
					{
						Image inputImage = m_task.ColorSegmentationIm;
						using (PropertyRestore rig = new PropertyRestore(inputImage, "ROI"))
						{
							var rect = new RectangleF(area.X1, area.Y1, area.X2, area.Y2, AxisEnum.XY);
							inputImage.ROI = new ShapeSet(rect);
							image = new Image();
							Jaltevio.Images.Utility.Functions.SubCopy(inputImage, image);
						}
					}
					Image rgb = RgbFilteredImage;
					using (PropertyRestore rig = new PropertyRestore(rgb, "ROI"))
					{
						var rect = new RectangleF(area.X1, area.Y1, area.X2, area.Y2, AxisEnum.XY);
						rgb.ROI = new ShapeSet(rect);
						filteredImage = new Image();
						Jaltevio.Images.Utility.Functions.SubCopy(rgb, filteredImage);
					}
				}
				else
				{
					// Single-band preview builds the stages lazily: first the extracted band, then
					// the filtered band and threshold for any step after BandSelection. The
					// comparison uses the declared order of FilteringSegmentationStepEnum.
					if (this.m_previewStep0 == null)
					{
						this.m_previewStep0 = SubcopyAndExtractBand(area);
					}
					filteredImage = this.m_previewStep0;
					if (currentStep > FilteringSegmentationStepEnum.BandSelection)
					{
						if (this.m_previewStep0Filtered == null)
						{
							this.m_previewStep0Filtered = this.ApplyFilterImage(this.m_previewStep0);
						}
						// ApplyBandThreshold returns null when band thresholding is off, so
						// m_previewStep1 stays null and is retried on each preview.
						if (this.m_previewStep1 == null)
						{
							this.m_previewStep1 = ApplyBandThreshold(this.m_previewStep0Filtered);
						}
						filteredImage = this.m_previewStep0Filtered;
						// The SingleBandThreshold preview shows the threshold as 4-connected
						// clusters. Later steps hand the threshold on to post-processing.
						if (currentStep == FilteringSegmentationStepEnum.SingleBandThreshold)
						{
							if (this.m_previewStep1 != null)
								Jaltevio.ObjectSets.Bitmaps.Generation.Functions.Clusters(this.m_previewStep1, objects, PredefinedNgbGraphEnum.Square4);
						}
						else
						{
							// Post-processing writes into image in place, so it gets a new Image
							// built from the cached threshold rather than the cache field itself.
							if (this.m_previewStep1 != null)
								image = new Image(this.m_previewStep1, true);
						}
					}
				}
			}
			else
			{
				// Whole-image path. A used whole partition needs no mask, multi-band mode copies
				// the task's full colour segmentation image, and single-band mode runs the full
				// band through filter and threshold without caching the results. No display image
				// is produced.
				if (useWholeMorphoPart)
				{
					image = null;
					filteredImage = null;
				}
				else if (m_multiBandThreshold)
				{
					image = new Image();
					Image inputImage = m_task.ColorSegmentationIm;
					Jaltevio.Images.Utility.Functions.Copy(inputImage, image);
					filteredImage = null;
				}
				else
				{
					if (m_fullStep0 == null)
						this.m_fullStep0 = SubcopyAndExtractBand(null);
					image = ApplyFilterImage(this.m_fullStep0);
					image = ApplyBandThreshold(image);
					filteredImage = null;
				}

			}

			// Post-processing needs a mask or the whole partition; otherwise objects stays the
			// empty set created above.
			if (currentStep == FilteringSegmentationStepEnum.PostProcessing && (image != null || useWholeMorphoPart))
			{
				if (useWholeMorphoPart)
				{
					Jaltevio.ObjectSets.Utility.Functions.Copy(((MorphologicalPartitionTool)m_colorSegmentationMethod).Partition, objects);
				}
				else
				{
					// Each step overwrites image in place, so the order counts. Inversion comes
					// first, so the later steps act on the inverted mask, and objects are split
					// both before and after holes are filled.
					if (m_inverse)
					{
						Jaltevio.Images.Arithmetic.Functions.Invert(image, image);
					}
					if (m_splitObjects)
					{
						Jaltevio.Images.Morphology.Segmentation.Functions.SplitConvex(image, image, 10);
						TraceManager.Trace("SplitConvex done", 1, "Filtering and segmentation");
					}
					if (m_fillHoles)
					{
						Jaltevio.Images.Morphology.Geodesy.Functions.HoleFill(image, image, PredefinedNgbGraphEnum.Square4);
						TraceManager.Trace("Fill holes done", 1, "Filtering and segmentation");
					}
					if (m_splitFilledObjects)
					{
						Jaltevio.Images.Morphology.Segmentation.Functions.SplitConvex(image, image, 10);
						TraceManager.Trace("SplitConvex after fill holes done", 1, "Filtering and segmentation");
					}
					if (m_killBorders)
					{
						Jaltevio.Images.Morphology.Geodesy.Functions.BorderKill(image, image, PredefinedNgbGraphEnum.Square4);
						TraceManager.Trace("Kill borders done", 1, "Filtering and segmentation");
					}
					// Final clustering uses the connectivity from the application settings,
					// matched to a PredefinedNgbGraphEnum member by name. The fill and border
					// steps above always use 4-connectivity.
					var conn = (PredefinedNgbGraphEnum) Enum.Parse(typeof(PredefinedNgbGraphEnum), Application.Settings.ObjectExtraction.Connectivity.ToString());
					Jaltevio.ObjectSets.Bitmaps.Generation.Functions.Clusters(image, objects, conn);
				}
				// Measures one feature on each object's bitmap and keeps the objects whose value
				// falls within FilterMeasureMin..FilterMeasureMax. An empty set is left as is.
				if (m_filterObjects)
				{
					Jaltevio.Measurements.MeasurementsDictionary measurers = new Jaltevio.Measurements.MeasurementsDictionary();
					var filterMeasurerName = m_filterMeasurerName;
					measurers.Add(typeof(IBitmapShape), filterMeasurerName);

					if (objects.Objects.Count > 0)
					{
						// The bitmaps are given the data's resolution before measuring, so the
						// measurement is taken at that resolution.
						IAttribute bmpAttribute = objects.Attributes["BITMAP"];
						(bmpAttribute as IShapeSet).Resolution = (this.m_data as Image).Resolution;
						// Attribute prefixing is switched off while measuring, so the new
						// attribute is named by the measurement's localized string, which is how
						// it is looked up next.
						using (PropertyRestore restore = new PropertyRestore(typeof(Jaltevio.ObjectSets.Globals), "PrefixMeasurementAttributes", false))
						{
							Jaltevio.Measurements.Globals.Measurers.Measure(bmpAttribute, measurers);
						}
						IAttribute measurement = objects.Attributes[filterMeasurerName.LocalizedString];
						ObjectSet filteredObjects = new ObjectSet();
						Jaltevio.ObjectSets.Filtering.Functions.Filter(objects, filteredObjects, measurement, m_filterMeasureMin, m_filterMeasureMax);
						// The measurement attribute is removed, so the kept objects do not carry
						// the value used for filtering.
						filteredObjects.Attributes.Remove(measurement.Name);
						objects = filteredObjects;
					}
					TraceManager.Trace("Filter objects done", 1, "Filtering and segmentation");
				}
			}
		}

		/// <summary>
		/// Copies the rectangle, or the whole image when area is null, relabels the copy's colour
		/// format with the single-band colour space and extracts band m_selectedBand. The ROI set
		/// on m_data for the copy and its Saved flag are put back by PropertyRestore on leaving the
		/// blocks.
		/// </summary>
		private IImage SubcopyAndExtractBand(RectangleF area)
		{
			IImage image = null;
			using (new PropertyRestore(m_data, "Saved"))
			{
				using (new PropertyRestore(m_data, "ROI"))
				{
					if (area != null)
					{
						var rectangle = new RectangleF(area.X1, area.Y1, area.X2, area.Y2, AxisEnum.XY);
						((Image)m_data).ROI = new ShapeSet(rectangle);
						image = new Image();
						Jaltevio.Images.Utility.Functions.SubCopy(m_data, image, true);
					}
					else
					{
						((Image)m_data).ROI = null;
						image = new Image(m_data, true);
					}
				}
				TraceManager.Trace("Subcopy done", 1, "Filtering and segmentation");

				// Only uniform colour formats carry a colour space; other images are banded as
				// they are.
				if (image.Format is UniformColorFormat)
					(image.Format as UniformColorFormat).ColorSpace = this.m_singleBandColorSpace;
				IImage extractedImage = new Image();
				Jaltevio.Images.Utility.Functions.ExtractBand(image, extractedImage, m_selectedBand);
				image = extractedImage;
				TraceManager.Trace("ExtractBand() done", 1, "Filtering and segmentation");
			}
			return image;
		}

		/// <summary>
		/// Returns a Gaussian-filtered copy of diameter 2r+1 when filtering is on, and the input
		/// object itself when it is off. The result may therefore be the same instance as the
		/// cached m_previewStep0 and must not be changed in place.
		/// </summary>
		private IImage ApplyFilterImage(IImage inputImage)
		{
			IImage outputImage = null;
			if (m_filterImage)
			{
				outputImage = new Image();
				int diameter = 2 * m_filterRadius + 1;
				Jaltevio.Images.Filtering.Functions.Gaussian(inputImage, outputImage, diameter);
				TraceManager.Trace("Gaussian filter done", 1, "Filtering and segmentation");
			}
			else
				outputImage = inputImage;
			return outputImage;
		}

		/// <summary>
		/// Returns a new image thresholded to BandThresholdMin..BandThresholdMax, or null when band
		/// thresholding is off. With auto-compute on, Otsu runs first to refresh the thresholds,
		/// with m_skipComputePreview held true while it runs.
		/// </summary>
		private IImage ApplyBandThreshold(IImage inputImage)
		{
			IImage outputImage = null;
			if (m_bandThreshold)
			{
				outputImage = new Image();
				if (m_otsuAutoCompute)
				{
					using (new PropertyRestore(this, "m_skipComputePreview", true))
					{
						m_commands.ComputeOtsuThreshold.Execute(inputImage, null);
					}
				}
				IntervalD interval = new IntervalD(m_bandThresholdMin, m_bandThresholdMax);
				Jaltevio.Images.Segmentation.Functions.Threshold(inputImage, outputImage, interval);
				TraceManager.Trace(String.Format("Band threshold done (min={0} max={1})", m_bandThresholdMin, m_bandThresholdMax), 1, "Filtering and segmentation");
			}
			return outputImage;
		}
		#endregion Properties

		#region Events

		/// <summary>
		/// Handlers are kept in a WeakMulticastDelegate created on first subscription. Removing a
		/// handler when none are subscribed does nothing.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				if (m_propertyChanging == null)
					m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging != null)
					m_propertyChanging.Remove(value);
			}
		}
		private WeakMulticastDelegate m_propertyChanging;
		/// <summary>
		/// Uses the same lazy weak storage as PropertyChanging. ResizePreviewRectangle also invokes
		/// this list directly.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (m_propertyChanged == null)
					m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged != null)
					m_propertyChanged.Remove(value);
			}
		}
		private WeakMulticastDelegate m_propertyChanged;

		#endregion Events
	}
}
