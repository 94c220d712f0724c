/*
 * Runs a staged object extraction on an input image and turns the result into an object set. In
 * single-band mode it extracts one band in a chosen color space and may apply a Gaussian filter.
 * It then thresholds the band between two bounds, set by hand or by an Otsu computation,
 * post-processes the binary image and labels its clusters. In multi-band mode a pluggable
 * segmentation tool works on an RGB copy of the input, and its output image, the task's
 * ColorSegmentationIm, becomes the post-processing input. Previews run on a movable rectangle and
 * cache each stage in fields that the relevant setters clear, while Compute always runs
 * post-processing on the whole image. Most setters pass through PropertyChangeEventsHelper.Assign
 * together with the two WeakMulticastDelegate event lists.
 */
using Jaltevio.Collections.Generic;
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
using Jaltevio.Images.Morphology.Geodesy;
using Jaltevio.Images.Morphology.Segmentation;
using Jaltevio.Images.Segmentation;
using Jaltevio.Images.Utility;
using Jaltevio.Library;
using Jaltevio.Math;
using Jaltevio.Measurements;
using Jaltevio.Measurements.TwoD;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Bitmaps;
using Jaltevio.ObjectSets.Bitmaps.Generation;
using Jaltevio.ObjectSets.Filtering;
using Jaltevio.ObjectSets.Measurements;
using Jaltevio.ObjectSets.Utility;
using Jaltevio.Processors;
using Jaltevio.Processors.Images;
using Jaltevio.Processors.ObjectSets;
using Jaltevio.Reflection;
using Jaltevio.Resources;
using Jaltevio.Serialization;
using Jaltevio.Serialization.Experimental;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Tasks;
using Jaltevio.Windows;
using Jaltevio.Windows.Docking;
using Jaltevio.Windows.Forms;
using Jaltevio.Windows.Interactions;
using Jaltevio.Xml;
using Aphelion4.Activities;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using WeifenLuo.WinFormsUI.Docking;
using ExtentionSet = Jaltevio.Geometry.ShapeSet;
using JaltevioObjectSet = Jaltevio.ObjectSets.ObjectSet;
using RectangleF = Jaltevio.Geometry.TwoD.RectangleF;
using Image = Jaltevio.Images.Image;

namespace Aphelion4.Tools 
{
	#region public class FilteringSegmentationTool : Jaltevio.Commands.ICommandContainer, Jaltevio.System.IPropertyChangeEvents

	/// <summary>
	/// Holds every parameter of the filtering, thresholding, color segmentation and post-processing
	/// steps, and answers three commands whose Executing events it subscribes to in its
	/// constructor.
	/// </summary>
	public class FilteringSegmentationTool : ICommandContainer, IPropertyChangeEvents
	{
		#region public class CommandCollection : Jaltevio.Commands.CommandCollection

		/// <summary>
		/// Holds the three commands of the tool; each is created at field initialisation and
		/// registered in the constructor.
		/// </summary>
		public class CommandCollection : Jaltevio.Commands.CommandCollection
		{
			#region Fields and Properties
			#region public ICommand Compute

			/// <summary>
			/// Gets the value which returns the Compute command.
			/// </summary>
			public ICommand Compute
			{
				get { return m_compute; }
			}
			/// <summary>
			/// Built from a localizable string key and an input event name; the owning tool
			/// attaches OnComputeExecuting to it.
			/// </summary>
			private Command m_compute = new Command(
				new LIString("Command.Aphelion4.ObjectExtraction.Compute"),
				new InputEvent("Toolbar.FilteringSegmentationTool.Compute"));

			#endregion

			#region public Command ComputePreview

			/// <summary>
			/// Gets the value which returns the ComputePreview command.
			/// </summary>
			public Command ComputePreview
			{
				get { return m_computePreview; }
			}
			/// <summary>
			/// The owning tool attaches OnComputePreviewExecuting, which returns an image and an
			/// object set for the preview rectangle.
			/// </summary>
			private Command m_computePreview = new Command(
				new LIString("Command.Aphelion4.ObjectExtraction.ComputePreview"),
				new InputEvent("Toolbar.FilteringSegmentationTool.ComputePreview"));

			#endregion

			#region public Command ComputeOtsuThreshold
			/// <summary>
			/// Gets the value which returns the ComputeOtsuThreshold command.
			/// </summary>
			public Command ComputeOtsuThreshold
			{
				get { return m_computeOtsuThreshold; }
			}
			/// <summary>
			/// Executed from several setters and from ApplyBandThreshold as well as by the user;
			/// OnComputeOtsuThresholdExecuting handles it.
			/// </summary>
			private Command m_computeOtsuThreshold = new Command(
				new LIString("Command.Aphelion4.ObjectExtraction.ComputeOtsuThreshold"),
				new InputEvent("Toolbar.FilteringSegmentationTool.ComputeOtsuThreshold"));

			#endregion
			#endregion
			#region Constructors and Destructor
			#region public CommandCollection()

			/// <summary>
			/// The public constructor.
			/// </summary>
			public CommandCollection()
			{
				// Registration order sets the order of the commands in the collection.
				this.Add(m_compute);
				this.Add(m_computePreview);
				this.Add(m_computeOtsuThreshold);
			}

			#endregion
			#endregion
		}
		#endregion

		#region Constructors
		#region public FilteringSegmentationTool(ObjectExtraction task)

		/// <summary>
		/// The public constructor.
		/// </summary>
		/// <param name="task">The object extraction activity owning the tool.</param>
		public FilteringSegmentationTool(ObjectExtraction task)
		{
			// The task is kept so color segmentation can read and write its ColorSegmentationIm.
			m_task = task;
			// The alpha is the settings opacity scaled to 0..255 and truncated by the byte cast;
			// for example, an opacity of 0.5 gives 127.5, stored as alpha 127 on the configured
			// transparent color.
			m_colorSegmentationMaskColor = Color.FromArgb((int)(byte)(Application.Settings.ObjectExtraction.Opacity * 255), Application.Settings.ObjectExtraction.TransparentColor);

			// Each command only reaches this tool through these handlers, so removing one leaves
			// that command doing nothing here.
			m_commands.Compute.Executing += OnComputeExecuting;
			m_commands.ComputePreview.Executing += OnComputePreviewExecuting;
			m_commands.ComputeOtsuThreshold.Executing += OnComputeOtsuThresholdExecuting;

			#region preview rectangle
			// Builds the preview rectangle as the only shape of a cyan shape set, in edit mode so
			// the user can move and resize it in the view.
			m_drawingTool.DrawingMode = DrawingModeEnum.Edit;
			ExtentionSet previewShapeSet = new ExtentionSet(new RectangleF(AxisEnum.XY));
			previewShapeSet.GraphicPropertiesCollection.Add(new StandardProperties());
			previewShapeSet.StandardProperties.LineColor = Color.Cyan;
			// The field is read back from the set, where index 0 is the only shape the set was
			// created with; ResizePreviewRectangle and ComputeArea read and write its corners.
			m_previewRectangle = (RectangleF)previewShapeSet[0];
			m_drawingTool.ShapeSets.Add(previewShapeSet);
			m_drawingTool.CurrentShapeSet = previewShapeSet;
			// User moves and resizes clear the preview caches and snap the rectangle back into the
			// allowed size and image bounds.
			m_drawingTool.Moved += OnDrawingToolShapeMoved;
			m_drawingTool.Resized += OnDrawingToolShapeResized;
			#endregion

			// Both color spaces default to RGB, and each filter list starts with "Gaussian" as its
			// only entry, which becomes the selected type.
			m_singleBandColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
			m_filterNames.Add("Gaussian");
			m_filterType = m_filterNames[0];
			m_colorFilterNames.Add("Gaussian");
			m_colorFilterType = m_colorFilterNames[0];
			m_colorSegmentationColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
		}

		#endregion
		#endregion

		#region Fields and Properties
		#region private ObjectExtraction m_task

		/// <summary>
		/// Private field to keep member variable for Task
		/// </summary>
		private ObjectExtraction m_task = null;

		#endregion
		#region Intermediate images

		/// <summary>
		/// Preview band extracted from the preview rectangle by SubcopyAndExtractBand; it is
		/// cleared whenever the rectangle, color space, band or input changes.
		/// </summary>
		private IImage m_previewStep0 = null;
		/// <summary>
		/// Band extracted from the whole image; it is built by InitializeBandRange or by a full
		/// Compute and reused until the input, color space or band changes.
		/// </summary>
		private IImage m_fullStep0 = null;
		/// <summary>
		/// m_previewStep0 after ApplyFilterImage; when filtering is off it is the same object as
		/// m_previewStep0.
		/// </summary>
		private IImage m_previewStep0Filtered = null;
		/// <summary>
		/// Thresholded preview, or null when band thresholding is off, because ApplyBandThreshold
		/// then returns null.
		/// </summary>
		private IImage m_previewStep1 = null;
		/// <summary>
		/// True only while ApplyBandThreshold runs the Otsu command; during that time the preview
		/// handler returns a null result without computing.
		/// </summary>
		private bool m_skipComputePreview = false;

		#endregion
		#region public CommandCollection Commands

