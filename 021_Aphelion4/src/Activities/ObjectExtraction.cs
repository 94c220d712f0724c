/*
 * Runs an object-extraction activity in which each image gets its own filtering and segmentation
 * workflow, stored on the image and reused whenever its window becomes current again. Changing the
 * current multi-image view item sets CurrentWindow. That setter detaches handlers from the tool of
 * the window being left, then binds the new window's tool to the options view and preview and
 * subscribes to its events. Changes to the tool's properties drive the quick help text, which
 * panel is active, the cached Clear command and the main form's undo stack. Compute results become
 * the window's automatic object set through the Attribute setter. The four segmentation tools are
 * built once in the constructor, take their settings from the application settings, and three of
 * them fall back to a dummy tool if their constructor throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.Commands;
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.Images.Color.Segmentation;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.Windows;
using Aphelion4.Controls;
using Aphelion4.Properties;
using Aphelion4.Tools;
using Image = Jaltevio.Images.Image;

namespace Aphelion4.Activities
{
    public class ObjectExtraction : Activity
    {
        //Objects declarations
        #region Declarations

        #region Fields

        //Fields
        private IWindow m_currentWindow = null;

        /// <summary>
        /// Segmentation methods shared by every image's workflow. They are built once in the
        /// constructor and handed out through the public properties below. Any of the last three
        /// may be a DummyColorSegmentationTool if its constructor threw.
        /// </summary>
        private ISegmentationTool m_colorIntervalThresholdTool;
        private ISegmentationTool m_colorDistanceThresholdTool;
        private ISegmentationTool m_regionGrowingTool;
        private ISegmentationTool m_morphologicalPartitionTool;

        /// <summary>
        /// A labelled image with a two-entry palette. Entry 0 is opaque black and entry 1 is the
        /// mask color. Entry 1 starts from the settings and is overwritten with the tool's
        /// ColorSegmentationMaskColor each time a window with a tool becomes current.
        /// </summary>
        private Image m_colorSegmentationIm;
        private Palette m_colorSegmentationPalette;

        /// <summary>
        /// Returned by the contextual-view overrides: the top collection holds the options view,
        /// the bottom one holds the quick help followed by the preview.
        /// </summary>
        private ControlCollection m_topContextualViews = new ControlCollection();
        private ControlCollection m_bottomContextualViews = new ControlCollection();
        private QuickHelpView m_quickHelpView = new QuickHelpView(Resources.Segmentation_QuickHelp, "ObjectExtraction");
        private FilteringSegmentationOptionsView m_optionsView = new FilteringSegmentationOptionsView();
        private FilteringSegmentationPreview m_preview = new FilteringSegmentationPreview();
        /// <summary>
        /// Quick help RTF keyed by the concrete segmentation tool type; filled with four entries in
        /// the constructor. Lookups use GetType and are guarded by ContainsKey, so a dummy tool's
        /// type leaves the current help text unchanged.
        /// </summary>
        private Dictionary<Type, string> m_quickHelpTexts = new Dictionary<Type, string>();

        /// <summary>
        /// The "Clear" command of the selected segmentation method. It is refreshed whenever the
        /// step, band or method changes. OnClearCommandExecuting confirms only for this command,
        /// and region growing uses it to drop existing seeds.
        /// </summary>
        private ICommand m_clearCommand = null;

        /// <summary>
        /// Extended-property key under which each image stores its FilteringSegmentationTool, so a
        /// window showing the same image gets back the same tool and step state.
        /// </summary>
        private const string m_filteringSegmentationToolPropertyName = "Internal.ImageView.FilteringSegmentationTool";
        /// <summary>
        /// Name of the attribute read from object sets and partitions as the spatial result to
        /// display.
        /// </summary>
        private const string m_automaticSpatialAttributeName = "BITMAP";
        #endregion

        public override ControlCollection TopRightContextualViews
        {
            get { return m_topContextualViews; }
        }

        public override ControlCollection BottomRightContextualViews
        {
            get { return m_bottomContextualViews; }
        }

        public override Icon Icon
        {
            get { return Resources.filter; }
        }

        #endregion

        //public properties
        #region Public Properties
        public FilteringSegmentationOptionsView FilteringSegmentationOptionsView
        {
            get { return m_optionsView; }
        }
        #endregion

        //private methods
        #region Private Methods

        private void OnComputeExecuted(object sender, IExecutionEventArgs e)
        {
            // Runs after the current tool's Compute command. If the morphological partition has a
            // BITMAP attribute that sits in the window data, that attribute is removed first and
            // reinserted at the same index after the result is installed. For example, if it sat
            // at index 2, it returns to index 2 rather than moving as other items are removed and
            // added.
            Jaltevio.ObjectSets.IObjectSet output = e.Result as Jaltevio.ObjectSets.IObjectSet;
            Jaltevio.ObjectSets.IAttribute tmpAutomaticObjectsAttribute = null;
            int index = -1;
            // index stays -1 unless the partition attribute is found in the window data. Only then
            // does the remove and reinsert happen.
            if (m_morphologicalPartitionTool is Jaltevio.Images.Color.Segmentation.MorphologicalPartitionTool)
            {
                if ((m_morphologicalPartitionTool as Jaltevio.Images.Color.Segmentation.MorphologicalPartitionTool).Partition != null
                   && (m_morphologicalPartitionTool as Jaltevio.Images.Color.Segmentation.MorphologicalPartitionTool).Partition.Attributes.ContainsKey(new LIString(m_automaticSpatialAttributeName)))
                {
                    tmpAutomaticObjectsAttribute = (m_morphologicalPartitionTool as Jaltevio.Images.Color.Segmentation.MorphologicalPartitionTool).Partition.Attributes[m_automaticSpatialAttributeName];
                    index = m_currentWindow.Data.IndexOf(tmpAutomaticObjectsAttribute);
                }
            }
            if(index > -1)
            {
                m_currentWindow.Data.RemoveAt(index);
            }
            // A result that is not an object set, or that has no BITMAP attribute, sets Attribute
            // to null. That hides the previous result and installs nothing.
            if (output != null && output.Attributes.ContainsKey(new LIString(m_automaticSpatialAttributeName)))
            {
                Attribute = output.Attributes[m_automaticSpatialAttributeName];
            }
            else
            {
                Attribute = null;
            }
            if (index > -1)
            {
                m_currentWindow.Data.Insert(index, tmpAutomaticObjectsAttribute);
            }
        }

        /// <summary>
        /// Reacts only to the property names tested below. A "CurrentStep" change runs both the
        /// help-topic block and the quick-help/undo block.
        /// </summary>
        private void OnToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentStep" || e.PropertyName == "MultiBandThreshold")
            {
                // The cast relies on this handler being subscribed only to
                // FilteringSegmentationTool instances, which the CurrentWindow setter does.
                FilteringSegmentationTool tool = sender as FilteringSegmentationTool;

                switch (tool.CurrentStep)
                {
                    case FilteringSegmentationStepEnum.BandSelection:
                        // In the band-selection step, the help topic depends on whether multi-band
                        // thresholding is switched on.
                        if (tool.MultiBandThreshold)
                        {
                            Helper.SetHelp(m_optionsView, "Documentation.FilterSegmentation.Step1-UA");
                        }
                        else
                        {
                            Helper.SetHelp(m_optionsView, "Documentation.FilterSegmentation.Step1-Auto");
                        }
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
                    default:
                        break;
                }
            }

            // Step and band changes re-show the preview when it is visible. They also pick the
            // quick help text, re-fetch the Clear command of the selected method and rebind
            // undo/redo.
            if (e.PropertyName == "CurrentStep" || e.PropertyName == "SelectedBand")
            {
                if ((sender as FilteringSegmentationTool).PreviewVisible)
                    Application.MainForm.ActivatePanel(m_preview);

                // Method-specific help is shown only during the multi-band threshold step. Every
                // other step returns to the general segmentation help.
                if ((sender as FilteringSegmentationTool).CurrentStep == FilteringSegmentationStepEnum.MultiBandThreshold)
                {
                    ISegmentationTool colorSegmentationMethod = (sender as FilteringSegmentationTool).ColorSegmentationMethod;
                    if (colorSegmentationMethod != null && m_quickHelpTexts.ContainsKey(colorSegmentationMethod.GetType()))
                        m_quickHelpView.Rtf = m_quickHelpTexts[colorSegmentationMethod.GetType()];
                }
                else
                {
                    m_quickHelpView.Rtf = Resources.Segmentation_QuickHelp;
                }

                m_clearCommand = CommandHelper.GetCommand((sender as FilteringSegmentationTool).ColorSegmentationMethod as ICommandContainer, "Clear");

                // Undo/redo follows the step, because LinkUndoRedo binds the method's stack only
                // during MultiBandThreshold.
                LinkUndoRedo();
            }
            else if (e.PropertyName == "PreviewVisible")
            {
                if ((sender as FilteringSegmentationTool).PreviewVisible)
                    Application.MainForm.ActivatePanel(m_preview);
                else
                    Application.MainForm.ActivatePanel(m_quickHelpView);
            }
            else if (e.PropertyName == "ColorSegmentationMethod")
            {
                // Apply changes
                ApplySettings();
                // New Undo & Redo
                LinkUndoRedo();

                // The new method has already received the current settings through ApplySettings
                // above. The help panel is switched only when the method's type has a registered
                // text.
                ISegmentationTool colorSegmentationMethod = (sender as FilteringSegmentationTool).ColorSegmentationMethod;
                if (colorSegmentationMethod != null && m_quickHelpTexts.ContainsKey(colorSegmentationMethod.GetType()))
                {
                    m_quickHelpView.Rtf = m_quickHelpTexts[colorSegmentationMethod.GetType()];
                    Application.MainForm.ActivatePanel(m_quickHelpView);
                }

                m_clearCommand = CommandHelper.GetCommand(colorSegmentationMethod as ICommandContainer, "Clear");
            }
        }
        #endregion
        //Private Methods

        #region Objects handling

        private void ShowObjectSet(Jaltevio.ObjectSets.IAttribute attribute, bool show)
        {
            // Showing resets the attribute's standard graphic properties to a clone of the
            // application defaults and adds it to the window data if absent, so showing twice adds
            // no duplicate. Hiding removes it. A null attribute does nothing.
            if (attribute is null)
                return;

            if (show)
            {
                if (attribute is IDrawable)
                {
                    IGraphicPropertiesCollection graphicPropertiesCollection = ((IDrawable)attribute).GraphicPropertiesCollection;
                    // The matching IStandardProperties entry is replaced in place by a clone, so
                    // the attribute does not hold the settings' own instance.
                    graphicPropertiesCollection[graphicPropertiesCollection.IndexOf(graphicPropertiesCollection.Find<IStandardProperties>())] = (IStandardProperties)(Application.Settings.Drawing.DefaultStandardProperties as ICloneable).Clone();
                }
                if (!m_currentWindow.Data.Contains(attribute))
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
        /// The setter's order matters. FilteringSegmentationTool reads m_currentWindow, so the old
        /// tool must be detached before the field changes, and the new tool fetched after.
        /// </summary>
        private IWindow CurrentWindow
        {
            get { return m_currentWindow; }
            set
            {
                Library.TraceManager.Trace("--> ObjectExtraction.CurrentWindow_set", 1, "ObjectExtraction");

                if (m_currentWindow != null)
                {
                    // Leaving a window: unsubscribe from its tool, unbind the tool from the window
                    // and record the image's modification date so later edits can be detected.
                    FilteringSegmentationTool filteringSegmentationTool = FilteringSegmentationTool;
                    if (filteringSegmentationTool != null)
                    {
                        // Detach from FilteringSegmentationTool events
                        filteringSegmentationTool.PropertyChanged -= new PropertyChangedEventHandler(OnToolPropertyChanged);
                        // Removal works with a new delegate instance because delegates compare
                        // equal by target and method.
                        filteringSegmentationTool.Commands.Compute.Executed -= new ExecutionEventHandler(OnComputeExecuted);

                        // Detach from FilteringSegmentationTool
                        filteringSegmentationTool.Window = null;

                        if (filteringSegmentationTool.Data is Image)
                        {
                            filteringSegmentationTool.DataLastModificationDate = (filteringSegmentationTool.Data as Image).LastModificationDate;
                        }
                    }
                    // Settings changes are followed only while a window with a tool is current.
                    // The handler is re-added below just in that case.
                    Application.Settings.ObjectExtraction.PropertyChanged -= new PropertyChangedEventHandler(OnObjectExtractionSettingsPropertyChanged);
                }

                m_currentWindow = value;

                FilteringSegmentationTool tool = FilteringSegmentationTool;
                if (m_currentWindow != null && tool != null)
                {
                    // If filtering is not up to date, re-create the tool
                    if (tool.Data is Image && tool.DataLastModificationDate < (tool.Data as Image).LastModificationDate)
                    {
                        FilteringSegmentationTool = null;
                        tool = FilteringSegmentationTool;
                    }

                    // Makes the associated result visible
                    ShowObjectSet(Attribute, true);

                    // Set new view and data
                    tool.Window = m_currentWindow;

                    // Palette entry 1 is the foreground label color; entry 0 stays black.
                    m_colorSegmentationPalette[1] = tool.ColorSegmentationMaskColor;

                    // Spread new view and data to sub-controls
                    m_optionsView.FilteringSegmentationTool = tool;
                    m_preview.FilteringSegmentationTool = tool;

                    tool.Commands.Compute.Executed += new ExecutionEventHandler(OnComputeExecuted);
                    tool.PropertyChanged += new PropertyChangedEventHandler(OnToolPropertyChanged);

                    // The comparison relies on the declared order of the step enum. Any step after
                    // band selection opens the preview.
                    if (tool.CurrentStep > FilteringSegmentationStepEnum.BandSelection)
                    {
                        Application.MainForm.ActivatePanel(m_preview);
                    }

                    // Merge settings
                    Application.Settings.ObjectExtraction.PropertyChanged += new PropertyChangedEventHandler(OnObjectExtractionSettingsPropertyChanged);
                }
                else
                {
                    // Spread new view and data to sub-controls
                    m_optionsView.FilteringSegmentationTool = null;
                    m_preview.FilteringSegmentationTool = null;
                }

                // Called on both branches, so an undo stack from the previous window does not stay
                // attached to the main form.
                LinkUndoRedo();

                Library.TraceManager.Trace("<-- ObjectExtraction.CurrentWindow_set", 1, "ObjectExtraction");
            }
        }

        /// <summary>
        /// The getter reads the window's default automatic attribute. The setter hides the current
        /// one if it is in the window data. A non-null value is then either copied into the
        /// existing automatic object set, marked unsaved and shown again, or registered as the
        /// window's automatic object set and shown. A null value only hides.
        /// </summary>
        private IAttribute Attribute
        {
            get
            {
                return Helper.GetDefaultAutomaticAttribute(m_currentWindow);
            }
            set
            {
                Library.TraceManager.Trace("--> ObjectExtraction.ObjectSet_set", 1, "ObjectExtraction");

                ISpatialAttribute objectSet = Helper.GetDefaultAutomaticAttribute(m_currentWindow);

                // A default attribute that is not in the window data counts as absent. Nothing is
                // hidden, and the new value's object set gets registered as a new one.
                if (objectSet != null && m_currentWindow != null && !m_currentWindow.Data.Contains(objectSet))
                {
                    objectSet = null;
                }

                if (objectSet != null)
                {
                    // Hide old result
                    ShowObjectSet(objectSet, false);
                }

                // The incoming object set is flagged to be saved before it is either copied or
                // registered.
                if (value != null)
                {
                    (value.ObjectSet as Jaltevio.ObjectSets.ObjectSet).MustBeSaved = true;
                    if (objectSet != null)
                    {
                        // The existing object set instance stays the project's automatic set.
                        // After the copy, the attribute is looked up again by its old name in that
                        // set and shown.
                        LIString name = objectSet.Name;
                        Jaltevio.ObjectSets.IObjectSet newObjectSet = objectSet.ObjectSet;
                        Jaltevio.ObjectSets.Utility.Functions.Copy(value.ObjectSet, newObjectSet);
                        (newObjectSet as Jaltevio.ObjectSets.ObjectSet).Saved = false;
                        objectSet = newObjectSet.Attributes[name] as ISpatialAttribute;
                        ShowObjectSet(objectSet, true);
                    }
                    else
                    {
                        Application.Project.SetAutomaticObjectSet(m_currentWindow, value.ObjectSet);
                        ShowObjectSet(value, true);
                    }
                }

                Library.TraceManager.Trace("<-- ObjectExtraction.ObjectSet_set", 1, "ObjectExtraction");
            }
        }

        #region FilteringSegmentationTool

        /// <summary>
        /// The getter returns null unless the current window's first data item is an Image.
        /// Otherwise it creates the tool on first access, stores it on the image and binds it to
        /// that image, so later calls return the same tool. The setter detaches any stored tool
        /// from its Compute handler, window and data, then stores the new value or removes the
        /// property when the value is null.
        /// </summary>
        private FilteringSegmentationTool FilteringSegmentationTool
        {
            get
            {
                // Only the first data item is checked, so the tool belongs to the window's base
                // image.
                if (m_currentWindow is null || m_currentWindow.Data.Count == 0 || !(m_currentWindow.Data[0] is Image))
                    return null;

                Image input = m_currentWindow.Data[0] as Image;
                FilteringSegmentationTool tool = ExtendedPropertiesHelper.Value[input, new LIString(m_filteringSegmentationToolPropertyName)] as FilteringSegmentationTool;
                if (tool is null)
                {
                    tool = new FilteringSegmentationTool(this);
                    ExtendedPropertiesHelper.SetValue(input, new LIString(m_filteringSegmentationToolPropertyName), tool, ExtendedPropertyFeaturesEnum.None);
                    tool.Data = input;
                }
                return tool;
            }
            set
            {
                if (m_currentWindow is null || m_currentWindow.Data.Count == 0 || !(m_currentWindow.Data[0] is Image))
                    return;

                Image input = m_currentWindow.Data[0] as Image;
                FilteringSegmentationTool tool = ExtendedPropertiesHelper.Value[input, new LIString(m_filteringSegmentationToolPropertyName)] as FilteringSegmentationTool;
                if (tool != null)
                {
                    // Only the Compute handler is removed here; the PropertyChanged handler is
                    // removed in the CurrentWindow setter.
                    tool.Commands.Compute.Executed -= new ExecutionEventHandler(OnComputeExecuted);
                    tool.Window = null;
                    tool.Data = null;
                }

                if (value != null)
                    ExtendedPropertiesHelper.SetValue(input, new LIString(m_filteringSegmentationToolPropertyName), value, ExtendedPropertyFeaturesEnum.None);
                else
                    ((IExtendedPropertiesContainer)input).ExtendedProperties.Remove(new LIString(m_filteringSegmentationToolPropertyName));
            }
        }

        #endregion

        #endregion

        //protected methods
        #region Protected Methods

        protected override void OnCurrentMultiImageViewItemChanged(Jaltevio.Images.MultiImageView.Item previousItem, Jaltevio.Images.MultiImageView.Item newItem)
        {
            base.OnCurrentMultiImageViewItemChanged(previousItem, newItem);
            // A null item sets CurrentWindow to null, which detaches the current tool and clears
            // the sub-views.
            CurrentWindow = (newItem != null) ? newItem.ImageViewWindow : null;
        }

        /// <summary>
        /// Subscribed in the constructor to removals from the project's image collection. It tears
        /// down the tool stored on the removed image with the same steps as the
        /// FilteringSegmentationTool setter, then removes the property.
        /// </summary>
        void OnProjectImageClosed(object sender, ICollectionEventArgs e)
        {
            if (e.Item is IImage)
            {
                FilteringSegmentationTool tool = ExtendedPropertiesHelper.Value[e.Item, new LIString(m_filteringSegmentationToolPropertyName)] as FilteringSegmentationTool;
                if (tool != null)
                {
                    tool.Commands.Compute.Executed -= new ExecutionEventHandler(OnComputeExecuted);
                    tool.Window = null;
                    tool.Data = null;
                    (e.Item as IExtendedPropertiesContainer).ExtendedProperties.Remove(new LIString(m_filteringSegmentationToolPropertyName));
                }
            }
        }

        /// <summary>
        /// Hides the displayed attribute when it belongs to the object set being replaced, then
        /// shows the new set's BITMAP attribute if it has one.
        /// </summary>
        protected override void OnCurrentAutomaticObjectSetChanged(Jaltevio.ObjectSets.IObjectSet previousObjectSet, Jaltevio.ObjectSets.IObjectSet newObjectSet)
        {
            if (Attribute != null && Attribute.ObjectSet == previousObjectSet)
                ShowObjectSet(Attribute, false);

            if (newObjectSet.Attributes.ContainsKey(new LIString(m_automaticSpatialAttributeName)))
                ShowObjectSet(newObjectSet.Attributes[m_automaticSpatialAttributeName], true);
        }
        #endregion

        //public constructor
        #region Public Constructor

        public ObjectExtraction() :
            base(new LIString("Activity.Object Extraction"), Resources.filter_and_segment48, ActivityPrivilegeLevelEnum.aplBoth, true)
        {
            #region UI views

            m_optionsView.Text = Library.LocalizedString("Activity.ObjectExtraction.Object Extraction");
            m_topContextualViews.Add(m_optionsView);

            m_preview.Text = Library.LocalizedString("Activity.ObjectExtraction.Preview");
            // Quick help is added before the preview, and the two panels are switched with
            // ActivatePanel.
            m_bottomContextualViews.Add(m_quickHelpView);
            m_bottomContextualViews.Add(m_preview);
            (Application.Project.Images as ICollectionEvents).ItemRemoved += new CollectionEventHandler(OnProjectImageClosed);

            #region Documentation

            Helper.SetHelp(new Control[]
            {
                m_quickHelpView,
                m_optionsView,
                m_preview,
            }, "Documentation.FilterSegmentation");

            // Keys are the concrete tool types, matched against ColorSegmentationMethod.GetType()
            // in OnToolPropertyChanged.
            m_quickHelpTexts.Add(typeof(ColorIntervalThresholdTool), Resources.Segmentation_ColorInterval_QuickHelp);
            m_quickHelpTexts.Add(typeof(ColorDistanceThresholdTool), Resources.Segmentation_ColorDistance_QuickHelp);
            m_quickHelpTexts.Add(typeof(RegionGrowingTool), Resources.Segmentation_RegionGrowing_QuickHelp);
            m_quickHelpTexts.Add(typeof(MorphologicalPartitionTool), Resources.Segmentation_MorphologicalPartitioning_QuickHelp);

            #endregion

            #endregion

            #region Tools

            // The interval tool is built without a fallback. Each of the other three catches any
            // exception and uses a dummy tool, so the fields are never left null.
            m_colorIntervalThresholdTool = new ColorIntervalThresholdTool();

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

            #region Setup commands

            // Every region-growing command except Clear is intercepted, so seed placement from
            // mouse clicks is handled by OnRegionGrowingToolCommandExecuting.
            foreach (ICommand command in (m_regionGrowingTool as ICommandContainer).Commands)
            {
                if (command.Name.DefaultLocalizedString != "Clear")
                {
                    command.Executing += new ExecutionEventHandler(OnRegionGrowingToolCommandExecuting);
                }
            }

            // For each tool, only the first command named "Clear" gets the confirmation handler,
            // because the loop breaks after it. The handler itself acts only for m_clearCommand.
            foreach (ISegmentationTool tool in new ISegmentationTool[] { m_colorIntervalThresholdTool, m_colorDistanceThresholdTool, m_regionGrowingTool, m_morphologicalPartitionTool })
            {
                foreach (ICommand command in (tool as ICommandContainer).Commands)
                {
                    if (command.Name.DefaultLocalizedString == "Clear")
                    {
                        command.Executing += new ExecutionEventHandler(OnClearCommandExecuting);
                        break;
                    }
                }
            }

            #endregion

            #region Setup tools settings

            // Startup settings for all four tools. Connectivity is converted by name with
            // Enum.Parse, so its text must match a PredefinedNgbGraphEnum member or Parse throws.
            foreach (ISegmentationTool tool in new ISegmentationTool[] { m_colorIntervalThresholdTool, m_colorDistanceThresholdTool, m_regionGrowingTool, m_morphologicalPartitionTool })
            {
                tool.ColorSpace = Jaltevio.Images.Color.Globals.ColorSpaces[Application.Settings.ObjectExtraction.ColorSpace];
                tool.Graph = (Jaltevio.Geometry.PredefinedNgbGraphEnum)Enum.Parse(typeof(Jaltevio.Geometry.PredefinedNgbGraphEnum), Application.Settings.ObjectExtraction.Connectivity.ToString());
                tool.FillHoles = Application.Settings.ObjectExtraction.FillHoles;
                tool.ConnectedToSeedsOnly = Application.Settings.ObjectExtraction.ConnectedToSeedsOnly;
            }

            // The estimation settings go through the tool-specific interfaces. ApplySettings later
            // re-applies the same settings to whichever tool is the selected method.
            if (m_colorIntervalThresholdTool is IColorIntervalThresholdTool)
            {
                (m_colorIntervalThresholdTool as IColorIntervalThresholdTool).ColorEstimationMethod = Application.Settings.ObjectExtraction.ColorEstimationMethod;
                (m_colorIntervalThresholdTool as IColorIntervalThresholdTool).ColorEstimationWindowSize = Application.Settings.ObjectExtraction.ColorEstimationWindowSize;
            }
            else if (m_colorDistanceThresholdTool is IColorDistanceThresholdTool)
            {
                (m_colorDistanceThresholdTool as IColorDistanceThresholdTool).ColorEstimationMethod = Application.Settings.ObjectExtraction.ColorEstimationMethod;
                (m_colorDistanceThresholdTool as IColorDistanceThresholdTool).ColorEstimationWindowSize = Application.Settings.ObjectExtraction.ColorEstimationWindowSize;
            }
            else if (m_regionGrowingTool is RegionGrowingTool)
            {
                (m_regionGrowingTool as RegionGrowingTool).AdaptiveColors = Application.Settings.ObjectExtraction.RegionGrowingAdaptiveColors;
            }

            #endregion

            #region Init colors

            m_colorSegmentationIm = new Image();
            m_colorSegmentationPalette = new Palette(2);
            m_colorSegmentationPalette[0] = Color.FromArgb(255, 0, 0, 0);
            // Opacity is scaled to an alpha byte; for example, 0.5 gives 127.5, which the cast
            // truncates to 127.
            m_colorSegmentationPalette[1] = Color.FromArgb((byte)(Application.Settings.ObjectExtraction.Opacity * 255.0), Application.Settings.ObjectExtraction.TransparentColor);
            m_colorSegmentationIm.SetCategory(PredefinedImageCategoryEnum.aipLabelled, false);
            m_colorSegmentationIm.Palette = m_colorSegmentationPalette;

            #endregion

            #endregion

            #region Defaults

            // Runs last, after the tools exist and carry their settings.
            m_optionsView.InitializeColorSegmentationTools(this);

            #endregion
        }


        /// <summary>
        /// Subscribed only while a window with a tool is current, so settings edits reach that
        /// window's selected method.
        /// </summary>
        void OnObjectExtractionSettingsPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            ApplySettings();
        }

        /// <summary>
        /// Pushes connectivity, hole filling, seed connectivity and the method-specific options to
        /// the current tool's selected method only. It returns early when there is no tool or no
        /// method.
        /// </summary>
        private void ApplySettings()
        {
            FilteringSegmentationTool filteringSegmentationTool = FilteringSegmentationTool;
            ISegmentationTool tool = filteringSegmentationTool != null ? filteringSegmentationTool.ColorSegmentationMethod : null;
            if (tool is null)
            {
                return;
            }

            // Same name-based enum conversion as in the constructor.
            tool.Graph = (Jaltevio.Geometry.PredefinedNgbGraphEnum)Enum.Parse(typeof(Jaltevio.Geometry.PredefinedNgbGraphEnum), Application.Settings.ObjectExtraction.Connectivity.ToString());
            tool.FillHoles = Application.Settings.ObjectExtraction.FillHoles;
            tool.ConnectedToSeedsOnly = Application.Settings.ObjectExtraction.ConnectedToSeedsOnly;
            if (tool is IColorIntervalThresholdTool)
            {
                (tool as IColorIntervalThresholdTool).ColorEstimationMethod = Application.Settings.ObjectExtraction.ColorEstimationMethod;
                (tool as IColorIntervalThresholdTool).ColorEstimationWindowSize = Application.Settings.ObjectExtraction.ColorEstimationWindowSize;
            }
            else if (tool is IColorDistanceThresholdTool)
            {
                (tool as IColorDistanceThresholdTool).ColorEstimationMethod = Application.Settings.ObjectExtraction.ColorEstimationMethod;
                (tool as IColorDistanceThresholdTool).ColorEstimationWindowSize = Application.Settings.ObjectExtraction.ColorEstimationWindowSize;
            }
            else if (tool is RegionGrowingTool)
            {
                (tool as RegionGrowingTool).AdaptiveColors = Application.Settings.ObjectExtraction.RegionGrowingAdaptiveColors;
            }
        }

        /// <summary>
        /// Binds the main form's undo/redo to the selected method's stack only during the
        /// multi-band threshold step; otherwise it clears the binding.
        /// </summary>
        private void LinkUndoRedo()
        {
            FilteringSegmentationTool tool = FilteringSegmentationTool;
            if (tool != null && tool.CurrentStep == FilteringSegmentationStepEnum.MultiBandThreshold && tool.ColorSegmentationMethod != null)
            {
                Application.MainForm.UndoableActionStack = (tool.ColorSegmentationMethod as IUndoableActionProvider).UndoableActionStack;
            }
            else
            {
                Application.MainForm.UndoableActionStack = null;
            }
        }

        #endregion

        #region Color segmentation

        /// <summary>
        /// These getters return the instances built in the constructor, which may be dummy tools.
        /// </summary>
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

        /// <summary>
        /// Exposes the two-color label image set up in the constructor.
        /// </summary>
        internal Image ColorSegmentationIm
        {
            get { return m_colorSegmentationIm; }
        }

        /// <summary>
        /// Turns the intercepted region-growing commands into seed rectangles at the click
        /// position. The suspend/restore wrapper keeps the window from updating until the using
        /// block ends.
        /// </summary>
        private void OnRegionGrowingToolCommandExecuting(object sender, IExecutionEventArgs e)
        {
            if (m_regionGrowingTool.Window is null)
            {
                return;
            }

            using (new SuspendUpdateRestorer(m_regionGrowingTool.Window as ISuspendUpdate))
            {
                string commandName = (sender as ICommand).Name.Value;
                // Keeps the text after the last dot; for example, "A.B.AddBackgroundSeed" becomes
                // "AddBackgroundSeed".
                commandName = commandName.Substring(commandName.LastIndexOf('.') + 1);

                // e.Args is taken as the mouse event that triggered the command; X and Y are
                // window coordinates.
                int clickX = (e.Args as MouseEventArgs).X;
                int clickY = (e.Args as MouseEventArgs).Y;

                // The first foreground seed starts a new set. Existing seeds are cleared through
                // m_clearCommand, which may ask for confirmation. If seeds remain afterwards, the
                // clear was refused and the click is consumed without adding a seed.
                if (commandName == "AddFirstForegroundSeed")
                {
                    int seedCount = (m_regionGrowingTool as RegionGrowingTool).ForegroundSeeds.Count + (m_regionGrowingTool as RegionGrowingTool).BackgroundSeeds.Count;
                    if (seedCount > 0)
                    {
                        m_clearCommand.Execute(seedCount, null);
                        seedCount = (m_regionGrowingTool as RegionGrowingTool).ForegroundSeeds.Count + (m_regionGrowingTool as RegionGrowingTool).BackgroundSeeds.Count;
                        if (seedCount > 0)
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                    // After a successful clear, or when there were no seeds, the click is treated
                    // as an ordinary foreground seed.
                    commandName = "AddForegroundSeed";
                }

                if (commandName == "AddForegroundSeed" || commandName == "AddBackgroundSeed")
                {
                    Jaltevio.Geometry.TwoD.RectangleF seed = GetSeed(clickX, clickY);

                    if (commandName == "AddForegroundSeed")
                    {
                        (m_regionGrowingTool as RegionGrowingTool).ForegroundSeeds.Add(seed);
                    }
                    else
                    {
                        (m_regionGrowingTool as RegionGrowingTool).BackgroundSeeds.Add(seed);
                    }

                    // Handled marks the click as processed.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Converts a window click to image coordinates and builds a square of side
        /// RegionGrowingSeedSize around it. With size 5, dx is 2 and a click at image point (10,20)
        /// gives the values 8, 18, 13, 23. With size 4, dx is 1 and it gives 9, 19, 13, 23, so even
        /// sizes are not centered. Coordinates are truncated by the int casts.
        /// </summary>
        private Jaltevio.Geometry.TwoD.RectangleF GetSeed(int x, int y)
        {
            int seedSize = Application.Settings.ObjectExtraction.RegionGrowingSeedSize;
            int dx = (seedSize - 1) / 2;
            PointD pointWnd = new PointD(x, y);
            PointD pointImg;
            (m_regionGrowingTool.Window as Jaltevio.Windows.ISpatialDataView).WindowToData(pointWnd, out pointImg);

            return new Jaltevio.Geometry.TwoD.RectangleF((int)pointImg.X - dx, (int)pointImg.Y - dx, (int)pointImg.X - dx + seedSize, (int)pointImg.Y - dx + seedSize);
        }

        private void OnClearCommandExecuting(object sender, IExecutionEventArgs e)
        {
            // All four tools' Clear commands share this handler, so only the selected method's
            // Clear is confirmed.
            if (sender != m_clearCommand)
                return;

            // Cancelling the dialog sets Handled, which the click handler above detects through
            // the seeds that remain.
            if (ConfirmClear && MessageBox.Show(Library.LocalizedString("Aphelion4.ObjectExtraction.Erase the current segmentation ?"), Application.AssemblyProduct, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Asks for confirmation only when the selected method's undo stack reports a
        /// LastUndoneActionIndex greater than 1.
        /// </summary>
        private bool ConfirmClear
        {
            get
            {
                IUndoableActionProvider provider = FilteringSegmentationTool.ColorSegmentationMethod as IUndoableActionProvider;
                return provider != null && provider.UndoableActionStack != null && provider.UndoableActionStack.LastUndoneActionIndex > 1;
            }
        }

        #endregion
    }
}
