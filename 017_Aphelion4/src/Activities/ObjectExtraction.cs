/*
 * Lets the user split the image in the current image window into objects with one of four colour
 * segmentation tools, and publishes the result as that window's automatic object set. Each image
 * keeps its own FilteringSegmentationTool in its extended properties. The tool is created on first
 * use and dropped when the image closes or has changed since the tool last saw it. Changing the
 * current view item moves the property, Compute and settings subscriptions from the old window's
 * tool to the new one. When Compute finishes, the "BITMAP" attribute of the result is merged into
 * the window's automatic object set or becomes that set, and is then added to the window's data.
 */
namespace Aphelion4.Activities
{
	using System;
	using System.Collections.Generic;

	using Jaltevio;
	using Jaltevio.System;
	using Jaltevio.System.Collections;
	using Jaltevio.Commands;
	using Jaltevio.Drawing;
	using Jaltevio.Geometry;
	using Jaltevio.Geometry.TwoD;
	using Jaltevio.Images;
	using Jaltevio.Images.Color.Segmentation;
	using Jaltevio.ObjectSets;

	using Aphelion4.Tools;
	using Aphelion4.Controls;
	using Helper = Aphelion4.Helper;

	/// <summary>
	/// The four segmentation tools live once on this activity and are shared by every window.
	/// Per-window state is held by the FilteringSegmentationTool stored on each window's image.
	/// </summary>
	public class ObjectExtraction : Activity
	{
		/// <summary>
		/// Handed to the main form through the TopRightContextualViews and
		/// BottomRightContextualViews overrides. The top collection holds the options view; the
		/// bottom one holds the quick help and the preview.
		/// </summary>
		private Jaltevio.Windows.ControlCollection m_topContextualViews = new Jaltevio.Windows.ControlCollection();
		private Jaltevio.Windows.ControlCollection m_bottomContextualViews = new Jaltevio.Windows.ControlCollection();
		private Aphelion4.Controls.QuickHelpView m_quickHelpView =
				new Aphelion4.Controls.QuickHelpView(Aphelion4.Properties.Resources.Segmentation_QuickHelp,
				                                     "ObjectExtraction");
		private Aphelion4.Controls.FilteringSegmentationOptionsView m_optionsView =
				new Aphelion4.Controls.FilteringSegmentationOptionsView();
		private Aphelion4.Controls.FilteringSegmentationPreview m_preview =
				new Aphelion4.Controls.FilteringSegmentationPreview();

		/// <summary>
		/// Keyed by the exact runtime type of a tool, so a DummyColorSegmentationTool has no entry
		/// and leaves the quick help text as it was.
		/// </summary>
		private Dictionary<Type, String> m_quickHelpTexts = new Dictionary<Type, String>();

		/// <summary>
		/// The image window being worked on, or null when no view item is current. Every tool
		/// lookup goes through its first data item.
		/// </summary>
		private Jaltevio.Windows.IWindow m_currentWindow;

		private ISegmentationTool m_colorIntervalThresholdTool = null;
		private ISegmentationTool m_colorDistanceThresholdTool = null;
		private ISegmentationTool m_regionGrowingTool = null;
		private ISegmentationTool m_morphologicalPartitionTool = null;

		/// <summary>
		/// Label image whose palette has two entries. Entry 0 is opaque black and entry 1 is the
		/// mask colour. Entry 1 is overwritten with the active tool's mask colour each time the
		/// current window changes.
		/// </summary>
		private Image m_colorSegmentationIm;
		private Palette m_colorSegmentationPalette;
		/// <summary>
		/// Clear command of the colour segmentation method selected in the current tool.
		/// OnClearCommandExecuting ignores every other Clear command, and seed handling runs this
		/// one to wipe existing seeds.
		/// </summary>
		private ICommand m_clearCommand;