		/// <summary>
		/// Gets the value which returns the Commands.
		/// </summary>
		public CommandCollection Commands
		{
			get { return m_commands; }
		}
		/// <summary>
		/// Explicit interface implementation returning the same collection as the typed Commands
		/// property.
		/// </summary>
		ICommandCollection ICommandContainer.Commands
		{
			get { return m_commands; }
		}
		private CommandCollection m_commands = new CommandCollection();

		#endregion
		#region public Window Window

		/// <summary>
		/// Gets or sets the value holding the Window.
		/// </summary>
		public IWindow Window
		{
			get { return m_window; }
			// Assign gets the property name, the name of the private method that stores the value
			// and both event lists.
			set { PropertyChangeEventsHelper.Assign(this, "Window", "SetWindow", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Preview visibility and the color segmentation display both depend on the window, so both
		/// are re-evaluated after it changes.
		/// </summary>
		private void SetWindow(IWindow value)
		{
			m_window = value;
			UpdatePreviewVisibility();
			UpdateColorSegmentationToolDisplayActivated();
		}
		private IWindow m_window = null;

		#endregion

		#region public IImage Data

		/// <summary>
		/// Gets or sets the value holding the input images.
		/// </summary>
		public IImage Data
		{
			get
			{
				return m_data;
			}
			set { PropertyChangeEventsHelper.Assign(this, "Data", "SetData", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Resets everything derived from the input. It moves the property-change subscription to
		/// the new image, drops every cached stage, picks a default band, recomputes the band range
		/// and recentres the preview rectangle.
		/// </summary>
		private void SetData(IImage value)
		{
			// Unhooking the old image before hooking the new one leaves only the current input
			// able to trigger OnInputImagePropertyChanged.
			HandleImageChanges(m_data, false);
			m_data = value;
			HandleImageChanges(m_data, true);
			// Compute needs both an input and band thresholding; SetBandThreshold applies the same
			// rule.
			m_commands.Compute.Enabled = m_data != null && m_bandThreshold;
			m_previewStep0 = null;
			m_fullStep0 = null;
			m_previewStep0Filtered = null;
			m_previewStep1 = null;
			// The RGB copy is rebuilt only if one already exists; otherwise
			// ActivateColorSegmentationToolDisplay creates it on demand.
			if (m_rgbFilteredImage != null)
			{
				UpdateRgbFilteredImage();
			}
			// Stays at default(DateTime) when the new input is null.
			m_dataLastModificationDate = default(DateTime);

			if (m_data != null)
			{
				m_dataLastModificationDate = (m_data as Image).LastModificationDate;

				#region m_selectedBand

				// For RGB-family inputs band 1 becomes the selected band; for other formats the
				// previous band index is kept. The field is written directly, so no change events
				// are raised and no range check is done.
				if (m_data != null && m_data.Format is UniformColorFormat)
				{
					IColorSpace colorSpace = (m_data.Format as UniformColorFormat).ColorSpace;
					if (colorSpace.Symbol == "RGB" || colorSpace.Symbol == "BGR" ||
						colorSpace.Symbol == "RGBA" || colorSpace.Symbol == "BGRA")
					{
						m_selectedBand = 1;
					}
				}
				#endregion

				#region Initialize Band Range
				// Runs after the band choice so the range and thresholds match the selected band;
				// it only does work in the SingleBandThreshold step.
				InitializeBandRange();
				#endregion

				#region m_previewRectangle
				// Images without an origin are treated as starting at (0, 0).
				ICoordinates coordinates = Jaltevio.ExtensionMethods.Origin(m_data);
				if (coordinates == null)
				{
					coordinates = new Coordinates(0, 0);
				}
				// All four corners are set to the image centre, which gives a zero-size rectangle
				// that ResizePreviewRectangle widens to the preferred size. For example, a 640 x
				// 480 image at the origin with a preferred size of 100 x 80 becomes x 270..370 and
				// y 200..280. With the default 0 x 0 preferred size it stays a single point.
				m_previewRectangle.X1 = (float)(coordinates.X.Value + m_data.Size.X.Value / 2);
				m_previewRectangle.Y1 = (float)(coordinates.Y.Value + m_data.Size.Y.Value / 2);
				m_previewRectangle.X2 = (float)(coordinates.X.Value + m_data.Size.X.Value / 2);
				m_previewRectangle.Y2 = (float)(coordinates.Y.Value + m_data.Size.Y.Value / 2);

				// Passing false raises PreviewRectangle only if the corners actually changed.
				ResizePreviewRectangle(false);

				#endregion
			}
			// Runs even when the input is null, which turns the color segmentation display off.
			UpdateColorSegmentationToolDisplayActivated();
		}
		private IImage m_data = null;

		#endregion

		#region public DateTime DataLastModificationDate

		/// <summary>
		/// Gets the value holding the data last modification date.
		/// </summary>	
		public DateTime DataLastModificationDate
		{
			get { return m_dataLastModificationDate; }
			set
			{
				// Assign is given the field name, so the value is stored with no further side
				// effects.
				PropertyChangeEventsHelper.Assign(this, "DataLastModificationDate", "m_dataLastModificationDate", value, m_propertyChanging, m_propertyChanged);
			}
		}
		private DateTime m_dataLastModificationDate;

		#endregion

		#region Handling input image changes
		#region HandleImageChanges(image, handle)

		/// <summary>
		/// Private/internal method to handle m_image changes when it is assigned.
		/// </summary>
		private void HandleImageChanges(IImage image, bool handle)
		{
			// Only Image instances are hooked; other IImage implementations never report bitmap
			// changes to this tool.
			if (!(image is Image))
			{
				return;
			}
			if (handle)
			{
				(image as Image).PropertyChanged += OnInputImagePropertyChanged;
			}
			else
			{
				(image as Image).PropertyChanged -= OnInputImagePropertyChanged;
			}
		}

		#endregion
		#region private void OnInputImagePropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)

		/// <summary>
		/// A bitmap change on the current input reruns the whole data reset for the same image.
		/// </summary>
		private void OnInputImagePropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			//call SetData() when the bitmap changes.
			if (e.PropertyName == "Bitmap")
			{
				// SetData is called directly rather than through the Data property, so no Data
				// change events are raised.
				this.SetData(m_data);
			}
		}
		#endregion
		#endregion

		#region public bool MultiBandThreshold

		/// <summary>
		/// Gets or sets the value holding the MultiBandThreshold.
		/// </summary>
		public bool MultiBandThreshold
		{
			get { return m_multiBandThreshold; }
			set { PropertyChangeEventsHelper.Assign(this, "MultiBandThreshold", "SetMultiBandThreshold", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Switches between the band-threshold path and the color-segmentation path for later
		/// computations.
		/// </summary>
		private void SetMultiBandThreshold(bool value)
		{
			m_multiBandThreshold = value;
			// Re-applying the current window re-evaluates both preview visibility and the color
			// segmentation display for the new mode.
			this.SetWindow(m_window);
			this.UpdatePreviewVisibility();
		}
		private bool m_multiBandThreshold = false;

		#endregion
		#region Single band threshold
		#region public SingleBandColorSpace

		/// <summary>
		/// Gets or sets the value holding the SingleBandColorSpace.
		/// </summary>
		public IColorSpace SingleBandColorSpace
		{
			get { return m_singleBandColorSpace; }
			set { PropertyChangeEventsHelper.Assign(this, "SingleBandColorSpace", "SetSingleBandColorSpace", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Changing the color space invalidates every cached stage, including the full-image band,
		/// because band extraction depends on it.
		/// </summary>
		private void SetSingleBandColorSpace(IColorSpace value)
		{
			// Reference comparison: assigning the same color space instance does nothing.
			if (m_singleBandColorSpace != value)
			{
				m_singleBandColorSpace = value;

				m_previewStep0 = null;
				m_fullStep0 = null;
				m_previewStep0Filtered = null;
				m_previewStep1 = null;

				// Recomputes the band range for the new space, and with it possibly the
				// thresholds.
				InitializeBandRange();
			}
		}
		private IColorSpace m_singleBandColorSpace;


		#endregion
		#region public int SelectedBand

		/// <summary>
		/// Gets or sets the value holding the SelectedBand.
		/// </summary>
		public int SelectedBand
		{
			get { return m_selectedBand; }
			set { PropertyChangeEventsHelper.Assign(this, "SelectedBand", "SetSelectedBand", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Accepts any index while there is no input. With an input, the index must be in
		/// 0..bandCount-1, where an image without a band dimension counts as one band. For example,
		/// on a three-band image 3 is ignored and 2 is accepted.
		/// </summary>
		private void SetSelectedBand(int value)
		{
			if (m_selectedBand != value)
			{
				// An out-of-range value is ignored without an exception and leaves the current
				// band in place.
				bool ok = (m_data == null);
				if (m_data != null)
				{
					int bandCount = (int)(m_data.Size.B.HasValue ? m_data.Size.B.Value : 1);
					ok = (value >= 0) && (value < bandCount);
				}
				if (ok)
				{
					m_selectedBand = value;

					m_previewStep0 = null;
					m_fullStep0 = null;
					m_previewStep0Filtered = null;
					m_previewStep1 = null;

					InitializeBandRange();
				}
			}
		}

		private int m_selectedBand = 0;

		#endregion
		#region public List<string> FilterNames

		/// <summary>
		/// Gets the value holding the FilterNames. 
		/// These string's corresponding type can be retrieved from the ClassesCollection.
		/// </summary>
		public List<string> FilterNames
		{
			get { return m_filterNames; }
		}
		/// <summary>
		/// Filled with "Gaussian" by the constructor; callers receive the live list.
		/// </summary>
		private List<string> m_filterNames = new List<string>();

		#endregion

		#region public bool FilterImage

		/// <summary>
		/// Gets or sets the value holding the FilterImage.
		/// </summary>
		public bool FilterImage
		{
			get { return m_filterImage; }
			set
			{
				// Filtering affects the filtered and thresholded preview stages but not the
				// extracted band, so m_previewStep0 is kept.
				if (m_filterImage != value)
				{
					m_previewStep0Filtered = null;
					m_previewStep1 = null;
				}
				// The cache is cleared before Assign stores the new value; FilterType and
				// FilterRadius follow the same order.
				PropertyChangeEventsHelper.Assign(this, "FilterImage", "m_filterImage", value, m_propertyChanging, m_propertyChanged);
			}
		}
		private bool m_filterImage = false;

		#endregion
		#region public string FilterType

		/// <summary>
		/// Gets or sets the value holding the FilterType.
		/// </summary>
		public string FilterType
		{
			get { return m_filterType; }
			set
			{
				if (m_filterType != value)
				{
					m_previewStep0Filtered = null;
					m_previewStep1 = null;
				}
				PropertyChangeEventsHelper.Assign(this, "FilterType", "m_filterType", value, m_propertyChanging, m_propertyChanged);
			}
		}
		private string m_filterType = "";

		#endregion
		#region public int FilterRadius

		/// <summary>
		/// Gets or sets the value holding the FilterRadius.
		/// </summary>
		public int FilterRadius
		{
			get { return m_filterRadius; }
			set
			{
				if (m_filterRadius != value)
				{
					m_previewStep0Filtered = null;
					m_previewStep1 = null;
				}
				PropertyChangeEventsHelper.Assign(this, "FilterRadius", "m_filterRadius", value, m_propertyChanging, m_propertyChanged);
			}
		}
		/// <summary>
		/// ApplyFilterImage uses 2 * radius + 1 as the Gaussian size, so the default of 1 gives 3.
		/// </summary>
		private int m_filterRadius = 1;

		#endregion

		#region public bool BandThreshold

		/// <summary>
		/// Gets or sets the value holding the BandThreshold.
		/// </summary>
		public bool BandThreshold
		{
			get { return m_bandThreshold; }
			set { PropertyChangeEventsHelper.Assign(this, "BandThreshold", "SetBandThreshold", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Only the thresholded preview depends on this flag, so only m_previewStep1 is cleared.
		/// </summary>
		private void SetBandThreshold(bool value)
		{
			if (m_bandThreshold != value)
			{
				m_previewStep1 = null;
				m_bandThreshold = value;
			}
			// Recomputed even when the flag is unchanged, keeping Compute in step with the current
			// input.
			m_commands.Compute.Enabled = m_data != null && m_bandThreshold;
		}
		private bool m_bandThreshold = false;

		#endregion
		#region InitializeBandRange()

		/// <summary>
		/// Sets BandRangeMin and BandRangeMax for the selected band and resets the thresholds when
		/// the range or the integer flag changes. It does nothing outside the SingleBandThreshold
		/// step or without an input.
		/// </summary>
		private void InitializeBandRange()
		{
			if (m_data != null && m_currentStep == FilteringSegmentationStepEnum.SingleBandThreshold)
			{
				// Builds the full-image band here if needed, so a later whole-image Compute can
				// reuse it.
				if (m_fullStep0 == null)
				{
					m_fullStep0 = this.SubcopyAndExtractBand(null);
				}
				// Tracks whether the range or the integer flag changed; only then are the
				// thresholds reset. The range comes first from the color space's band range when
				// that band has one.
				Boolean updateOtsu = false;
				// default values
				if (m_singleBandColorSpace != null && m_singleBandColorSpace.BandRanges[m_selectedBand] != null)
				{
					updateOtsu = updateOtsu || BandRangeMin != m_singleBandColorSpace.BandRanges[m_selectedBand].Minimum;
					updateOtsu = updateOtsu || BandRangeMax != m_singleBandColorSpace.BandRanges[m_selectedBand].Maximum;
					BandRangeMin = m_singleBandColorSpace.BandRanges[m_selectedBand].Minimum;
					BandRangeMax = m_singleBandColorSpace.BandRanges[m_selectedBand].Maximum;
				}
				else
				{
					double minimum, maximum;
					// Otherwise it uses the numeric type's limits when they are usable, for
					// example 0..255 for an 8-bit unsigned band.
					if (m_fullStep0.Format.NumericType.AreNumericBoundsUsable())
					{
						minimum = m_fullStep0.Format.NumericType.GetTypeMinimumValue();
						maximum = m_fullStep0.Format.NumericType.GetTypeMaximumValue();
					}
					else
					{
						IIntervalD range;
						// As a last resort it measures the band's actual value range; after
						// extraction the image has a single band, so entry 0 is read.
						m_fullStep0.Range(out range);
						minimum = range[0].Minimum;
						maximum = range[0].Maximum;
					}					
					updateOtsu = updateOtsu || BandRangeMin != minimum;
					updateOtsu = updateOtsu || BandRangeMax != maximum;
					BandRangeMin = minimum;
					BandRangeMax = maximum;
				}

				if (m_fullStep0 != null)
				{
					// A switch between integer and floating-point bands also counts as a change.
					updateOtsu = updateOtsu || BandThresholdIsInteger != m_fullStep0.Format.NumericType.IsTypeInteger();
					BandThresholdIsInteger = m_fullStep0.Format.NumericType.IsTypeInteger();
				}

				if (updateOtsu)
				{
					// With automatic Otsu the command picks the thresholds. Otherwise both
					// thresholds are set to the full new range, and each is clamped by its setter
					// against the range set just above.
					if (m_otsuAutoCompute)
					{
						m_commands.ComputeOtsuThreshold.Execute();
					}
					else
					{
						// default values
						BandThresholdMin = (float)BandRangeMin;
						BandThresholdMax = (float)BandRangeMax;
					}
				}
			}
		}


		#endregion

		#region public double BandRangeMin

		/// <summary>
		/// Gets or sets the value holding the BandRangeMin.
		/// </summary>
		public double BandRangeMin
		{
			// Lower clamp bound for both threshold setters; assigning it does not re-clamp
			// thresholds already stored.
			get { return m_bandRangeMin; }
			set { PropertyChangeEventsHelper.Assign(this, "BandRangeMin", "m_bandRangeMin", value, m_propertyChanging, m_propertyChanged); }
		}
		private double m_bandRangeMin = 0;

		#endregion
		#region public double BandRangeMax

		/// <summary>
		/// Gets or sets the value holding the BandRangeMax.
		/// </summary>
		public double BandRangeMax
		{
			get { return m_bandRangeMax; }
			set { PropertyChangeEventsHelper.Assign(this, "BandRangeMax", "m_bandRangeMax", value, m_propertyChanging, m_propertyChanged); }
		}
		private double m_bandRangeMax = 255;

		#endregion
		#region public bool BandThresholdIsInteger

		/// <summary>
		/// Gets or sets the value holding the BandThresholdIsInteger.
		/// </summary>
		public bool BandThresholdIsInteger
		{
			get { return m_bandThresholdIsInteger; }
			set { PropertyChangeEventsHelper.Assign(this, "BandThresholdIsInteger", "m_bandThresholdIsInteger", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Set by InitializeBandRange from the extracted band's numeric type.
		/// </summary>
		private bool m_bandThresholdIsInteger = true;

		#endregion
		#region public bool OtsuKeepDarkObjects

		/// <summary>
		/// Gets or sets the value holding the OtsuKeepDarkObjects.
		/// </summary>
		public bool OtsuKeepDarkObjects
		{
			get { return m_otsuKeepDarkObjects; }
			set { PropertyChangeEventsHelper.Assign(this, "OtsuKeepDarkObjects", "SetOtsuKeepDarkObjects", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Reruns the Otsu computation at once, whether or not automatic computation is on.
		/// </summary>
		private void SetOtsuKeepDarkObjects(bool value)
		{
			m_otsuKeepDarkObjects = value;
			// The handler uses the cached filtered preview band; with no cache the thresholds stay
			// as they are.
			m_commands.ComputeOtsuThreshold.Execute();
		}
		private bool m_otsuKeepDarkObjects = true;

		#endregion
		#region public bool OtsuAutoCompute

		/// <summary>
		/// Gets or sets the value holding the OtsuAutoCompute.
		/// </summary>
		public bool OtsuAutoCompute
		{
			get { return m_otsuAutoCompute; }
			set { PropertyChangeEventsHelper.Assign(this, "OtsuAutoCompute", "SetOtsuAutoCompute", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Turning automatic computation on runs Otsu once now. While it stays on,
		/// InitializeBandRange and ApplyBandThreshold run Otsu again.
		/// </summary>
		private void SetOtsuAutoCompute(bool value)
		{
			m_otsuAutoCompute = value;
			if (m_otsuAutoCompute)
			{
				m_commands.ComputeOtsuThreshold.Execute();
			}
		}
		private bool m_otsuAutoCompute;

		#endregion

		#region public float BandThresholdMin

		/// <summary>
		/// Gets or sets the value holding the BandThresholdMin.
		/// </summary>
		public float BandThresholdMin
		{
			get { return m_bandThresholdMin; }
			set { PropertyChangeEventsHelper.Assign(this, "BandThresholdMin", "SetBandThresholdMin", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Clamps to [BandRangeMin, BandRangeMax] only while an input exists. For example, with a
		/// 0..255 range, 300 becomes 255 and -5 becomes 0. No check keeps the minimum below the
		/// maximum.
		/// </summary>
		private void SetBandThresholdMin(float value)
		{
			float inValue = value;

			if (m_data != null)
			{
				if (inValue < m_bandRangeMin)
				{
					inValue = (float)m_bandRangeMin;
				}
				if (inValue > m_bandRangeMax)
				{
					inValue = (float)m_bandRangeMax;
				}
			}


			// The thresholded preview is dropped only when the stored value really changes.
			if (m_bandThresholdMin != inValue)
			{
				m_bandThresholdMin = inValue;
				m_previewStep1 = null;
			}
		}
		private float m_bandThresholdMin = 0;

		#endregion
		#region public float BandThresholdMax

		/// <summary>
		/// Gets or sets the value holding the BandThresholdMax.
		/// </summary>
		public float BandThresholdMax
		{
			get { return m_bandThresholdMax; }
			set { PropertyChangeEventsHelper.Assign(this, "BandThresholdMax", "SetBandThresholdMax", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Same clamping as SetBandThresholdMin; for example, the -1 that the Otsu handler writes
		/// when it finds no thresholds becomes BandRangeMin, 0 on a 0..255 range, once an input
		/// exists.
		/// </summary>
		private void SetBandThresholdMax(float value)
		{
			float inValue = value;

			if (m_data != null)
			{
				if (inValue < m_bandRangeMin)
				{
					inValue = (float)m_bandRangeMin;
				}
				if (inValue > m_bandRangeMax)
				{
					inValue = (float)m_bandRangeMax;
				}
			}

			if (m_bandThresholdMax != inValue)
			{
				m_bandThresholdMax = inValue;
				m_previewStep1 = null;
			}
		}
		/// <summary>
		/// With the default minimum of 0, the initial threshold interval is 0..127.
		/// </summary>
		private float m_bandThresholdMax = 127;

		#endregion
		#endregion
		#region Multi band threshold with color filter
		#region public List<string> ColorFilterNames

		/// <summary>
		/// Gets the value holding the ColorFilterNames. 
		/// These string's corresponding type can be retrieved from the ClassesCollection.
		/// </summary>
		public List<string> ColorFilterNames
		{
			get { return m_colorFilterNames; }
		}
		/// <summary>
		/// Filled with "Gaussian" by the constructor; callers receive the live list.
		/// </summary>
		private List<string> m_colorFilterNames = new List<string>();

		#endregion

		#region public bool ColorFilterImage

		/// <summary>
		/// Gets or sets the value holding the ColorFilterImage.
		/// </summary>
		public bool ColorFilterImage
		{
			get { return m_colorFilterImage; }
			set { PropertyChangeEventsHelper.Assign(this, "ColorFilterImage", "SetColorFilterImage", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Rebuilds the RGB copy on every assignment, even when the value is unchanged;
		/// ColorFilterType and ColorFilterRadius do the same.
		/// </summary>
		private void SetColorFilterImage(bool value)
		{
			m_colorFilterImage = value;
			UpdateRgbFilteredImage();
		}

		private bool m_colorFilterImage = false;

		#endregion
		#region public string ColorFilterType

		/// <summary>
		/// Gets or sets the value holding the ColorFilterType.
		/// </summary>
		public string ColorFilterType
		{
			get { return m_colorFilterType; }
			set { PropertyChangeEventsHelper.Assign(this, "ColorFilterType", "SetColorFilterType", value, m_propertyChanging, m_propertyChanged); }
		}
		private void SetColorFilterType(string value)
		{
			m_colorFilterType = value;
			UpdateRgbFilteredImage();
		}
		private string m_colorFilterType = "";

		#endregion
		#region public int ColorFilterRadius

		/// <summary>
		/// Gets or sets the value holding the ColorFilterRadius.
		/// </summary>
		public int ColorFilterRadius
		{
			get { return m_colorFilterRadius; }
			set { PropertyChangeEventsHelper.Assign(this, "ColorFilterRadius", "SetColorFilterRadius", value, m_propertyChanging, m_propertyChanged); }
		}
		private void SetColorFilterRadius(int value)
		{
			m_colorFilterRadius = value;
			UpdateRgbFilteredImage();
		}
		private int m_colorFilterRadius = 1;

		#endregion
		#region Update of m_rgbFilteredImage
		/// <summary>
		/// Builds m_rgbFilteredImage, the input in the RGB color space and, when color filtering is
		/// on, Gaussian-filtered with size 2 * radius + 1. It is null when there is no input.
		/// </summary>
		private void UpdateRgbFilteredImage()
		{
			if (m_data != null)
			{
				IImage inputImage = null;
				// A filter radius of 2 gives a Gaussian size of 5.
				if (m_colorFilterImage)
				{
					// a color image which is not in the RGB color space is copied and set to RGB before
					// being filtered in place; otherwise the filter writes into a new image.
					IImage inputImageFromA = null, inputImageToB = null;
					if (m_data.Format is UniformColorFormat && (m_data.Format as UniformColorFormat).ColorSpace.Name.Value != "RGB")
					{
						// A non-RGB color image is copied and set to RGB, then filtered in place,
						// so the input itself is never modified.
						inputImageFromA = new Image();
						m_data.Copy(inputImageFromA);
						(inputImageFromA.Format as UniformColorFormat).ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
						inputImageToB = inputImageFromA;
					}
					else
					{
						// An RGB or non-color input is filtered into a new image, and the input is
						// left untouched.
						inputImageFromA = m_data;
						inputImageToB = new Image();
					}
					Jaltevio.Images.Filtering.Functions.Gaussian(inputImageFromA, inputImageToB, 2 * m_colorFilterRadius + 1);
					inputImage = inputImageToB;
				}
				else
				{
					inputImage = m_data;
				}
				// The Image instance is created once and afterwards copied into, so the reference
				// handed to the segmentation tool stays the same across rebuilds.
				if (m_rgbFilteredImage == null)
				{
					m_rgbFilteredImage = new Image();
				}
				inputImage.Copy(m_rgbFilteredImage, true);
				// Applies to the unfiltered path too, so the copy given to the segmentation tool
				// is always labelled RGB when the input is a color image.
				if ((m_rgbFilteredImage.Format is UniformColorFormat) &&
					((m_rgbFilteredImage.Format as UniformColorFormat).ColorSpace.Name.Value != "RGB"))
				{
					(m_rgbFilteredImage.Format as UniformColorFormat).ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces["RGB"];
				}
			}
			else
			{
				// Without an input there is nothing to show, and the next activation rebuilds the
				// copy.
				m_rgbFilteredImage = null;
			}
		}
		#endregion

		#region public Image RgbFilteredImage

		/// <summary>
		/// Gets the value holding the RgbFilteredImage.
		/// </summary>
		public Image RgbFilteredImage
		{
			get { return m_rgbFilteredImage; }
		}
		/// <summary>
		/// Null until the first rebuild, and again whenever the input is removed.
		/// </summary>
		private Image m_rgbFilteredImage = null;

		#endregion
		#endregion
		#region Color segmentation
		#region public ColorSpace ColorSegmentationColorSpace

		/// <summary>
		/// Gets or sets the value holding the ColorSegmentationColorSpace.
		/// </summary>
		public IColorSpace ColorSegmentationColorSpace
		{
			get { return m_colorSegmentationColorSpace; }
			set { PropertyChangeEventsHelper.Assign(this, "ColorSegmentationColorSpace", "SetColorSegmentationColorSpace", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Also pushes the new space to the current segmentation tool so the tool and this field
		/// stay in step.
		/// </summary>
		private void SetColorSegmentationColorSpace(IColorSpace value)
		{
			if (m_colorSegmentationColorSpace != value)
			{
				if (m_colorSegmentationMethod != null)
				{
					m_colorSegmentationMethod.ColorSpace = value;
				}
				m_colorSegmentationColorSpace = value;
			}
		}
		private IColorSpace m_colorSegmentationColorSpace;

		#endregion

		#region public ISegmentationTool ColorSegmentationMethod

		/// <summary>
		/// Gets or sets the value holding the ColorSegmentationMethod.
		/// </summary>
		public ISegmentationTool ColorSegmentationMethod
		{
			get { return m_colorSegmentationMethod; }
			set { PropertyChangeEventsHelper.Assign(this, "ColorSegmentationMethod", "SetColorSegmentationMethod", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Replaces the active color segmentation tool. The old tool is detached first, then the
		/// new one receives the color space and is attached again if the current window, input and
		/// step allow it.
		/// </summary>
		private void SetColorSegmentationMethod(ISegmentationTool value)
		{
			// Assigning the same tool does nothing, which avoids detaching and reattaching it.
			if (m_colorSegmentationMethod == value)
			{
				return;
			}
			// The old tool loses its image, window and output, and the viewer mask is cleared,
			// before the field changes.
			ActivateColorSegmentationToolDisplay(false);
			m_colorSegmentationMethod = value;
			if (m_colorSegmentationMethod != null)
			{
				m_colorSegmentationMethod.ColorSpace = m_colorSegmentationColorSpace;
			}
			UpdateColorSegmentationToolDisplayActivated();
		}
		private ISegmentationTool m_colorSegmentationMethod = null;

		#endregion

		#region public Color ColorSegmentationMaskColor

		/// <summary>
		/// Gets or sets the value holding the ColorSegmentationMaskColor.
		/// </summary>
		public Color ColorSegmentationMaskColor
		{
			get { return m_colorSegmentationMaskColor; }
			set { PropertyChangeEventsHelper.Assign(this, "ColorSegmentationMaskColor", "SetColorSegmentationMaskColor", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Stores the color and writes it into palette entry 1 of the current tool's output image,
		/// if that image has a palette.
		/// </summary>
		private void SetColorSegmentationMaskColor(Color value)
		{
			m_colorSegmentationMaskColor = value;
			if (m_colorSegmentationMethod != null && m_colorSegmentationMethod.Output is Image)
			{
				if (((Image)m_colorSegmentationMethod.Output).Palette != null)
				{
					((Image)m_colorSegmentationMethod.Output).Palette[1] = m_colorSegmentationMaskColor;
				}
			}
		}
		private Color m_colorSegmentationMaskColor;

		#endregion
		#region ActivateColorSegmentationToolDisplay(bool active)

		/// <summary>
		/// Attaches the segmentation tool to the window, the RGB copy and the task's
		/// ColorSegmentationIm and shows that image as the viewer mask, or detaches all of these.
		/// It does nothing when no tool is set.
		/// </summary>
		private void ActivateColorSegmentationToolDisplay(bool active)
		{
			if (m_colorSegmentationMethod == null)
			{
				return;
			}

			if (active)
			{
				// Setting the tool's window before its image means the tool already has a window
				// when it receives data.
				m_colorSegmentationMethod.Window = m_window;
				if (m_rgbFilteredImage == null)
				{
					UpdateRgbFilteredImage();
				}
				m_colorSegmentationMethod.Image = m_rgbFilteredImage;
				m_colorSegmentationMethod.ColorSpace = m_colorSegmentationColorSpace;
				// The tool writes its segmentation into the task's image, which ComputeArea reads
				// as post-processing input in multi-band mode.
				m_colorSegmentationMethod.Output = m_task.ColorSegmentationIm;
				// The mask goes on the first viewable of the window, which must be an IImageView
				// whose first viewable is an IImageViewer.
				if (m_window != null)
				{
					((m_window as IImageView).Viewables()[0] as IImageViewer).Mask = m_task.ColorSegmentationIm;
				}
			}
			else
			{
				// Falls back to the tool's own window when the tool's window has already been
				// cleared here, so the mask on the old view can still be removed.
				IWindow window = m_window;
				if (window == null)
				{
					window = m_colorSegmentationMethod.Window;
				}
				m_colorSegmentationMethod.Image = null;
				m_colorSegmentationMethod.Window = null;
				m_colorSegmentationMethod.Output = null;
				// The mask is cleared only when the window still shows data.
				if (window != null && window.Data.Count > 0)
				{
					((window as IImageView).Viewables()[0] as IImageViewer).Mask = null;
				}
			}
		}

		#endregion
		#region UpdateColorSegmentationToolDisplayActivated()

		/// <summary>
		/// The display is active only with a window and an input, and in the MultiBandThreshold
		/// step or in PostProcessing with multi-band mode on. In every other case it is detached.
		/// </summary>
		private void UpdateColorSegmentationToolDisplayActivated()
		{
			bool colorSegCanActivate = false;
			if (m_window != null && m_data != null)
			{
				if (m_currentStep == FilteringSegmentationStepEnum.MultiBandThreshold ||
					(m_currentStep == FilteringSegmentationStepEnum.PostProcessing && m_multiBandThreshold))
				{
					colorSegCanActivate = true;
				}
			}

			ActivateColorSegmentationToolDisplay(colorSegCanActivate);	
		}
		#endregion

		#region public bool UseWholeMorphoPart

		/// <summary>
		/// Gets the value holding the UseWholeMorphoPart.
		/// </summary>
		public bool UseWholeMorphoPart
		{
			// True only in PostProcessing with multi-band mode and a MorphologicalPartitionTool
			// whose output exists and whose first Volume entry is 0. In that case ComputeArea
			// takes the tool's partition as the objects instead of thresholding an image.
			get 
			{
				if (this.m_currentStep == FilteringSegmentationStepEnum.PostProcessing &&
					this.m_multiBandThreshold &&
					this.m_colorSegmentationMethod is MorphologicalPartitionTool)
				{
					if (m_colorSegmentationMethod.Output != null)
					{
						double[] volumes;
						// One volume per band; only the first entry is tested.
						m_colorSegmentationMethod.Output.Volume(out volumes);
						return (volumes[0] == 0);
					}
				}
				return false; 
			}
		}
		#endregion
		#endregion
		#region Post processing
		#region public bool Inverse

		/// <summary>
		/// Gets or sets the value holding the Inverse.
		/// </summary>
		public bool Inverse
		{
			get { return m_inverse; }
			set { PropertyChangeEventsHelper.Assign(this, "Inverse", "m_inverse", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Post-processing flags are read fresh on each computation and work on a new copy of the
		/// input, so their setters clear no caches. ComputeArea applies them in a fixed order:
		/// invert, split, fill holes, split again, remove border objects, then label.
		/// </summary>
		private bool m_inverse = false;

		#endregion
		#region public bool SplitObjects

		/// <summary>
		/// Gets or sets the value holding the SplitObjects.
		/// </summary>
		public bool SplitObjects
		{
			get { return m_splitObjects; }
			set { PropertyChangeEventsHelper.Assign(this, "SplitObjects", "m_splitObjects", value, m_propertyChanging, m_propertyChanged); }
		}
		private bool m_splitObjects = false;

		#endregion
		#region public bool KillBorders

		/// <summary>
		/// Gets or sets the value holding the KillBorders.
		/// </summary>
		public bool KillBorders
		{
			get { return m_killBorders; }
			set { PropertyChangeEventsHelper.Assign(this, "KillBorders", "m_killBorders", value, m_propertyChanging, m_propertyChanged); }
		}
		private bool m_killBorders = false;

		#endregion

		#region public bool FillHoles

		/// <summary>
		/// Gets or sets the value holding the FillHoles.
		/// </summary>
		public bool FillHoles
		{
			get { return m_fillHoles; }
			set { PropertyChangeEventsHelper.Assign(this, "FillHoles", "m_fillHoles", value, m_propertyChanging, m_propertyChanged); }
		}
		private bool m_fillHoles = false;

		#endregion
		#region public bool SplitFilledObjects

		/// <summary>
		/// Gets or sets the value holding the SplitFilledObjects.
		/// </summary>
		public bool SplitFilledObjects
		{
			get { return m_splitFilledObjects; }
			set { PropertyChangeEventsHelper.Assign(this, "SplitFilledObjects", "m_splitFilledObjects", value, m_propertyChanging, m_propertyChanged); }
		}
		private bool m_splitFilledObjects = false;

		#endregion

		#region public bool FilterObjects

		/// <summary>
		/// Gets or sets the value holding the FilterObjects.
		/// </summary>
		public bool FilterObjects
		{
			get { return m_filterObjects; }
			set { PropertyChangeEventsHelper.Assign(this, "FilterObjects", "m_filterObjects", value, m_propertyChanging, m_propertyChanged); }
		}
		private bool m_filterObjects = false;

		#endregion
		#region public LIString FilterMeasurerName

		/// <summary>
		/// Gets or sets the value holding the FilterMeasurerName.
		/// </summary>
		public LIString FilterMeasurerName
		{
			get { return m_filterMeasurerName; }
			set { PropertyChangeEventsHelper.Assign(this, "FilterMeasurerName", "m_filterMeasurerName", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Key of the measurement used when object filtering is on; its LocalizedString is also the
		/// name of the attribute the measurement creates.
		/// </summary>
		private LIString m_filterMeasurerName = new LIString("Measurement.Shape.TwoD.Area");

		#endregion
		#region public double FilterMeasureMin

		/// <summary>
		/// Gets or sets the value holding the FilterMeasureMin.
		/// </summary>
		public double FilterMeasureMin
		{
			get { return m_filterMeasureMin; }
			set { PropertyChangeEventsHelper.Assign(this, "FilterMeasureMin", "m_filterMeasureMin", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Objects are kept by the measurement interval [FilterMeasureMin, FilterMeasureMax], which
		/// defaults to 0..1.
		/// </summary>
		private double m_filterMeasureMin = 0;

		#endregion
		#region public double FilterMeasureMax

		/// <summary>
		/// Gets or sets the value holding the FilterMeasureMax.
		/// </summary>
		public double FilterMeasureMax
		{
			get { return m_filterMeasureMax; }
			set { PropertyChangeEventsHelper.Assign(this, "FilterMeasureMax", "m_filterMeasureMax", value, m_propertyChanging, m_propertyChanged); }
		}
		private double m_filterMeasureMax = 1;

		#endregion
		#region public bool ExcludeFilteredObjects

		/// <summary>
		/// Gets or sets the value holding the ExcludeFilteredObjects.
		/// </summary>
		public bool ExcludeFilteredObjects
		{
			get { return m_excludeFilteredObjects; }
			set { PropertyChangeEventsHelper.Assign(this, "ExcludeFilteredObjects", "m_excludeFilteredObjects", value, m_propertyChanging, m_propertyChanged); }
		}
		private bool m_excludeFilteredObjects = false;

		#endregion
		#endregion
		#region Step properties
		#region public FilteringSegmentationStepEnum CurrentStep

		/// <summary>
		/// Gets or sets the value holding the CurrentStep.
		/// </summary>
		public FilteringSegmentationStepEnum CurrentStep
		{
			get { return m_currentStep; }
			set { PropertyChangeEventsHelper.Assign(this, "CurrentStep", "SetCurrentStep", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// No equality check, so assigning the current step still detaches and reattaches the color
		/// segmentation display.
		/// </summary>
		private void SetCurrentStep(FilteringSegmentationStepEnum value)
		{
			m_currentStep = value;
			// The tool is detached before visibility and band range are updated, then reattached
			// last if the new step allows it.
			ActivateColorSegmentationToolDisplay(false);
			UpdatePreviewVisibility();
			// Only does work when the new step is SingleBandThreshold.
			InitializeBandRange();
			UpdateColorSegmentationToolDisplayActivated();
		}
		private FilteringSegmentationStepEnum m_currentStep = FilteringSegmentationStepEnum.SingleBandThreshold;

		#endregion
		#endregion
		#region Preview properties

		#region public Jaltevio.Geometry.TwoD.RectangleF PreviewRectangle

		/// <summary>
		/// Gets the value holding the PreviewRectangle.
		/// </summary>
		public RectangleF PreviewRectangle
		{
			get { return m_previewRectangle; }
		}
		/// <summary>
		/// Set once by the constructor; ResizePreviewRectangle keeps its corners on whole numbers
		/// inside the image.
		/// </summary>
		private RectangleF m_previewRectangle = null;

		#endregion
		#region public System.Drawing.Size PreferredPreviewSize

		/// <summary>
		/// Gets the value holding the PreferredPreviewSize.
		/// </summary>
		public Size PreferredPreviewSize
		{
			get { return m_preferredPreviewSize; }
			set { PropertyChangeEventsHelper.Assign(this, "PreferredPreviewSize", "SetPreferredPreviewSize", value, m_propertyChanging, m_propertyChanged); }
		}
		/// <summary>
		/// Raises the requested size to at least the 10 x 10 minimum; for example, 4 x 50 becomes
		/// 10 x 50. The rectangle is then resized without a forced event.
		/// </summary>
		private void SetPreferredPreviewSize(Size size)
		{
			m_preferredPreviewSize = size;
			if (m_preferredPreviewSize.Width < m_minimumPreviewSize.Width)
			{
				m_preferredPreviewSize.Width = m_minimumPreviewSize.Width;
			}
			if (m_preferredPreviewSize.Height < m_minimumPreviewSize.Height)
			{
				m_preferredPreviewSize.Height = m_minimumPreviewSize.Height;
			}
			ResizePreviewRectangle(false);
		}
		private Size m_preferredPreviewSize;
		/// <summary>
		/// Lower size limit used both for the preferred size and for a rectangle the user shrinks
		/// too far.
		/// </summary>
		private Size m_minimumPreviewSize = new Size(10, 10);

		#endregion

		#region private void ResizePreviewRectangle(bool forceSendEvent)

		/// <summary>
		/// Resizes the rectangle to the preferred size when it is larger or zero-sized, or to the
		/// minimum when it is smaller, keeping its centre. It then shifts it inside the image,
		/// stores whole-number corners, clears the preview caches and raises PreviewRectangle on a
		/// change or when forced.
		/// </summary>
		private void ResizePreviewRectangle(bool forceSendEvent)
		{
			int x1 = (int)m_previewRectangle.X1;
			int y1 = (int)m_previewRectangle.Y1;
			int x2 = (int)m_previewRectangle.X2;
			int y2 = (int)m_previewRectangle.Y2;

			// The float sum is truncated before the integer division; for example, X1 10.6 and X2
			// 20.2 give 30 and a centre of 15.
			int xcenter = (int)(m_previewRectangle.X1 + m_previewRectangle.X2) / 2;
			int ycenter = (int)(m_previewRectangle.Y1 + m_previewRectangle.Y2) / 2;

			int newx1 = x1;
			int newy1 = y1;
			int newx2 = x2;
			int newy2 = y2;

			// A rectangle between the minimum and preferred widths keeps its width; the same rule
			// applies to height below.
			if ((int)m_previewRectangle.BoundingBox.Width > m_preferredPreviewSize.Width ||
				m_previewRectangle.BoundingBox.Width == 0)
			{
				newx1 = xcenter - m_preferredPreviewSize.Width / 2;
				newx2 = newx1 + m_preferredPreviewSize.Width;
			}
			else if ((int)m_previewRectangle.BoundingBox.Width < m_minimumPreviewSize.Width)
			{
				newx1 = xcenter - m_minimumPreviewSize.Width / 2;
				newx2 = newx1 + m_minimumPreviewSize.Width;
			}

			if ((int)m_previewRectangle.BoundingBox.Height > m_preferredPreviewSize.Height ||
				m_previewRectangle.BoundingBox.Height == 0)
			{
				newy1 = ycenter - m_preferredPreviewSize.Height / 2;
				newy2 = newy1 + m_preferredPreviewSize.Height;
			}
			else if ((int)m_previewRectangle.BoundingBox.Height < m_minimumPreviewSize.Height)
			{
				newy1 = ycenter - m_minimumPreviewSize.Height / 2;
				newy2 = newy1 + m_minimumPreviewSize.Height;
			}

			// The rectangle is shifted rather than cropped so it keeps its size. For example, on a
			// 640-wide image a 100-wide rectangle centred at 20 starts at -30, then moves to
			// 0..100.
			if (m_data != null)
			{
				ICoordinates coordinates = Jaltevio.ExtensionMethods.Origin(m_data);
				if (coordinates == null)
				{
					coordinates = new Coordinates(0, 0);
				}
				if (newx1 < coordinates.X.Value)
				{
					newx2 -= (newx1 - (int)coordinates.X.Value);
					newx1 = (int)coordinates.X.Value;
				}
				if (newy1 < coordinates.Y.Value)
				{
					newy2 -= (newy1 - (int)coordinates.Y.Value);
					newy1 = (int)coordinates.Y.Value;
				}
				// Overflow past the right or bottom edge shifts the rectangle back by the excess.
				if (newx2 > m_data.Size.X.Value + coordinates.X.Value)
				{
					int delta = (int)(newx2 - m_data.Size.X.Value - coordinates.X.Value);
					newx2 = (int)(m_data.Size.X.Value + coordinates.X.Value);
					newx1 -= delta;
				}
				if (newy2 > m_data.Size.Y.Value + coordinates.Y.Value)
				{
					int delta = (int)(newy2 - m_data.Size.Y.Value - coordinates.Y.Value);
					newy2 = (int)(m_data.Size.Y.Value + coordinates.Y.Value);
					newy1 -= delta;
				}
				// When the image is smaller than the rectangle, the start is clamped to the
				// origin. For example, on a 60-wide image a 100-wide rectangle centred at 30 goes
				// from -20..80 to 0..100, then -40..60, and finally 0..60.
				if (newx1 < coordinates.X.Value)
				{
					newx1 = (int)coordinates.X.Value;
				}
				if (newy1 < coordinates.Y.Value)
				{
					newy1 = (int)coordinates.Y.Value;
				}
			}

			// The move and resize handlers force the update, so listeners are notified and corners
			// are rounded even when the rectangle already fits.
			if ((newx1 != x1 || newy1 != y1 || newx2 != x2 || newy2 != y2) |
				forceSendEvent)
			{
				m_previewRectangle.X1 = newx1;
				m_previewRectangle.Y1 = newy1;
				m_previewRectangle.X2 = newx2;
				m_previewRectangle.Y2 = newy2;

				#region clear preview images
				// The full-image band does not depend on the rectangle and is kept.
				m_previewStep0 = null;
				m_previewStep0Filtered = null;
				m_previewStep1 = null;
				#endregion

				if (m_propertyChanged != null)
				{
					m_propertyChanged.Invoke(this, new PropertyChangedEventArgs("PreviewRectangle", m_previewRectangle));
				}
			}
		}
		#endregion

		#region public bool PreviewVisible

		#region private void UpdatePreviewVisibility()

		/// <summary>
		/// Visible with a window in single-band mode in any step, or in multi-band mode only at
		/// PostProcessing.
		/// </summary>
		private void UpdatePreviewVisibility()
		{
			PreviewVisible = (m_window != null) && (!m_multiBandThreshold || m_currentStep == FilteringSegmentationStepEnum.PostProcessing);
		}
		#endregion

		/// <summary>
		/// Gets or sets the value holding the PreviewVisible.
		/// </summary>
		public bool PreviewVisible
		{
			get { return m_previewVisible; }
			set
			{
				// Returning early on an unchanged value means Assign raises no events.
				if (m_previewVisible == value)
				{
					return;
				}
				PropertyChangeEventsHelper.Assign(this, "PreviewVisible", "SetPreviewVisible", value, m_propertyChanging, m_propertyChanged);
			}
		}
		private void SetPreviewVisible(bool value)
		{
			// Giving the drawing tool the window shows the editable rectangle; null removes it
			// from the view.
			m_previewVisible = value;
			m_drawingTool.Window = value ? m_window : null;
		}
		private bool m_previewVisible = false;
		private DrawingTool m_drawingTool = new DrawingTool();

		#endregion
		#endregion
		#endregion

		#region Events
		#region PropertyChanging/Changed

		/// <summary>
		/// Created on the first subscription, so it stays null until someone subscribes; it is
		/// passed to every Assign call.
		/// </summary>
		private WeakMulticastDelegate m_propertyChanging = null;
		/// <summary>
		/// Occurs when a property is changing.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				if (m_propertyChanging == null) { m_propertyChanging = new WeakMulticastDelegate(); }
				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging != null) { m_propertyChanging.Remove(value); }
			}
		}

		/// <summary>
		/// Same lazy creation as m_propertyChanging; ResizePreviewRectangle invokes it directly.
		/// </summary>
		private WeakMulticastDelegate m_propertyChanged;

		/// <summary>
		/// Occurs when a property change was requested by the user.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (m_propertyChanged == null) { m_propertyChanged = new WeakMulticastDelegate(); }
				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged != null) { m_propertyChanged.Remove(value); }
			}
		}
		#endregion

		#region OnDrawingToolShapeMoved(), OnDrawingToolShapeResized()

		/// <summary>
		/// Any move invalidates all three preview stages before the rectangle is snapped and the
		/// event is forced.
		/// </summary>
		private void OnDrawingToolShapeMoved(object sender, EventArgs e)
		{
			m_previewStep0 = null;
			m_previewStep0Filtered = null;
			m_previewStep1 = null;
			ResizePreviewRectangle(true);
		}

		private void OnDrawingToolShapeResized(object sender, EventArgs e)
		{
			m_previewStep0 = null;
			m_previewStep0Filtered = null;
			m_previewStep1 = null;
			ResizePreviewRectangle(true);
		}

		#endregion
		#region OnComputeOtsuThresholdExecuting()

		/// <summary>
		/// Sets the thresholds from an Otsu split of the cached filtered preview band, and does
		/// nothing when that cache is empty. For example, with thresholds[0] of 84..255, dark
		/// objects give 0..84 and bright objects 84..255.
		/// </summary>
		private void OnComputeOtsuThresholdExecuting(object sender, IExecutionEventArgs e)
		{

			if (m_previewStep0Filtered != null)
			{
				IIntervalD thresholds;
				// The thresholds are assigned through the properties, so they are clamped to the
				// band range and clear the thresholded preview when they change.
				m_previewStep0Filtered.OtsuThreshold(out thresholds, false);
				if (thresholds != null)
				{
					if (m_otsuKeepDarkObjects)
					{
						BandThresholdMin = 0;
						BandThresholdMax = (float)thresholds[0].Minimum;
					}
					else
					{
						BandThresholdMin = (float)thresholds[0].Minimum;
						BandThresholdMax = (float)thresholds[0].Maximum;
					}
				}
				else
				{
					// With no Otsu result the interval is set to 0..-1, and the maximum is then
					// clamped to BandRangeMin when an input exists.
					BandThresholdMin = 0;
					BandThresholdMax = -1;
				}
			}
		}
		#endregion

		#region OnComputePreviewExecuting()

		/// <summary>
		/// Computes the preview rectangle for the current step and returns a collection of the
		/// displayed image followed by the object set.
		/// </summary>
		private void OnComputePreviewExecuting(object sender, IExecutionEventArgs e)
		{
			// Set only while ApplyBandThreshold runs the Otsu command; the result is then null and
			// no computation runs.
			if (m_skipComputePreview)
			{
				e.Handled = false;
				e.Result = null;
				return;
			}

			IImage imageResult;
			JaltevioObjectSet objects;
			ComputeArea(m_previewRectangle, m_currentStep, out imageResult, out objects);

			// The order is image first, then objects; either element can be null or the object set
			// empty, depending on step and mode.
			Collection collectionResult = new Collection();
			collectionResult.Add(imageResult); // image displayed in the main view
			collectionResult.Add(objects);
			e.Result = collectionResult;
		}
		#endregion
		#region OnComputeExecuting()

		/// <summary>
		/// Always runs the whole image through PostProcessing, whatever the current step is, and
		/// returns only the objects. The image output is ignored.
		/// </summary>
		private void OnComputeExecuting(object sender, IExecutionEventArgs e)
		{
			JaltevioObjectSet results;
			// Needs an input with known X and Y sizes; otherwise the result is null.
			if (m_data != null && m_data.Size.X.HasValue && m_data.Size.Y.HasValue)
			{
				IImage removeme;
				ComputeArea(null, FilteringSegmentationStepEnum.PostProcessing, out removeme, out results);
				if (results != null)
				{
					// Marks the new object set as not yet saved.
					results.Saved = false;
				}
			}
			else
			{
				results = null;
			}
			e.Result = results;
		}
		#endregion

		#region ComputeArea()

		/// <summary>
		/// Produces the displayed image and the objects for a preview rectangle, or for the whole
		/// image when the area is null. The single-band preview reuses and refills the cache
		/// fields, while the whole-image path rebuilds filtering and thresholding on each call.
		/// Post-processing only runs for the PostProcessing step.
		/// </summary>
		private void ComputeArea(Jaltevio.Geometry.TwoD.RectangleF area, FilteringSegmentationStepEnum currentStep,
			out IImage filteredImage, out JaltevioObjectSet objects)
		{
			if (m_data == null)
			{
				filteredImage = null;
				objects = null;
				return;
			}
			TraceManager.Trace("Entering ComputeArea()", 1, "Filtering and segmentation");
			// Evaluated once, so the input choice and the post-processing path both use the same
			// answer.
			bool inputIsWholeMorphoPart = UseWholeMorphoPart;
			IImage input = null;
			// Starts as an empty set, so callers get a set even when no step adds objects.
			objects = new JaltevioObjectSet();

			#region area not null: preview area
			if (area != null)
			{
				if (m_multiBandThreshold)
				{
					#region m_multiBandThreshold
					//create the input image.
					if (inputIsWholeMorphoPart)
					{
						// With the whole morphological partition in use, post-processing takes its
						// objects from the tool, not from an image.
						input = null;
					}
					else
					{
						// Copies the preview region of the task's segmentation image so
						// post-processing can work in place.
						Image colorSegmentationIm = m_task.ColorSegmentationIm;
						// The shared image's ROI is restored when the block ends; the RGB copy
						// below is handled the same way.
						using (new PropertyRestore(colorSegmentationIm, "ROI"))
						{
							RectangleF area2 = new RectangleF(area.X1, area.Y1, area.X2, area.Y2, AxisEnum.XY);
							colorSegmentationIm.ROI = new Jaltevio.Geometry.ShapeSet(area2);
							input = new Image();
							colorSegmentationIm.SubCopy(input, false);
						}
					}
					//create the filtered image.
					Image rgbFilteredImage = this.RgbFilteredImage;
					using (new PropertyRestore(rgbFilteredImage, "ROI"))
					{
						RectangleF area2 = new RectangleF(area.X1, area.Y1, area.X2, area.Y2, AxisEnum.XY);
						rgbFilteredImage.ROI = new ExtentionSet(area2);
						filteredImage = new Image();
						rgbFilteredImage.SubCopy(filteredImage, false);
					}
					#endregion
				}
				else
				{
					#region SingleBandThreshold
					// Each stage is rebuilt only when a setter has cleared it, so moving a
					// threshold reuses the extracted and filtered band.
					if (m_previewStep0 == null)
					{
						m_previewStep0 = this.SubcopyAndExtractBand(area);
					}
					filteredImage = m_previewStep0;
					// For the Filtering step the preview returns the extracted band from
					// m_previewStep0 and builds no filtered, thresholded or object results.
					if (currentStep != FilteringSegmentationStepEnum.Filtering)
					{
						if (m_previewStep0Filtered == null)
						{
							m_previewStep0Filtered = ApplyFilterImage(m_previewStep0);
						}
						if (m_previewStep1 == null)
						{
							// Null when band thresholding is off, which leaves no objects and no
							// post-processing input.
							m_previewStep1 = ApplyBandThreshold(m_previewStep0Filtered);
						}
						//"Filtering" done
						filteredImage = m_previewStep0Filtered;
						if (currentStep == FilteringSegmentationStepEnum.SingleBandThreshold)
						{
							//"SingleBandThreshold" done
							if (m_previewStep1 != null)
							{
								// In the threshold step the objects are the clusters of the
								// thresholded preview, with a 3x3 rectangular neighbourhood.
								m_previewStep1.Clusters(objects, PredefinedNgbGraphEnum.Rectangular_3x3);
							}
						}
						else
						{
							//"Post-Processing" input: null or a copy of the thresholded image.
							if (m_previewStep1 != null)
							{
								// Post-processing edits its input in place, so it gets a copy and
								// m_previewStep1 stays reusable.
								input = new Image(m_previewStep1, true);
							}
						}
					}
					#endregion
				}
			}
			#endregion
			#region area null: whole image
			else if (inputIsWholeMorphoPart)
			{
				// The whole image in partition mode needs no input image, and no image is
				// displayed.
				input = null;
				filteredImage = null;
			}
			else if (m_multiBandThreshold)
			{
				// A copy of the task's segmentation image, so post-processing does not alter it.
				input = new Image();
				m_task.ColorSegmentationIm.Copy(input);
				filteredImage = null;
			}
			else
			{
				#region SingleBandThreshold
				// The extracted full band is cached, but filtering and thresholding are redone on
				// every call. The threshold step yields a new image or null, so m_fullStep0 never
				// reaches the in-place post-processing.
				if (m_fullStep0 == null)
				{
					m_fullStep0 = this.SubcopyAndExtractBand(null);
				}
				input = ApplyFilterImage(m_fullStep0);
				input = ApplyBandThreshold(input);
				filteredImage = null;
				#endregion
			}
			#endregion

			#region Post-Processing: Inverse(), border, holes,...
			// Skipped when there is no input, for example with band thresholding off, unless the
			// partition is used directly.
			if (currentStep == FilteringSegmentationStepEnum.PostProcessing)
			{
				if (input != null || inputIsWholeMorphoPart)
				{
					if (inputIsWholeMorphoPart)
					{
						MorphologicalPartitionTool morphoTool = m_colorSegmentationMethod as MorphologicalPartitionTool;

						// The partition's objects replace the empty set; object filtering below
						// still applies to them.
						morphoTool.Partition.Copy(objects);
					}
					else
					{
						// Each operation writes back into input, so their order matters: a second
						// SplitConvex after hole filling works on the filled shapes.
						if (m_inverse)
						{
							Jaltevio.Images.Arithmetic.Functions.Invert(input, input);
						}
						if (m_splitObjects)
						{
							Jaltevio.Images.Morphology.Segmentation.Functions.SplitConvex(input, input, 10);
							TraceManager.Trace("SplitConvex done", 1, "Filtering and segmentation");
						}
						if (m_fillHoles)
						{
							Jaltevio.Images.Morphology.Geodesy.Functions.HoleFill(input, input, PredefinedNgbGraphEnum.Rectangular_3x3);
							TraceManager.Trace("Fill holes done", 1, "Filtering and segmentation");
						}
						if (m_splitFilledObjects)
						{
							Jaltevio.Images.Morphology.Segmentation.Functions.SplitConvex(input, input, 10);
							TraceManager.Trace("SplitConvex after fill holes done", 1, "Filtering and segmentation");
						}
						if (m_killBorders)
						{
							Jaltevio.Images.Morphology.Geodesy.Functions.BorderKill(input, input, PredefinedNgbGraphEnum.Rectangular_3x3);
							TraceManager.Trace("Kill borders done", 1, "Filtering and segmentation");
						}
						// The connectivity setting is converted to the enum by name; Enum.Parse
						// throws an ArgumentException if the name is not a member.
						PredefinedNgbGraphEnum connectivity = (PredefinedNgbGraphEnum)Enum.Parse(typeof(PredefinedNgbGraphEnum), Application.Settings.ObjectExtraction.Connectivity.ToString());
						input.Clusters(objects, connectivity);
					}

					// Measures each object's bitmap and keeps the objects whose value lies in
					// [FilterMeasureMin, FilterMeasureMax]. An empty set is left as is.
					if (m_filterObjects)
					{
						//pre-processing: measurement
						MeasurementsDictionary dict = new MeasurementsDictionary();
						LIString measurementName = m_filterMeasurerName;
						dict.Add(typeof(IBitmapShape), measurementName);
						if (objects.Objects.Count > 0)
						{
							// The bitmap attribute takes the input's resolution before measuring.
							IAttribute bitmapAttribute = objects.Attributes["BITMAP"];
							(bitmapAttribute as IShapeSet).Resolution = (m_data as Image).Resolution;
							// Prefixing is turned off during the measurement, so the new attribute
							// can be found by the measurement's localized name.
							using (new PropertyRestore(typeof(Jaltevio.ObjectSets.Globals), "PrefixMeasurementAttributes", false))
							{
								Jaltevio.Measurements.Globals.Measurers.Measure(bitmapAttribute, dict);
							}

							//post-processing: histogram filtering
							IAttribute histogramAttr = objects.Attributes[measurementName.LocalizedString];
							// The filtered set replaces the original, and the temporary
							// measurement attribute is removed from it.
							JaltevioObjectSet filteredObjects = new JaltevioObjectSet();
							Jaltevio.ObjectSets.Filtering.Functions.Filter(objects, filteredObjects, histogramAttr, m_filterMeasureMin, m_filterMeasureMax);
							filteredObjects.Attributes.Remove(histogramAttr.Name);

							objects = filteredObjects;
						}
						TraceManager.Trace("Filter objects done", 1, "Filtering and segmentation");
					}
				}
			}
			#endregion
		}
		#endregion
		#region SubcopyAndExtractBand()
		/// <summary>
		/// Copies the preview area, or the whole input when the area is null, applies the
		/// single-band color space and returns only the selected band. The input's Saved flag is
		/// restored afterwards.
		/// </summary>
		private Image SubcopyAndExtractBand(RectangleF area)
		{
			Image input = null;
			using (new PropertyRestore(m_data, "Saved"))
			{
				if (area != null)
				{
					// The input's ROI is restored after the sub-copy.
					using (new PropertyRestore(m_data, "ROI"))
					{
						RectangleF area2 = new RectangleF(area.X1, area.Y1, area.X2, area.Y2, AxisEnum.XY);
						((Image)m_data).ROI = new Jaltevio.Geometry.ShapeSet(area2);
						input = new Image();
						m_data.SubCopy(input, true);
					}
				}
				else
				{

					((Image)m_data).ROI = null;
					// For the whole image the ROI is set to null and stays null after the method
					// returns; only Saved is restored.
					input = new Image(m_data, true);
				}
				TraceManager.Trace("Subcopy done", 1, "Filtering and segmentation");

				// The copy is given the single-band color space before extraction, so the band
				// index applies to that space.
				if (input.Format is UniformColorFormat)
				{
					(input.Format as UniformColorFormat).ColorSpace = m_singleBandColorSpace;
				}

				Image output = new Image();
				input.ExtractBand(output, m_selectedBand);
				input = output;
				TraceManager.Trace("ExtractBand() done", 1, "Filtering and segmentation");

			}

			return input;
		}
		#endregion
		#region ApplyFilterImage()
		/// <summary>
		/// Returns a new Gaussian-filtered image when filtering is on. Otherwise it returns the
		/// input object itself, so callers must not modify the result in place.
		/// </summary>
		private IImage ApplyFilterImage(IImage inputImage)
		{
			IImage filteredImage = null;
			if (m_filterImage)
			{
				filteredImage = new Image();

				// A radius of 2 gives a 5-sized Gaussian.
				int filterSize = 2 * m_filterRadius + 1;
				Jaltevio.Images.Filtering.Functions.Gaussian(inputImage, filteredImage, filterSize);
				TraceManager.Trace("Gaussian filter done", 1, "Filtering and segmentation");
			}
			else
			{
				filteredImage = inputImage;
			}
			return filteredImage;
		}
		#endregion
		#region ApplyBandThreshold()
		/// <summary>
		/// Returns a new image thresholded to [BandThresholdMin, BandThresholdMax], or null when
		/// band thresholding is off.
		/// </summary>
		private IImage ApplyBandThreshold(IImage inputImage)
		{
			IImage thresholdedImage = null;
			if (m_bandThreshold)
			{
				thresholdedImage = new Image();

				// In automatic mode the thresholds are refreshed first, with the preview handler
				// suppressed while the Otsu command runs.
				if (m_otsuAutoCompute)
				{
					using (new PropertyRestore(this, "m_skipComputePreview", true))
					{
						m_commands.ComputeOtsuThreshold.Execute(inputImage, null);
					}
				}

				// For example, thresholds 0 and 84 keep the pixels whose values fall in 0..84.
				IIntervalD thresholds = new IntervalD(m_bandThresholdMin, m_bandThresholdMax);
				inputImage.Threshold(thresholdedImage, thresholds);
				TraceManager.Trace($"Band threshold done (min={m_bandThresholdMin} max={m_bandThresholdMax})", 1, "Filtering and segmentation");
			}
			// Callers test for null to tell that thresholding was off.
			return thresholdedImage;
		}
		#endregion
		#endregion
	}

	#endregion
}