		public ObjectExtraction()
			: base(new LIString("Activity.Object Extraction"),
			       Properties.Resources.filter_and_segment48,
			       ActivityPrivilegeLevelEnum.aplBoth,
			       true)
		{
			m_optionsView.Text = Jaltevio.Library.LocalizedString("Activity.ObjectExtraction.Object Extraction");
			m_topContextualViews.Add(m_optionsView);

			m_preview.Text = Jaltevio.Library.LocalizedString("Activity.ObjectExtraction.Preview");
			m_bottomContextualViews.Add(m_quickHelpView);
			m_bottomContextualViews.Add(m_preview);

			(Application.Project.Images as ICollectionEvents).ItemRemoved += OnProjectImageClosed;

			// All three panels share one help topic until OnToolPropertyChanged switches the
			// options view to a step-specific topic.
			Helper.SetHelp(new System.Windows.Forms.Control[] { m_quickHelpView, m_optionsView, m_preview }, "Documentation.FilterSegmentation");

			m_quickHelpTexts.Add(typeof(ColorIntervalThresholdTool), Properties.Resources.Segmentation_ColorInterval_QuickHelp);
			m_quickHelpTexts.Add(typeof(ColorDistanceThresholdTool), Properties.Resources.Segmentation_ColorDistance_QuickHelp);
			m_quickHelpTexts.Add(typeof(RegionGrowingTool), Properties.Resources.Segmentation_RegionGrowing_QuickHelp);
			m_quickHelpTexts.Add(typeof(MorphologicalPartitionTool), Properties.Resources.Segmentation_MorphologicalPartitioning_QuickHelp);

			// Only this tool has no fallback, so if its constructor throws, constructing the
			// activity fails.
			m_colorIntervalThresholdTool = new ColorIntervalThresholdTool();

			// For the other three tools, a constructor that throws is replaced by a
			// DummyColorSegmentationTool, so those fields are never left null.
			try
			{
				m_colorDistanceThresholdTool = new ColorDistanceThresholdTool();
			}
			catch
			{
				m_colorDistanceThresholdTool = new DummyColorSegmentationTool();
			}

			try
			{
				m_regionGrowingTool = new RegionGrowingTool();
			}
			catch
			{
				m_regionGrowingTool = new DummyColorSegmentationTool();
			}

			try
			{
				m_morphologicalPartitionTool = new MorphologicalPartitionTool();
			}
			catch
			{
				m_morphologicalPartitionTool = new DummyColorSegmentationTool();
			}

			// Every region growing command except Clear is intercepted, so mouse-driven seed
			// placement is handled by OnRegionGrowingToolCommandExecuting.
			foreach(ICommand command in (m_regionGrowingTool as ICommandContainer).Commands)
			{
				if(command.Name.DefaultLocalizedString != "Clear")
				{
					command.Executing += OnRegionGrowingToolCommandExecuting;
				}
			}

			ISegmentationTool[] tools = new ISegmentationTool[] { m_colorIntervalThresholdTool,
				                                                  m_colorDistanceThresholdTool,
				                                                  m_regionGrowingTool,
				                                                  m_morphologicalPartitionTool };
			// For each tool, only the first command named "Clear" gets the confirmation hook
			// (hence the break), and the saved settings are then copied onto it.
			foreach(ISegmentationTool tool in tools)
			{
				foreach(ICommand command in (tool as ICommandContainer).Commands)
				{
					if(command.Name.DefaultLocalizedString == "Clear")
					{
						command.Executing += OnClearCommandExecuting;
						break;
					}
				}

				tool.ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces[Application.Settings.ObjectExtraction.ColorSpace];
				// The connectivity setting is converted through its name, so its member names must
				// also exist in PredefinedNgbGraphEnum or Enum.Parse throws.
				tool.Graph = (PredefinedNgbGraphEnum)Enum.Parse(typeof(PredefinedNgbGraphEnum), Application.Settings.ObjectExtraction.Connectivity.ToString());
				tool.FillHoles = Application.Settings.ObjectExtraction.FillHoles;
				tool.ConnectedToSeedsOnly = Application.Settings.ObjectExtraction.ConnectedToSeedsOnly;
			}

			// ApplySettings writes these per-method values again to whichever method gets selected
			// later.
			if(m_colorIntervalThresholdTool is IColorIntervalThresholdTool)
			{
				(m_colorIntervalThresholdTool as IColorIntervalThresholdTool).ColorEstimationMethod = Application.Settings.ObjectExtraction.ColorEstimationMethod;
				(m_colorIntervalThresholdTool as IColorIntervalThresholdTool).ColorEstimationWindowSize = Application.Settings.ObjectExtraction.ColorEstimationWindowSize;
			}
			else if(m_colorDistanceThresholdTool is IColorDistanceThresholdTool)
			{
				(m_colorDistanceThresholdTool as IColorDistanceThresholdTool).ColorEstimationMethod = Application.Settings.ObjectExtraction.ColorEstimationMethod;
				(m_colorDistanceThresholdTool as IColorDistanceThresholdTool).ColorEstimationWindowSize = Application.Settings.ObjectExtraction.ColorEstimationWindowSize;
			}
			else if(m_regionGrowingTool is RegionGrowingTool)
			{
				(m_regionGrowingTool as RegionGrowingTool).AdaptiveColors = Application.Settings.ObjectExtraction.RegionGrowingAdaptiveColors;
			}

			m_colorSegmentationIm = new Image();
			m_colorSegmentationPalette = new Palette(2);
			m_colorSegmentationPalette[0] = System.Drawing.Color.FromArgb(255, 0, 0, 0);
			// Opacity is scaled to an alpha byte, with the cast truncating. For example, 0.5 gives
			// 127.5, which becomes 127.
			m_colorSegmentationPalette[1] = System.Drawing.Color.FromArgb((byte)(Application.Settings.ObjectExtraction.Opacity * 255.0),
			                                               Application.Settings.ObjectExtraction.TransparentColor);
			m_colorSegmentationIm.SetCategory(PredefinedImageCategoryEnum.picLabel);
			m_colorSegmentationIm.Palette = m_colorSegmentationPalette;

			// Runs last so the options view sees fully set-up tools.
			m_optionsView.InitializeColorSegmentationTools(this);
		}

		public override Jaltevio.Windows.ControlCollection TopRightContextualViews
		{
			get { return m_topContextualViews; }
		}

		public override Jaltevio.Windows.ControlCollection BottomRightContextualViews
		{
			get { return m_bottomContextualViews; }
		}

		public override System.Drawing.Icon Icon
		{
			get { return Properties.Resources.filter; }
		}

		public FilteringSegmentationOptionsView FilteringSegmentationOptionsView
		{
			get { return m_optionsView; }
		}

		/// <summary>
		/// A "BITMAP" attribute from the morphological partition tool's partition may already sit
		/// in the window data. It is pulled out before Attribute is assigned and put back at the
		/// same position afterwards, so the show/hide work done by the Attribute setter leaves it
		/// alone. For example, if it sits at index 2, it is removed and then reinserted at index 2.
		/// If IndexOf gives -1, nothing is removed or reinserted. A result without "BITMAP" sets
		/// Attribute to null, which only hides the previous result.
		/// </summary>
		private void OnComputeExecuted(object sender, IExecutionEventArgs e)
		{
			IObjectSet newObjectSet = e.Result as IObjectSet;
			IAttribute oldAttribute = null;
			int oldAttributeIndex = -1;

			if(m_morphologicalPartitionTool is MorphologicalPartitionTool &&
			   (m_morphologicalPartitionTool as MorphologicalPartitionTool).Partition != null &&
			   (m_morphologicalPartitionTool as MorphologicalPartitionTool).Partition.Attributes.ContainsKey(new LIString(m_automaticSpatialAttributeName)))
			{
				oldAttribute = (m_morphologicalPartitionTool as MorphologicalPartitionTool).Partition.Attributes[m_automaticSpatialAttributeName];
				oldAttributeIndex = m_currentWindow.Data.IndexOf(oldAttribute);
			}

			if(oldAttributeIndex > -1)
				m_currentWindow.Data.RemoveAt(oldAttributeIndex);

			if(newObjectSet != null && newObjectSet.Attributes.ContainsKey(new LIString(m_automaticSpatialAttributeName)))
				Attribute = newObjectSet.Attributes[m_automaticSpatialAttributeName];
			else
				Attribute = null;

			if(oldAttributeIndex > -1)
				m_currentWindow.Data.Insert(oldAttributeIndex, oldAttribute);
		}

		/// <summary>
		/// The sender is expected to be a FilteringSegmentationTool; every branch casts it without
		/// a null check.
		/// </summary>
		private void OnToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// Picks the options view help topic from the step. Band selection has two topics
			// depending on whether the multi-band threshold is on.
			if(e.PropertyName == "CurrentStep" ||
			   e.PropertyName == "MultiBandThreshold")
			{
				FilteringSegmentationTool ft = sender as FilteringSegmentationTool;

				switch(ft.CurrentStep)
				{
				case FilteringSegmentationStepEnum.BandSelection:
					if(ft.MultiBandThreshold)
						Helper.SetHelp(m_optionsView, "Documentation.FilterSegmentation.Step1-UA");
					else
						Helper.SetHelp(m_optionsView, "Documentation.FilterSegmentation.Step1-Auto");
					break;
				case FilteringSegmentationStepEnum.SingleBandThreshold:
					Helper.SetHelp(m_optionsView, "Documentation.FilterSegmentation.Step2-Auto");
					break;
				case FilteringSegmentationStepEnum.MultiBandThreshold:
					Helper.SetHelp(m_optionsView, "Documentation.FilterSegmentation.Step2-UA");
					break;
				case FilteringSegmentationStepEnum.PostProcessing:
					Helper.SetHelp(m_optionsView, "Documentation.FilterSegmentation.Step3");
					break;
				}
			}

			// On a step or band change, the preview is shown if visible. Quick help shows the
			// method-specific text only during the multi-band threshold step and the general text
			// otherwise. The Clear command and the undo link then follow the current method.
			if(e.PropertyName == "CurrentStep" ||
			   e.PropertyName == "SelectedBand")
			{
				if((sender as FilteringSegmentationTool).PreviewVisible)
					Application.MainForm.ActivatePanel(m_preview);

				if((sender as FilteringSegmentationTool).CurrentStep == FilteringSegmentationStepEnum.MultiBandThreshold)
				{
					ISegmentationTool tool = (sender as FilteringSegmentationTool).ColorSegmentationMethod;

					if(tool != null)
					{
						if(m_quickHelpTexts.ContainsKey(tool.GetType()))
							m_quickHelpView.Rtf = m_quickHelpTexts[tool.GetType()];
					}
				}
				else
				{
					m_quickHelpView.Rtf = Properties.Resources.Segmentation_QuickHelp;
				}

				m_clearCommand = CommandHelper.GetCommand((sender as FilteringSegmentationTool).ColorSegmentationMethod as ICommandContainer, "Clear");

				LinkUndoRedo();
			}
			else if(e.PropertyName == "PreviewVisible")
			{
				// Activate the view itself according to its visibility.

				if((sender as FilteringSegmentationTool).PreviewVisible)
				{
					Application.MainForm.ActivatePanel(m_preview);
				}
				else
				{
					Application.MainForm.ActivatePanel(m_quickHelpView);
				}
			}
			else if(e.PropertyName == "ColorSegmentationMethod")
			{
				ApplySettings();
				LinkUndoRedo();

				ISegmentationTool tool = (sender as FilteringSegmentationTool).ColorSegmentationMethod;

				if(tool != null)
				{
					if(m_quickHelpTexts.ContainsKey(tool.GetType()))
					{
						m_quickHelpView.Rtf = m_quickHelpTexts[tool.GetType()];
						Application.MainForm.ActivatePanel(m_quickHelpView);
					}
				}

				m_clearCommand = CommandHelper.GetCommand(tool as ICommandContainer, "Clear");
			}
		}

		/// <summary>
		/// A null attribute is ignored. Showing adds the attribute to the window data at most once;
		/// hiding removes it.
		/// </summary>
		private void ShowObjectSet(IAttribute attribute,
		                           bool show)
		{
			if(attribute == null)
				return;

			if(show)
			{
				if(attribute is IDrawable)
				{
					IDrawable drawable = attribute as IDrawable;
					IGraphicPropertiesCollection graphicPropsCol = (attribute as IDrawable).GraphicPropertiesCollection;
					// Replaces the attribute's standard graphic properties with a clone of the
					// defaults, so each shown result starts with default styling and later edits
					// do not change the defaults.
					graphicPropsCol[graphicPropsCol.IndexOf(graphicPropsCol.Find<IStandardProperties>())] = (IStandardProperties)(Application.Settings.Drawing.DefaultStandardProperties as System.ICloneable).Clone();
				}

				if(!m_currentWindow.Data.Contains(attribute))
				{
					m_currentWindow.Data.Add(attribute);
				}
			}
			else
			{
				m_currentWindow.Data.Remove(attribute);
			}
		}

		/// <summary>
		/// Returns null when there is no window or its first data item is not an Image. Otherwise
		/// it returns the tool stored on that image, creating and storing one on first access.
		/// </summary>
		private Aphelion4.Tools.FilteringSegmentationTool FilteringSegmentationTool
		{
			get
			{
				if(m_currentWindow == null || m_currentWindow.Data.Count == 0 || !(m_currentWindow.Data[0] is Image))
					return null;

				Image im = m_currentWindow.Data[0] as Image;
				FilteringSegmentationTool result = ExtendedPropertiesHelper.Value[im, new LIString(m_filteringSegmentationToolPropertyName)] as FilteringSegmentationTool;

				if(result == null)
				{
					result = new FilteringSegmentationTool(this);
					ExtendedPropertiesHelper.SetValue(im, new LIString(m_filteringSegmentationToolPropertyName), result, default(ExtendedPropertyFeaturesEnum));
					result.Data = im;
				}

				return result;
			}
			// Detaches the previous tool (Compute handler, window and data) before storing the new
			// one. Assigning null removes the key, so the next read builds a fresh tool.
			set
			{
				if(m_currentWindow == null || m_currentWindow.Data.Count == 0 || !(m_currentWindow.Data[0] is Image))
					return;

				Image im = m_currentWindow.Data[0] as Image;
				FilteringSegmentationTool oldTool = ExtendedPropertiesHelper.Value[im, new LIString(m_filteringSegmentationToolPropertyName)] as FilteringSegmentationTool;

				if(oldTool != null)
				{
					oldTool.Commands.Compute.Executed -= OnComputeExecuted;
					oldTool.Window = null;
					oldTool.Data = null;
				}

				if(value != null)
					ExtendedPropertiesHelper.SetValue(im, new LIString(m_filteringSegmentationToolPropertyName), value, default(ExtendedPropertyFeaturesEnum));
				else
					(im as IExtendedPropertiesContainer).ExtendedProperties.Remove(new LIString(m_filteringSegmentationToolPropertyName));
			}
		}

		private Jaltevio.Windows.IWindow CurrentWindow
		{
			get { return m_currentWindow; }
			// Order matters: the old tool is detached while m_currentWindow still points at the
			// old window, because the getter resolves the tool through that window.
			set
			{
				Jaltevio.Library.TraceManager.Trace("--> ObjectExtraction.CurrentWindow_set", 1, "ObjectExtraction");

				if(m_currentWindow != null)
				{
					FilteringSegmentationTool oldTool = FilteringSegmentationTool;

					if(oldTool != null)
					{
						oldTool.PropertyChanged -= OnToolPropertyChanged;
						oldTool.Commands.Compute.Executed -= OnComputeExecuted;
						oldTool.Window = null;

						// Records the image's modification time as the tool leaves, so a later
						// visit can tell whether the image changed meanwhile.
						if(oldTool.Data is Image)
							oldTool.DataLastModificationDate = (oldTool.Data as Image).LastModificationDate;
					}

					Application.Settings.ObjectExtraction.PropertyChanged -= OnObjectExtractionSettingsPropertyChanged;
				}

				m_currentWindow = value;
				FilteringSegmentationTool newTool = FilteringSegmentationTool;

				if(m_currentWindow != null && newTool != null)
				{
					// The image was modified after this tool last saw it. For example, a stored
					// time T1 against a current T2 later than T1 discards the tool and builds a
					// new one from the current image.
					if(newTool.Data is Image && newTool.DataLastModificationDate < (newTool.Data as Image).LastModificationDate)
					{
						FilteringSegmentationTool = null;
						newTool = FilteringSegmentationTool;
					}

					// Shows the window's existing automatic attribute, if any, before the views
					// are bound to the tool.
					ShowObjectSet(Attribute, true);

					newTool.Window = m_currentWindow;
					m_colorSegmentationPalette[1] = newTool.ColorSegmentationMaskColor;
					m_optionsView.FilteringSegmentationTool = newTool;
					m_preview.FilteringSegmentationTool = newTool;

					newTool.Commands.Compute.Executed += OnComputeExecuted;
					newTool.PropertyChanged += OnToolPropertyChanged;

					// A tool that has gone past the Undefined step brings the preview forward
					// right away.
					if(newTool.CurrentStep > FilteringSegmentationStepEnum.Undefined)
						Application.MainForm.ActivatePanel(m_preview);

					Application.Settings.ObjectExtraction.PropertyChanged += OnObjectExtractionSettingsPropertyChanged;
				}
				else
				{
					m_optionsView.FilteringSegmentationTool = null;
					m_preview.FilteringSegmentationTool = null;
				}

				// Runs in every case, so the undo stack is cleared when no tool is active.
				LinkUndoRedo();
				Jaltevio.Library.TraceManager.Trace("<-- ObjectExtraction.CurrentWindow_set", 1, "ObjectExtraction");
			}
		}

		/// <summary>
		/// The getter returns the window's default automatic attribute. The setter publishes a new
		/// segmentation result into that slot.
		/// </summary>
		private IAttribute Attribute
		{
			get { return Helper.GetDefaultAutomaticAttribute(m_currentWindow); }

			set
			{
				Jaltevio.Library.TraceManager.Trace("--> ObjectExtraction.ObjectSet_set", 1, "ObjectExtraction");

				ISpatialAttribute oldAttribute = Helper.GetDefaultAutomaticAttribute(m_currentWindow);

				// An attribute that is not in the current window's data is treated as absent, so
				// nothing is hidden and the result is registered as a new set.
				if(oldAttribute != null && m_currentWindow != null && !m_currentWindow.Data.Contains(oldAttribute))
					// The current window was changed. The attribute that represents the segmentation result of that window changed as well.
					oldAttribute = null;

				if(oldAttribute != null)
				{
					ShowObjectSet(oldAttribute, false);
				}

				if(value != null)
				{
					(value.ObjectSet as ObjectSet).MustBeSaved = true;

					if(oldAttribute != null)
					{
						LIString name = oldAttribute.Name;
						IObjectSet oldObjectSet = oldAttribute.ObjectSet;

						// The existing object set keeps its identity and takes the new contents,
						// so anything holding that set sees the new result.
						Jaltevio.ObjectSets.Utility.Functions.Copy(value.ObjectSet, oldObjectSet);

						// To call Object.Saved_set.

						(oldObjectSet as ObjectSet).Saved = false;
						// Looked up again by name, because after the copy the old object set may
						// hold a different attribute instance.
						oldAttribute = oldObjectSet.Attributes[name] as ISpatialAttribute;
						ShowObjectSet(oldAttribute, true);
					}
					else
					{
						// With no existing automatic set, the new object set itself becomes the
						// window's automatic set.
						Application.Project.SetAutomaticObjectSet(m_currentWindow, value.ObjectSet);
						ShowObjectSet(value, true);
					}
				}
				Jaltevio.Library.TraceManager.Trace("<-- ObjectExtraction.ObjectSet_set", 1, "ObjectExtraction");
			}
		}

		/// <summary>
		/// The base class runs first, then the activity rebinds to the new item's image window, or
		/// to none.
		/// </summary>
		protected override void OnCurrentMultiImageViewItemChanged(Jaltevio.Images.MultiImageView.Item previousItem,
		                                                           Jaltevio.Images.MultiImageView.Item newItem)
		{
			base.OnCurrentMultiImageViewItemChanged(previousItem, newItem);
			CurrentWindow = newItem != null ? newItem.ImageViewWindow : null;
		}

		/// <summary>
		/// Only images are handled. Their tool is detached and its key removed so the tool no
		/// longer points at the closed image or its window.
		/// </summary>
		private void OnProjectImageClosed(object sender, ICollectionEventArgs e)
		{
			if(e.Item is IImage)
			{
				FilteringSegmentationTool tool = ExtendedPropertiesHelper.Value[e.Item, new LIString(m_filteringSegmentationToolPropertyName)] as FilteringSegmentationTool;

				if(tool != null)
				{
					tool.Commands.Compute.Executed -= OnComputeExecuted;
					tool.Window = null;
					tool.Data = null;

					(e.Item as IExtendedPropertiesContainer).ExtendedProperties.Remove(new LIString(m_filteringSegmentationToolPropertyName));
				}
			}
		}

		/// <summary>
		/// The current attribute is hidden only when it belongs to the previous set. The new set's
		/// "BITMAP" attribute is shown if it has one.
		/// </summary>
		protected override void OnCurrentAutomaticObjectSetChanged(IObjectSet previousObjectSet,
		                                                           IObjectSet newObjectSet)
		{
			if(Attribute != null && Attribute.ObjectSet == previousObjectSet)
				ShowObjectSet(Attribute, false);

			if(newObjectSet.Attributes.ContainsKey(new LIString(m_automaticSpatialAttributeName)))
				ShowObjectSet(newObjectSet.Attributes[m_automaticSpatialAttributeName], true);
		}

		private void OnObjectExtractionSettingsPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			ApplySettings();
		}

		/// <summary>
		/// Settings reach only the method selected in the current window's tool; the other tools
		/// keep older values until they are selected. Colour space is set only in the constructor.
		/// </summary>
		private void ApplySettings()
		{
			FilteringSegmentationTool ft = FilteringSegmentationTool;
			ISegmentationTool tool = ft != null ? ft.ColorSegmentationMethod : null;

			if(tool == null)
				return;

			tool.Graph = (PredefinedNgbGraphEnum)Enum.Parse(typeof(PredefinedNgbGraphEnum), Application.Settings.ObjectExtraction.Connectivity.ToString());
			tool.FillHoles = Application.Settings.ObjectExtraction.FillHoles;
			tool.ConnectedToSeedsOnly = Application.Settings.ObjectExtraction.ConnectedToSeedsOnly;

			if(tool is IColorIntervalThresholdTool)
			{
				(tool as IColorIntervalThresholdTool).ColorEstimationMethod = Application.Settings.ObjectExtraction.ColorEstimationMethod;
				(tool as IColorIntervalThresholdTool).ColorEstimationWindowSize = Application.Settings.ObjectExtraction.ColorEstimationWindowSize;
			}
			else if(tool is IColorDistanceThresholdTool)
			{
				(tool as IColorDistanceThresholdTool).ColorEstimationMethod = Application.Settings.ObjectExtraction.ColorEstimationMethod;
				(tool as IColorDistanceThresholdTool).ColorEstimationWindowSize = Application.Settings.ObjectExtraction.ColorEstimationWindowSize;
			}
			else if(tool is RegionGrowingTool)
			{
				(tool as RegionGrowingTool).AdaptiveColors = Application.Settings.ObjectExtraction.RegionGrowingAdaptiveColors;
			}
		}

		/// <summary>
		/// The main form's undo stack points at the selected method's stack only in the multi-band
		/// threshold step; in any other case it is set to null.
		/// </summary>
		private void LinkUndoRedo()
		{
			FilteringSegmentationTool ft = FilteringSegmentationTool;

			if(ft != null && ft.CurrentStep == FilteringSegmentationStepEnum.MultiBandThreshold && ft.ColorSegmentationMethod != null)
				Application.MainForm.UndoableActionStack = (ft.ColorSegmentationMethod as IUndoableActionProvider).UndoableActionStack;
			else
				Application.MainForm.UndoableActionStack = null;
		}

		public ISegmentationTool ColorIntervalThresholdTool
		{
			get { return m_colorIntervalThresholdTool; }
		}

		public ISegmentationTool ColorDistanceThresholdTool
		{
			get { return m_colorDistanceThresholdTool; }
		}

		public ISegmentationTool RegionGrowingTool
		{
			get { return m_regionGrowingTool; }
		}

		public ISegmentationTool MorphologicalPartitionTool
		{
			get { return m_morphologicalPartitionTool; }
		}

		internal Image ColorSegmentationIm
		{
			get { return m_colorSegmentationIm; }
		}

		/// <summary>
		/// Key under which each image stores its FilteringSegmentationTool.
		/// </summary>
		private const string m_filteringSegmentationToolPropertyName = "Internal.ImageView.FilteringSegmentationTool";
		/// <summary>
		/// Name of the spatial attribute read from result and automatic object sets.
		/// </summary>
		private const string m_automaticSpatialAttributeName = "BITMAP";

		/// <summary>
		/// Does nothing when the region growing tool has no window. Redraws are suspended until the
		/// using block ends, so seed changes appear together.
		/// </summary>
		private void OnRegionGrowingToolCommandExecuting(object sender, IExecutionEventArgs e)
		{
			if(m_regionGrowingTool.Window == null)
				return;

			using(new Jaltevio.System.SuspendUpdateRestorer(m_regionGrowingTool.Window as ISuspendUpdate))
			{
				string commandStr = ((sender as ICommand).Name.Value as string);
				// Keeps the text after the last dot. For example, "A.B.AddBackgroundSeed" becomes
				// "AddBackgroundSeed"; a name without a dot stays whole.
				commandStr = commandStr.Substring(commandStr.LastIndexOf('.') + 1);

				int x, y;
				// The arguments are taken as mouse coordinates in window space; GetSeed converts
				// them to data space.
				x = (e.Args as System.Windows.Forms.MouseEventArgs).X;
				y = (e.Args as System.Windows.Forms.MouseEventArgs).Y;

				// The first foreground seed first clears all existing seeds through the current
				// Clear command, which may ask for confirmation.
				if(commandStr == "AddFirstForegroundSeed")
				{
					int nSeeds = (m_regionGrowingTool as RegionGrowingTool).ForegroundSeeds.Count + (m_regionGrowingTool as RegionGrowingTool).BackgroundSeeds.Count;

					if(nSeeds > 0)
					{
						m_clearCommand.Execute(nSeeds, null);
						nSeeds = (m_regionGrowingTool as RegionGrowingTool).ForegroundSeeds.Count + (m_regionGrowingTool as RegionGrowingTool).BackgroundSeeds.Count;

						// Seeds remain when the clear was refused. The event is then marked
						// handled and no seed is added.
						if(nSeeds > 0)
						{
							e.Handled = true;
							return;
						}
					}

					// After a successful clear, the click is handled like a normal foreground
					// seed.
					commandStr = "AddForegroundSeed";
				}

				if(commandStr == "AddForegroundSeed" || commandStr == "AddBackgroundSeed")
				{
					RectangleF seed = GetSeed(x, y);

					if(commandStr == "AddForegroundSeed")
						(m_regionGrowingTool as RegionGrowingTool).ForegroundSeeds.Add(seed);
					else
						(m_regionGrowingTool as RegionGrowingTool).BackgroundSeeds.Add(seed);

					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Builds a square seed seedSize pixels wide around the clicked data pixel, using the
		/// truncated data coordinates. For example, with seedSize 5 halfSize is 2, so a click
		/// mapped to (10.7, 4.2) becomes (10, 4) and yields 8, 2, 13, 7. An even size such as 4
		/// gives halfSize 1, putting one more pixel after the centre than before it.
		/// </summary>
		private RectangleF GetSeed(int x,
		                           int y)
		{
			int seedSize = Application.Settings.ObjectExtraction.RegionGrowingSeedSize;
			int halfSize = (seedSize - 1) / 2;

			PointD screenPt = new PointD(x, y);
			PointD dataPt = new PointD();
			(m_regionGrowingTool.Window as Jaltevio.Windows.ISpatialDataView).WindowToData(screenPt, ref dataPt);

			RectangleF seed = new RectangleF((float)((int)dataPt.X - halfSize),
			                                 (float)((int)dataPt.Y - halfSize),
			                                 (float)((int)dataPt.X - halfSize + seedSize),
			                                 (float)((int)dataPt.Y - halfSize + seedSize));

			return seed;
		}

		/// <summary>
		/// Reacts only to the Clear command of the current method. Refusing the prompt sets
		/// Handled, which leaves the seeds in place for the caller to detect.
		/// </summary>
		private void OnClearCommandExecuting(object sender, IExecutionEventArgs e)
		{
			if(!ReferenceEquals(sender, m_clearCommand))
				return;

			if(ConfirmClear)
			{
				System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show(Jaltevio.Library.LocalizedString("Aphelion4.ObjectExtraction.Erase the current segmentation ?"), Application.AssemblyProduct, System.Windows.Forms.MessageBoxButtons.OKCancel);

				if(res != System.Windows.Forms.DialogResult.OK)
					e.Handled = true;
			}
		}

		private bool ConfirmClear
		{
			get
			{
				// Returns false when the method has no undoable action stack. It asks for
				// confirmation only when LastUndoneActionIndex is above 1; an index of 0 or 1
				// clears without a prompt.
				IUndoableActionProvider undoableComputation = FilteringSegmentationTool.ColorSegmentationMethod as IUndoableActionProvider;
				return undoableComputation != null && undoableComputation.UndoableActionStack != null && undoableComputation.UndoableActionStack.LastUndoneActionIndex > 1;
			}
		}
	}
}
