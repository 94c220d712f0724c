/*
 * Edits a two-valued mask image laid over a background image in a window, turning drawing-tool
 * shapes and mouse clicks into pixel writes of 1 or 0. In draw and erase modes the shape being
 * drawn lives in m_shapeSet, a raster copy of it in m_bitmapShapeSet is shown as the preview, and
 * setting CurrentShape to null burns that raster into the mask. Fill mode floods the zero-valued
 * region under a click, and select mode turns the mask into connected clusters that can be
 * selected, inverted or deleted. Each edit pushes an undoable action that holds weak references
 * back to the tool and mask and replays the edit by filling ROIs or pasting saved pixels.
 * UpdateAll and UpdateCommands bring the window, drawing tool and the nested CommandCollection's
 * toolbar commands back in line after each change.
 */
using Jaltevio.Commands;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;
using Jaltevio;
using Jaltevio.Drawing;
using Jaltevio.ObjectSets;
using Jaltevio.ObjectSets.Bitmaps.Generation;
using Jaltevio.Windows;
using Jaltevio.System;
using Jaltevio.Images;
using Jaltevio.Images.Logic;
using Jaltevio.Images.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jaltevio.System.Collections;
using Jaltevio.Interop;
using Jaltevio.Math;

namespace Jaltevio.Images
{
  /// <summary>
  /// Most public setters route the value through PropertyChangeEventsHelper.Assign along with the
  /// name of the private method or field that applies it. Many of them then end in UpdateAll, so
  /// the window contents, drawing mode and command states follow the new state.
  /// </summary>
  public class BinaryImageEditingTool : IBinaryImageEditingTool, ICommandContainer, IPropertyChangeEvents, IUndoableActionProvider
  {
    #region Action types

    /// <summary>
    /// Undo record for one draw or erase shape. It is created pending when the shape is drawn and
    /// stays pending while the shape can still be edited. Commit snapshots the mask under the
    /// shape's raster just before the tool burns it, so Undo and Redo take different paths
    /// depending on whether m_initialState exists.
    /// </summary>
    private class DrawEraseAction : IUndoableAction, IProxyContainer
    {
      private SafeProxyHandle m_proxyHandle = new SafeProxyHandle();
      public SafeProxyHandle ProxyHandle
      { get { return m_proxyHandle; } }
      
      private Jaltevio.System.LIString m_text;
      public Jaltevio.System.LIString Text
      { get { return m_text; } }

      /// <summary>
      /// The tool and mask are held weakly, so the undo stack does not keep them alive; every
      /// method returns without doing anything once either target has been collected.
      /// </summary>
      private WeakReference m_tool;
      private WeakReference m_mask;
      /// <summary>
      /// This is the tool's live m_bitmapShapeSet, whose content changes after this action is
      /// built; Commit therefore stores a frozen clone in m_initialState.ROI.
      /// </summary>
      private IShapeSet m_roi;
      private IShapeND m_shape;
      /// <summary>
      /// Null until Commit runs; afterwards it holds a copy of the mask pixels inside the ROI,
      /// taken before the fill, together with the frozen ROI.
      /// </summary>
      private Image m_initialState;
      private bool m_isDraw = false;

      public DrawEraseAction(BinaryImageEditingTool tool, Image mask, IShapeSet roi, IShapeND shape, bool isDraw)
      {
        m_tool = new WeakReference(tool);
        m_mask = new WeakReference(mask);
        m_roi = roi;
        m_shape = shape;
        m_isDraw = isDraw;

        // The label names the type of the first shape in the ROI, so the ROI must hold at least
        // one shape when the action is built.
        if (m_isDraw)
          m_text = new Jaltevio.System.LIString(string.Format(Jaltevio.Library.LocalizedString("BinaryImageEditingTool.Draw {0}"), Jaltevio.Library.LocalizedString(m_roi[0].GetType().FullName)), false);
        else
          m_text = new Jaltevio.System.LIString(string.Format(Jaltevio.Library.LocalizedString("BinaryImageEditingTool.Erase {0}"), Jaltevio.Library.LocalizedString(m_roi[0].GetType().FullName)), false);
      }

      /// <summary>
      /// Called from the tool's Fill just before pixels are written, so the snapshot holds exactly
      /// the state Undo must restore. It also clears itself as the tool's ongoing action, so later
      /// fills do not take a second snapshot over already-changed pixels.
      /// </summary>
      public void Commit()
      {
        BinaryImageEditingTool tool = m_tool.Target as BinaryImageEditingTool;
        Image mask = m_mask.Target as Image;

        if (tool == null) return;
        if (mask == null) return;

        // With the mask's ROI set to the shape raster for this block, SubCopy copies only that
        // region into the new image instead of the whole mask.
        using (new PropertyRestore(mask, "ROI", m_roi))
        {
          m_initialState = new Image();
          Jaltevio.Images.Utility.Functions.SubCopy(mask, m_initialState, false);
          // Cloned because m_roi keeps changing once the tool moves on to another shape; Undo
          // takes the paste position from this frozen copy and Redo refills exactly this region.
          m_initialState.ROI = ((global::System.ICloneable)m_roi).Clone() as IShapeSet;
        }

        tool.m_ongoingDrawEraseAction = null;
        // The write that follows changes which zero-valued regions exist, so the cached fill
        // components are dropped here.
        tool.InvalidateBackgroundOS();
      }

      public void Undo()
      {
        BinaryImageEditingTool tool = m_tool.Target as BinaryImageEditingTool;
        Image mask = m_mask.Target as Image;

        if (tool == null) return;
        if (mask == null) return;

        // Not committed yet: the shape is still pending on screen. Undoing removes it from the
        // selection with m_cancelDraw raised, so OnDrawingToolSelectionCleared drops CurrentShape
        // without burning it into the mask.
        if (m_initialState == null)
        {
          using (new PropertyRestore(tool, "m_cancelDraw", true))
          {
            tool.DrawingTool.Selection.Clear();
          }

          tool.m_ongoingDrawEraseAction = null;
        }
        else
        {
          // Committed: the saved pixels are pasted back with their top-left corner at the first
          // bounding box corner of the frozen ROI, rounded to the nearest pixel, with window
          // updates suspended during the paste.
          using (new SuspendUpdateRestorer(tool.Window as ISuspendUpdate))
          {
            Jaltevio.Images.Utility.Functions.Paste(m_initialState, mask, 
              CoordinatesD.ToCoordinates(m_initialState.ROI[0].BoundingBoxND.P1, 
                Jaltevio.Math.RoundingMethodEnum.rmNearest));
          }

          tool.InvalidateBackgroundOS();
        }

        // The action's own mode is restored last so the toolbar and drawing tool show the kind of
        // edit being undone.
        tool.EditingMode = m_isDraw ? BinaryImageEditingModeEnum.biemDraw : 
          BinaryImageEditingModeEnum.biemErase;
      }

      public void Redo()
      {
        BinaryImageEditingTool tool = m_tool.Target as BinaryImageEditingTool;
        Image mask = m_mask.Target as Image;

        if (tool == null) return;
        if (mask == null) return;

        using (new SuspendUpdateRestorer(tool.Window as ISuspendUpdate))
        {
          // The mode is switched first because SetEditingMode clears m_shapeSet and the current
          // shape; a shape added before the switch would be lost again.
          tool.EditingMode = m_isDraw ? BinaryImageEditingModeEnum.biemDraw : BinaryImageEditingModeEnum.biemErase;

          if (m_initialState == null)
          {
            // Uncommitted redo re-adds the same shape instance, selects it and makes it current,
            // which rebuilds its preview raster. The action becomes the ongoing one again, so the
            // next burn commits it.
            tool.m_shapeSet.Add(m_shape);
            IShapeND lastedShape = tool.m_shapeSet[tool.m_shapeSet.Count - 1];
            tool.m_drawingTool.DrawingMode = DrawingModeEnum.dmSelect;
            tool.m_drawingTool.Selection.Add(lastedShape);

            tool.CurrentShape = lastedShape;

            tool.m_ongoingDrawEraseAction = this;
          }
          else
          {
            // Committed redo writes 1 for a draw or 0 for an erase over the frozen ROI,
            // reproducing the burn without needing the vector shape.
            using (new PropertyRestore(mask, "ROI", m_initialState.ROI))
            {
              Jaltevio.Images.Utility.Functions.Fill(mask, m_isDraw ? 1 : 0);
            }

            tool.InvalidateBackgroundOS();
          }
        }
      }

      /// <summary>
      /// Releases the pixel snapshot; an uncommitted action has none to dispose.
      /// </summary>
      public void Clear()
      {
        if (m_initialState != null)
          m_initialState.Dispose();
      }
    }

    /// <summary>
    /// Undo record for deleting selected clusters in select mode. m_deletedShapes holds the removed
    /// cluster shapes and also serves as the ROI that is refilled with 1 on undo and cleared to 0
    /// on redo.
    /// </summary>
    private class DeleteSelectionAction : IUndoableAction, IProxyContainer
    {
      private SafeProxyHandle m_proxyHandle = new SafeProxyHandle();
      public SafeProxyHandle ProxyHandle
      { get { return m_proxyHandle; } }

      private Jaltevio.System.LIString m_text;
      public Jaltevio.System.LIString Text
      { get { return m_text; } }

      private WeakReference m_tool;
      private WeakReference m_mask;
      private ShapeSet m_deletedShapes;

      public DeleteSelectionAction(BinaryImageEditingTool tool, IImage mask, ShapeSet deletedShapes)
      {
        m_tool = new WeakReference(tool);
        m_mask = new WeakReference(mask);
        m_deletedShapes = deletedShapes;
        m_text = new Jaltevio.System.LIString("BinaryImageEditingTool.Delete Selection");
      }

      public void Undo()
      {
        BinaryImageEditingTool tool = m_tool.Target as BinaryImageEditingTool;
        Image mask = m_mask.Target as Image;

        if (tool == null) return;
        if (mask == null) return;

        using (new SuspendUpdateRestorer(tool.Window as ISuspendUpdate))
        {
          // Switching to select mode first rebuilds the cluster set from the mask as it is now,
          // without the deleted blobs; the pixels are refilled only afterwards, so the rebuilt set
          // does not already contain the shapes that are added back by hand below.
          tool.EditingMode = BinaryImageEditingModeEnum.biemSelect;
          using (new PropertyRestore(mask as Image, "ROI", m_deletedShapes))
          {
            Jaltevio.Images.Utility.Functions.Fill(mask as Image, 1);
          }

          ShapeSet selection = new ShapeSet();
          foreach (IShapeND shape in m_deletedShapes)
          {
            (tool.m_binaryImageAsShapeSet as ICollection<IShapeND>).Add(shape);
            // The shape is read back as the set's last item, so the instance actually held by the
            // cluster set is the one put into the selection.
            IShapeND t = (tool.m_binaryImageAsShapeSet as IList<IShapeND>)[
              (tool.m_binaryImageAsShapeSet as ICollection<IShapeND>).Count - 1];

            (tool.DrawingTool.Selection as ICollection<IShapeND>).Add(t);
            selection.Add(t);
          }
        }

        tool.InvalidateBackgroundOS();
      }

      public void Redo()
      {
        BinaryImageEditingTool tool = m_tool.Target as BinaryImageEditingTool;
        Image mask = m_mask.Target as Image;

        if (tool == null) return;
        if (mask == null) return;

        using (new SuspendUpdateRestorer(tool.Window as ISuspendUpdate))
        {
          // Redo clears the blobs' pixels to 0 before switching to select mode, so clusters rebuilt
          // by the switch leave them out, and then removes them from the cluster set, which is not
          // null in select mode.
          using (new PropertyRestore(mask as Image, "ROI", m_deletedShapes))
          {
            Jaltevio.Images.Utility.Functions.Fill(mask as Image, 0);
          }

          tool.EditingMode = BinaryImageEditingModeEnum.biemSelect;
          foreach (IShapeND shape in m_deletedShapes)
          {
            (tool.m_binaryImageAsShapeSet as ICollection<IShapeND>).Remove(shape);
          }
        }

        tool.InvalidateBackgroundOS();
      }

      public void Clear()
      {
        // Disposes the ShapeSet built in OnDeleteSelectionExecuting, which this action owns.
        m_deletedShapes.Dispose();
      }
    }

    /// <summary>
    /// Undo record for one flood fill. m_roi holds the single zero-valued component that was
    /// picked, so every pixel in it was 0 before the fill and clearing the region back to 0 undoes
    /// it exactly.
    /// </summary>
    private class FillAction : IUndoableAction, IProxyContainer
    {
      private SafeProxyHandle m_proxyHandle = new SafeProxyHandle();
      public SafeProxyHandle ProxyHandle
      { get { return m_proxyHandle; } }

      private Jaltevio.System.LIString m_text;
      public Jaltevio.System.LIString Text
      { get { return m_text; } }

      private WeakReference m_tool;
      private WeakReference m_mask;
      private IShapeSet m_roi;

      public FillAction(BinaryImageEditingTool tool, Image mask, IShapeSet roi)
      {
        m_tool = new WeakReference(tool);
        m_mask = new WeakReference(mask);
        m_roi = roi;
        m_text = new Jaltevio.System.LIString("BinaryImageEditingTool.Fill");
      }

      public void Undo()
      {
        BinaryImageEditingTool tool = m_tool.Target as BinaryImageEditingTool;
        Image mask = m_mask.Target as Image;

        if (tool == null) return;
        if (mask == null) return;

        using (new SuspendUpdateRestorer(tool.Window as ISuspendUpdate))
        {
          using (new PropertyRestore(mask, "ROI", m_roi))
          {
            Jaltevio.Images.Utility.Functions.Fill(mask, 0);
          }
        }
      }

      public void Redo()
      {
        BinaryImageEditingTool tool = m_tool.Target as BinaryImageEditingTool;
        Image mask = m_mask.Target as Image;

        if (tool == null) return;
        if (mask == null) return;

        using (new SuspendUpdateRestorer(tool.Window as ISuspendUpdate))
        {
          // Redo switches to fill mode before writing so the toolbar and drawing tool match the
          // edit being replayed.
          tool.EditingMode = BinaryImageEditingModeEnum.biemFill;
          using (new PropertyRestore(mask, "ROI", m_roi))
          {
            Jaltevio.Images.Utility.Functions.Fill(mask, 1);
          }
        }
      }

      public void Clear()
      {
      }
    }

    /// <summary>
    /// Undo record for Merge. Unlike the other actions it keeps a full clone of the mask, and Undo
    /// copies the whole image back rather than refilling a region.
    /// </summary>
    private class MergeAction : IUndoableAction, IProxyContainer
    {
      private SafeProxyHandle m_proxyHandle = new SafeProxyHandle();
      public SafeProxyHandle ProxyHandle
      { get { return m_proxyHandle; } }

      private Jaltevio.System.LIString m_text;
      public Jaltevio.System.LIString Text
      { get { return m_text; } }

      private WeakReference m_tool;
      private IImage m_mask;
      private IImage m_mergedMask;
      private bool m_erase;

      public MergeAction(BinaryImageEditingTool tool, IImage mergedMask, bool erase)
      {
        m_tool = new WeakReference(tool);
        // The clone has to be taken before the merge changes the image; Merge builds this action
        // before touching any pixel for that reason.
        m_mask = (tool.BinaryImage as global::System.ICloneable).Clone() as IImage;
        m_mergedMask = mergedMask;
        m_erase = erase;
        m_text = new Jaltevio.System.LIString("BinaryImageEditingTool.Merge");
      }

      public void Undo()
      {
        BinaryImageEditingTool tool = m_tool.Target as BinaryImageEditingTool;
        if (tool == null) return;

        using (new SuspendUpdateRestorer(tool.Window as ISuspendUpdate))
        {
          Jaltevio.Images.Utility.Functions.Copy(m_mask, tool.BinaryImage);
        }
        // A whole-image change can alter every zero region and cluster, so the cached fill
        // components are dropped and UpdateAll rebuilds what the current mode needs.
        tool.InvalidateBackgroundOS();
        tool.UpdateAll();
      }

      public void Redo()
      {
        BinaryImageEditingTool tool = m_tool.Target as BinaryImageEditingTool;
        if (tool == null) return;

        using (new SuspendUpdateRestorer(tool.Window as ISuspendUpdate))
        {
          // Or sets every pixel set in the merged mask; Difference clears them. For a pixel with
          // mask 0 and merged 1, Or gives 1 and Difference 0; with mask 1 and merged 0, both keep
          // 1.
          if (!m_erase)
          {
            Jaltevio.Images.Logic.Functions.Or(tool.BinaryImage, m_mergedMask, tool.BinaryImage);
          }
          else
          {
            Jaltevio.Images.Logic.Functions.Difference(tool.BinaryImage, m_mergedMask, tool.BinaryImage);
          }
        }
        tool.InvalidateBackgroundOS();
        tool.UpdateAll();
      }

      public void Clear()
      {
      }
    }

    #endregion Action types


    #region Properties

    private bool m_enabled = true;
    public bool Enabled
    {
      get { return m_enabled; }
      set
      {
        // The setter body stores nothing itself: Assign receives the property name, the name of
        // the private SetEnabled method and both event lists.
        Jaltevio.System.PropertyChangeEventsHelper.Assign<bool>(this, "Enabled",
          "SetEnabled", value, m_propertyChanging, m_propertyChanged);
      }
    }

    private IDrawingTool m_drawingTool = null;
    /// <summary>
    /// Gets or Sets the drawing tool bound to this BinaryImage tool.
    /// </summary>
    public IDrawingTool DrawingTool
    {
      get { return m_drawingTool; }
      set
      {
        Jaltevio.System.PropertyChangeEventsHelper.Assign<IDrawingTool>(this, "DrawingTool",
          "SetDrawingTool", value, m_propertyChanging, m_propertyChanged);
      }
    }

    private Jaltevio.Windows.IWindow m_window = null;
    /// <summary>
    /// Gets or Sets the window of this BinaryImage tool.
    /// </summary>
    public Jaltevio.Windows.IWindow Window
    {
      get { return m_window; }
      set
      {
        Jaltevio.System.PropertyChangeEventsHelper.Assign<Jaltevio.Windows.IWindow>(this, "Window",
          "SetWindow", value, m_propertyChanging, m_propertyChanged);
      }
    }

    private IImage m_background;
    /// <summary>
    /// Gets or Sets the backrgound image of this BinaryImage tool.
    /// </summary>
    public IImage Background
    {
      get { return m_background; }
      set
      {
        Jaltevio.System.PropertyChangeEventsHelper.Assign<IImage>(this, "Background",
          "SetBackground", value, m_propertyChanging, m_propertyChanged);
      }
    }

    private IImage m_binaryImage = null;
    /// <summary>
    /// Gets or Sets the binary image to be edited.
    /// </summary>
    public IImage BinaryImage
    {
      get { return m_binaryImage; }
      set
      {
        Jaltevio.System.PropertyChangeEventsHelper.Assign<IImage>(this, "BinaryImage",
          "SetBinaryImage", value, m_propertyChanging, m_propertyChanged);
      }
    }

    private BinaryImageEditingModeEnum m_editingMode = BinaryImageEditingModeEnum.biemDraw;
    public BinaryImageEditingModeEnum EditingMode
    {
      get { return m_editingMode; }
      set
      {
        Jaltevio.System.PropertyChangeEventsHelper.Assign<BinaryImageEditingModeEnum>(this, "EditingMode",
          "SetEditingMode", value, m_propertyChanging, m_propertyChanged);

        // Once the mode is applied the preview fill color is chosen: the mask color in draw mode
        // and the computed reverse color in every other mode, so an erase shape stands out against
        // the drawn mask.
        m_bitmapShapeSet.StandardProperties.FillColor = m_editingMode == BinaryImageEditingModeEnum.biemDraw ? 
          m_palette[1] : m_reverseColor;

        UpdateAll();
      }
    }

    private PredefinedNgbGraphEnum m_connectivityGraph = PredefinedNgbGraphEnum.Square8;
    public PredefinedNgbGraphEnum ConnectivityGraph
    {
      get { return m_connectivityGraph; }
      set
      {
        // The value is read where it is used: SetEditingMode builds clusters with it, UpdateAll
        // builds the zero regions with its complement, and CurrentShape sets line and chain
        // connectivity from it.
        Jaltevio.System.PropertyChangeEventsHelper.Assign<PredefinedNgbGraphEnum>(this, "ConnectivityGraph",
          "m_connectivityGraph", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// Style settings for draw mode, replaced only through SetDrawProperties so the change handler
    /// follows the instance.
    /// </summary>
    private DrawEraseProperties m_drawProperties = null;
    public DrawEraseProperties DrawProperties
    {
      get { return m_drawProperties; }
    }

    /// <summary>
    /// Style settings for erase mode, replaced only through SetEraseProperties so the change
    /// handler follows the instance.
    /// </summary>
    private DrawEraseProperties m_eraseProperties = null;
    public DrawEraseProperties EraseProperties
    {
      get { return m_eraseProperties; }
    }

    /// <summary>
    /// Mask opacity between 0 and 1, stored as the alpha of palette entry 1; the default 0.4 gives
    /// alpha (int)(0.4 * 255) = 102.
    /// </summary>
    private double m_opacity = 0.4;
    /// <summary>
    /// Gets or Sets the opacity of the Mask.
    /// </summary>
    public double Opacity
    {
      get { return m_opacity; }
      set 
      {
        Jaltevio.System.PropertyChangeEventsHelper.Assign<double>(this, "Opacity",
          "SetOpacity", value, m_propertyChanging, m_propertyChanged);

        UpdateAll();
      }
    }

    /// <summary>
    /// Two-entry palette put on the mask while it is edited: entry 0 is fully transparent so 0
    /// pixels show what lies beneath, and entry 1 is the overlay color with the opacity as its
    /// alpha.
    /// </summary>
    private Jaltevio.Drawing.Palette m_palette = new Jaltevio.Drawing.Palette(2);

    /// <summary>
    /// Gets or Sets the color of the Mask.
    /// </summary>
    public global::System.Drawing.Color Color
    {
      // Returns the overlay color with alpha forced to 255, so callers see the pure color while
      // the opacity stays a separate property.
      get { return global::System.Drawing.Color.FromArgb(255, m_palette[1]); }
      set 
      {
        Jaltevio.System.PropertyChangeEventsHelper.Assign<global::System.Drawing.Color>(this, "Color",
          "SetColor", value, m_propertyChanging, m_propertyChanged);
      }
    }

    /// <summary>
    /// When set and the window is zoomable, GetLineWidth divides shape widths by the zoom factor.
    /// </summary>
    private bool m_lineWidthAutoScale = false;
    public bool LineWidthAutoScale
    {
      get { return m_lineWidthAutoScale; }
      set
      {
        Jaltevio.System.PropertyChangeEventsHelper.Assign<bool>(this, "LineWidthAutoScale",
          "m_lineWidthAutoScale", value, m_propertyChanging, m_propertyChanged);

        UpdateAll();
      }
    }

    /// <summary>
    /// Contrasting color from ReverseColor, used as the preview fill outside draw mode; it is
    /// recomputed whenever palette entry 1 changes.
    /// </summary>
    private global::System.Drawing.Color m_reverseColor;
    /// <summary>
    /// The binary image's own palette, saved when the image is attached and put back when it is
    /// replaced.
    /// </summary>
    private IPalette m_savedPalette;
    /// <summary>
    /// Cached zero-valued components of the mask for fill mode; built lazily in UpdateAll and
    /// disposed by InvalidateBackgroundOS when pixels change.
    /// </summary>
    private ObjectSet m_backgroundOS;
    /// <summary>
    /// Draw or erase action whose pixels have not been snapshotted yet; Fill commits it before
    /// writing.
    /// </summary>
    private DrawEraseAction m_ongoingDrawEraseAction;

    /// <summary>
    /// While true, setting CurrentShape to null drops the shape without burning it into the mask;
    /// it is raised through PropertyRestore around calls that must discard a shape.
    /// </summary>
    private bool m_cancelDraw = false;

    #endregion Properties

    #region Constructor

    /// <summary>
    /// Cursor shown in fill mode; SetEditingMode puts it on the window control.
    /// </summary>
    private CustomCursor m_fillCursor = new CustomCursor(Jaltevio.Properties.Resources.Fill, 2, 13);

    /// <summary>
    /// Sets up colors and the two shape sets, wires every command to its handler and installs
    /// default draw and erase styles. No window or drawing tool is attached yet, so UpdateCommands
    /// at the end leaves every command disabled.
    /// </summary>
    public BinaryImageEditingTool()
    {
      m_palette[0] = global::System.Drawing.Color.FromArgb(0, 0, 0, 0);
      // Default overlay: alpha 102 from the 0.4 opacity on the color (192, 255, 0).
      m_palette[1] = global::System.Drawing.Color.FromArgb((int)(m_opacity * 255), 192, 255, 0);
      m_reverseColor = ReverseColor(m_palette[1]);

      // m_shapeSet holds the vector shape being drawn but renders invisibly, with no line and a
      // transparent fill; what the user sees is its raster copy in m_bitmapShapeSet, filled solid
      // with the overlay color.
      m_shapeSet.StandardProperties.LineStyle = LineStyleEnum.lsNull;
      m_shapeSet.StandardProperties.FillStyle = FillStyleEnum.fsTransparent;
      m_bitmapShapeSet.StandardProperties.FillStyle = FillStyleEnum.fsSolid;
      m_bitmapShapeSet.StandardProperties.FillColor = m_palette[1];
      m_bitmapShapeSet.StandardProperties.LineStyle = LineStyleEnum.lsNull;
      m_bitmapShapeSet.StandardProperties.LineColor = m_palette[1];
      Jaltevio.System.ExtendedPropertiesHelper.Name[m_shapeSet] = new LIString("BinaryImageEditingTool.m_shapeSet");
      Jaltevio.System.ExtendedPropertiesHelper.Name[m_bitmapShapeSet] = new LIString("BinaryImageEditingTool.m_bitmapShapeSet");

      m_shapeSet.SetShowInTitleBar(false);
      m_bitmapShapeSet.SetShowInTitleBar(false);

      // Runs the EditingMode setter now so the preview color and mode state are set; with no
      // drawing tool yet, UpdateAll only refreshes the commands.
      EditingMode = BinaryImageEditingModeEnum.biemDraw;

      m_highGradientInterpolator = new HighGradientChainInterpolator();
      m_highGradientInterpolator.AutoSelectReferenceImage = true;

      m_commands.Select.Executing += new ExecutionEventHandler(this.OnSelectExecuting);
      m_commands.Draw.Executing += new ExecutionEventHandler(this.OnDrawExecuting);
      m_commands.Erase.Executing += new ExecutionEventHandler(this.OnEraseExecuting);
      m_commands.Fill.Executing += new ExecutionEventHandler(this.OnFillExecuting);

      // Every enum value gets a handler, so each of these enums needs a matching command in
      // CommandCollection or the indexer lookup throws.
      foreach (ShapeDrawingModeEnum shapeDrawingMode in Enum.GetValues(typeof(ShapeDrawingModeEnum)))
      {
        m_commands.ShapeType[shapeDrawingMode].Executing += new ExecutionEventHandler(this.OnShapeTypeExecuting);
      }

      foreach (LineStyleEnum lineStyle in Enum.GetValues(typeof(LineStyleEnum)))
      {
        m_commands.LineStyle[lineStyle].Executing += new ExecutionEventHandler(this.OnLineStyleExecuting);
      }

      foreach (FillHatchStyleEnum fillHatchStyle in Enum.GetValues(typeof(FillHatchStyleEnum)))
      {
        m_commands.FillHatchStyle[fillHatchStyle].Executing += new ExecutionEventHandler(this.OnFillHatchStyleExecuting);
      }

      foreach (LineWidthEnum lineWidth in Enum.GetValues(typeof(LineWidthEnum)))
      {
        m_commands.LineWidth[lineWidth].Executing += new ExecutionEventHandler(this.OnLineWidthExecuting);
      }

      m_commands.DeleteSelection.Executing += new ExecutionEventHandler(this.OnDeleteSelectionExecuting);
      m_commands.InvertSelection.Executing += new ExecutionEventHandler(this.OnInvertSelectionExecuting);

      m_commands.ChooseColor.Executing += new ExecutionEventHandler(this.ChooseColor_Executing);
      m_commands.ChooseOpacity.Executing += new ExecutionEventHandler(this.ChooseOpacity_Executing);

      SetDrawProperties(new DrawEraseProperties());
      // Erase defaults to a polyline with a solid one-pixel line and solid fill; draw uses
      // whatever the parameterless DrawEraseProperties constructor provides.
      SetEraseProperties(new DrawEraseProperties(
        ShapeDrawingModeEnum.sdmPolyline,
        new OpenedShapeProperties(LineStyleEnum.lsSolid, new SizeF(1.0f, 1.0f)),
        new ClosedShapeProperties(LineStyleEnum.lsSolid, new SizeF(1.0f, 1.0f), FillHatchStyleEnum.fhsSolid)));

      UpdateCommands();
    }
    #endregion Constructor

    #region Command handlers

    /// <summary>
    /// The four mode commands only set EditingMode; the setter and SetEditingMode do the switching
    /// work.
    /// </summary>
    private void OnEraseExecuting(object sender, IExecutionEventArgs e)
    {
      EditingMode = BinaryImageEditingModeEnum.biemErase;
    }

    private void OnDrawExecuting(object sender, IExecutionEventArgs e)
    {
      EditingMode = BinaryImageEditingModeEnum.biemDraw;
    }

    private void OnSelectExecuting(object sender, IExecutionEventArgs e)
    {
      EditingMode = BinaryImageEditingModeEnum.biemSelect;
    }

    private void OnFillExecuting(object sender, IExecutionEventArgs e)
    {
      EditingMode = BinaryImageEditingModeEnum.biemFill;
    }

    /// <summary>
    /// Clearing CurrentShape first burns any pending shape before the new type takes effect.
    /// </summary>
    private void OnShapeTypeExecuting(object sender, IExecutionEventArgs e)
    {
      CurrentShape = null;

      // The command's Tag holds the enum value set in CommandCollection's constructor and is
      // parsed back from its text. Only draw and erase modes store the choice; the other modes
      // ignore it.
      ShapeDrawingModeEnum type = ConversionHelper.ToEnum<ShapeDrawingModeEnum>((sender as ICommand).Tag.ToString());
      if (EditingMode == BinaryImageEditingModeEnum.biemDraw)
        m_drawProperties.ShapeType = type;
      else if (EditingMode == BinaryImageEditingModeEnum.biemErase)
        m_eraseProperties.ShapeType = type;
    }

    private void OnLineStyleExecuting(object sender, IExecutionEventArgs e)
    {
      LineStyleEnum lineStyle = ConversionHelper.ToEnum<LineStyleEnum>((sender as ICommand).Tag.ToString());
      if (EditingMode == BinaryImageEditingModeEnum.biemDraw)
        m_drawProperties.CurrentShapeProperties.LineStyle = lineStyle;
      else if (EditingMode == BinaryImageEditingModeEnum.biemErase)
        m_eraseProperties.CurrentShapeProperties.LineStyle = lineStyle;
    }

    private void OnLineWidthExecuting(object sender, IExecutionEventArgs e)
    {
      // The custom width command carries its width in the execution arguments, the fixed ones as
      // their int Tag; the 5-pixel command gives a SizeF of 5 by 5.
      int lineWidth = sender == m_commands.LineWidthCustom ? Convert.ToInt32(e.Args) :
        (int)(sender as ICommand).Tag;
      if (EditingMode == BinaryImageEditingModeEnum.biemDraw)
        m_drawProperties.CurrentShapeProperties.LineWidth = new SizeF(lineWidth, lineWidth);
      else if (EditingMode == BinaryImageEditingModeEnum.biemErase)
        m_eraseProperties.CurrentShapeProperties.LineWidth = new SizeF(lineWidth, lineWidth);
    }

    private void OnFillHatchStyleExecuting(object sender, IExecutionEventArgs e)
    {
      FillHatchStyleEnum fillHatchStyle = ConversionHelper.ToEnum<FillHatchStyleEnum>((sender as ICommand).Tag.ToString());
      if (EditingMode == BinaryImageEditingModeEnum.biemDraw)
        m_drawProperties.ClosedShapeProperties.FillHatchStyle = fillHatchStyle;
      else if (EditingMode == BinaryImageEditingModeEnum.biemErase)
        m_eraseProperties.ClosedShapeProperties.FillHatchStyle = fillHatchStyle;
    }

    /// <summary>
    /// Copies the selection into a new set first, because the drawing tool's own delete command
    /// below empties the selection. The copy goes to the undo action, then the blobs' pixels are
    /// set to 0 and the cached zero regions dropped before the shapes leave the cluster set.
    /// </summary>
    private void OnDeleteSelectionExecuting(object sender, IExecutionEventArgs e)
    {
      ShapeSet deletedShapes = new ShapeSet();
      foreach (IShapeND shape in m_drawingTool.Selection)
      {
        deletedShapes.Add(shape);
      }

      // Every push in this class is guarded this way, so a null UndoableActionStack turns undo
      // recording off.
      if (m_undoableActionStack != null)
      {
        m_undoableActionStack.Push(new DeleteSelectionAction(this, m_binaryImage, deletedShapes));
      }

      using (new SuspendUpdateRestorer(m_window as ISuspendUpdate))
      {
        Fill((Image)m_binaryImage, deletedShapes, 0);
        InvalidateBackgroundOS();
        (m_drawingTool as Jaltevio.Drawing.DrawingTool).Commands.DeleteSelection.Execute();
      }
    }

    /// <summary>
    /// Selects every cluster that is not selected and deselects the rest, matching shapes by their
    /// attribute key. Outside select mode the cluster set is null and the method returns at once.
    /// </summary>
    private void OnInvertSelectionExecuting(object sender, IExecutionEventArgs e)
    {
      Dictionary<Key, IShapeND> newItems = new Dictionary<Key, IShapeND>();
      IAttribute attributable = m_binaryImageAsShapeSet as IAttribute;
      IShapeCollection selcetion = m_drawingTool.Selection;

      if (attributable == null) return;

      foreach (Key key in attributable.ObjectSet.Keys)
      {
        newItems.Add(key, (IShapeND)attributable[key]);
      }

      foreach (IShapeND item in selcetion)
      {
        IAttributeValue attributeValue = item as IAttributeValue;
        newItems.Remove(attributeValue.Key);
      }

      // Events stay off while the selection is rebuilt, so handlers do not run for each item; when
      // DisableEvents goes back to false, OnDrawingToolSelectionPropertyChanged refreshes the
      // commands once.
      using (new PropertyRestore(selcetion, "DisableEvents", true))
      {
        selcetion.Clear();
        foreach (IShapeND value in newItems.Values)
        {
          selcetion.Add(value);
        }
      }
    }

    private ColorDialog m_chooseColorDialog = null;

    /// <summary>
    /// The dialog is created on first use and reused. It starts from the opaque mask color, and a
    /// cancel leaves the color unchanged.
    /// </summary>
    private void ChooseColor_Executing(object sender, IExecutionEventArgs e)
    {
      if (m_chooseColorDialog == null)
        m_chooseColorDialog = new ColorDialog();

      m_chooseColorDialog.Color = Color;
      if (m_chooseColorDialog.ShowDialog() != DialogResult.OK)
        return;

      Color = m_chooseColorDialog.Color;
    }

    /// <summary>
    /// The argument is a percentage: 40 becomes an opacity of 0.4, and SetOpacity clamps values
    /// outside 0 to 100.
    /// </summary>
    private void ChooseOpacity_Executing(object sender, IExecutionEventArgs e)
    {
      double value = Convert.ToDouble(e.Args);
      Opacity = value / 100.0;
    }

    #endregion Command handlers

    #region DrawingTool and shape-set handlers

    private HighGradientChainInterpolator m_highGradientInterpolator;
    /// <summary>
    /// Holds the vector shape being drawn in draw, erase or fill mode; the drawing tool draws into
    /// this set.
    /// </summary>
    private ShapeSet m_shapeSet = new ShapeSet();
    /// <summary>
    /// Holds the raster preview of the current shape and doubles as the ROI when the shape is
    /// burned into the mask.
    /// </summary>
    private ShapeSet m_bitmapShapeSet = new ShapeSet();
    /// <summary>
    /// Cluster object set built from the mask in select mode; its BITMAP attribute is the
    /// selectable shape set below.
    /// </summary>
    private ObjectSet m_binaryImageAsShapeSetOS = null;
    private IShapeSet m_binaryImageAsShapeSet = null;
    /// <summary>
    /// Stores the attached drawing tool's own settings so SetDrawingTool can put them back when the
    /// tool is detached.
    /// </summary>
    private IDrawingTool m_internalDrawingTool = new DrawingTool();

    /// <summary>
    /// When a drawing starts, the newest shape becomes current so its preview follows it, and a
    /// one-shot ItemRemoved handler is armed in case the shape is removed before Drawn fires.
    /// </summary>
    private void OnDrawingToolDrawing(object sender, EventArgs e)
    {
      m_shapeSet.ItemRemoved += new CollectionEventHandler(OnShapeSetItemRemoved);

      CurrentShape = null;
      if (m_shapeSet.Count > 0)
      {
        CurrentShape = m_shapeSet[m_shapeSet.Count - 1];
      }
    }

    /// <summary>
    /// If the shape disappears mid-drawing, the handler disarms itself and drops the current shape
    /// with m_cancelDraw raised, so nothing is burned.
    /// </summary>
    private void OnShapeSetItemRemoved(object sender, ICollectionEventArgs e)
    {
      m_shapeSet.ItemRemoved -= new CollectionEventHandler(OnShapeSetItemRemoved);

      using (new PropertyRestore(this, "m_cancelDraw", true))
      {
        CurrentShape = null;
      }
    }

    /// <summary>
    /// Ends a drawing: disarms the removal handler, then either records a pending draw or erase
    /// action or performs a fill at the clicked point.
    /// </summary>
    private void OnDrawingToolDrawn(object sender, EventArgs e)
    {
      m_shapeSet.ItemRemoved -= new CollectionEventHandler(OnShapeSetItemRemoved);

      if (EditingMode == BinaryImageEditingModeEnum.biemDraw ||
        EditingMode == BinaryImageEditingModeEnum.biemErase)
      {
        if (m_undoableActionStack != null && CurrentShape != null)
        {
          // The action gets the live preview set as its ROI and stays ongoing until Fill commits
          // it when the shape is burned.
          m_ongoingDrawEraseAction = new DrawEraseAction(this, (Image)m_binaryImage, m_bitmapShapeSet, CurrentShape,
            m_editingMode == BinaryImageEditingModeEnum.biemDraw);
          m_undoableActionStack.Push(m_ongoingDrawEraseAction);
        }
      }
      else if (EditingMode == BinaryImageEditingModeEnum.biemFill)
      {
        // In fill mode the drawing tool is in point mode, so the current shape is the clicked
        // point.
        CoordinatesD position = new CoordinatesD(
          (CurrentShape as IPointF).X,
          (CurrentShape as IPointF).Y);

        // Clicks outside the image are ignored: for a 100 by 50 image X must lie in [0, 100) and Y
        // in [0, 50), so a click at (100, 10) does nothing.
        if (position.X >= 0 && position.X < m_binaryImage.Size.X &&
          position.Y >= 0 && position.Y < m_binaryImage.Size.Y)
        {
          // The zero-valued component under the point, picked with zero tolerance, becomes the
          // fill ROI; if no component is found, nothing is filled or recorded.
          IShapeND pickedObject = (m_backgroundOS.Attributes["BITMAP"] as IShapeSet).
            ObjectAt(position, 0.0f);

          if (pickedObject != null)
          {
            ShapeSet shapeSet = new ShapeSet(pickedObject);

            if (m_undoableActionStack != null)
            {
              m_undoableActionStack.Push(new FillAction(this, (Image)m_binaryImage, shapeSet));
            }

            Fill((Image)m_binaryImage, shapeSet, 1);
          }
        }

        // The click point is discarded with m_cancelDraw raised, so it is not burned like a drawn
        // shape.
        m_shapeSet.Clear();
        using (new PropertyRestore(this, "m_cancelDraw", true))
        {
          CurrentShape = null;
        }
      }
    }

    private void OnDrawingToolSelectionChanged(object sender, ICollectionEventArgs e)
    {
      // In erase mode the selection is emptied as soon as it changes, which through
      // OnDrawingToolSelectionCleared drops the shape and burns the erase at once; in other modes
      // only the command states are refreshed.
      if (EditingMode == BinaryImageEditingModeEnum.biemErase)
      {
        m_drawingTool.Selection.Clear();
      }
      else
      {
        UpdateCommands();
      }
    }

    /// <summary>
    /// Refreshes the commands when a batch of suppressed selection changes ends, as after
    /// OnInvertSelectionExecuting.
    /// </summary>
    private void OnDrawingToolSelectionPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      if (e.PropertyName == "DisableEvents")
      {
        if (!(m_drawingTool.Selection as IDisableEvents).DisableEvents)
        {
          UpdateCommands();
        }
      }
    }

    /// <summary>
    /// Deselecting finishes the edit: the vector shape is dropped and setting CurrentShape to null
    /// burns its preview into the mask unless m_cancelDraw is raised. FlushToBinaryImage relies on
    /// this.
    /// </summary>
    private void OnDrawingToolSelectionCleared(object sender, ICollectionEventArgs e)
    {
      m_shapeSet.Clear();
      CurrentShape = null;
      UpdateCommands();
    }

    /// <summary>
    /// In draw mode a line or fill style change only needs the preview rebuilt and the checks
    /// updated; any other change, such as ShapeType, or any change outside draw mode runs UpdateAll
    /// so the drawing mode follows.
    /// </summary>
    private void OnDrawPropertiesPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      if (EditingMode == BinaryImageEditingModeEnum.biemDraw &&
        (e.PropertyName == "LineWidth" || e.PropertyName == "LineStyle" ||
         e.PropertyName == "FillHatchStyle"))
      {
        using (new SuspendUpdateRestorer(m_window as ISuspendUpdate))
        {
          UpdateShapeAsBitmap();
        }
        UpdateCommands();
      }
      else
      {
        UpdateAll();
      }
    }

    /// <summary>
    /// Erase style changes rebuild the preview only while erase mode is active; UpdateAll runs in
    /// every mode.
    /// </summary>
    private void OnErasePropertiesPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      if (EditingMode == BinaryImageEditingModeEnum.biemErase)
      {
        using (new SuspendUpdateRestorer(m_window as ISuspendUpdate))
        {
          UpdateShapeAsBitmap();
        }
        UpdateShapeAsBitmap();
      }
      UpdateAll();
    }

    /// <summary>
    /// Any change to the current shape rebuilds its preview raster; in erase mode an editing-mode
    /// change on the shape is forced back to none.
    /// </summary>
    private void OnShapePropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      if (e.PropertyName == "EditingMode")
      {
        if (m_editingMode == BinaryImageEditingModeEnum.biemErase)
        {
          (m_currentShape as IEditableShape).EditingMode = EditingModeEnum.emNone;
        }
      }

      UpdateShapeAsBitmap();
    }

    private void OnShapeMoved(object sender, IMoveEventArgs e)
    {
      UpdateShapeAsBitmap();
    }

    #endregion DrawingTool and shape-set handlers

    #region Window handlers

    private void OnWindowPropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      if (e.PropertyName == "ZoomFactor")
      {
        if (EditingMode == BinaryImageEditingModeEnum.biemDraw)
        {
        }
      }
    }

    #endregion Window handlers

    #region Setters

    /// <summary>
    /// The flag is stored before the mask is hidden, so UpdateAll below, which checks it, does not
    /// put the mask back into a disabled tool's window.
    /// </summary>
    private void SetEnabled(bool enabled)
    {
      m_enabled = enabled;

      // Disabling hides the mask the way UpdateAll shows it; enabling lets UpdateAll show it again.
      if (!m_enabled && m_window != null)
      {
        if (m_window is IImageView)
        {
          if ((m_window as IImageView).Viewables()[0] is IImageViewer)
            ((m_window as IImageView).Viewables()[0] as IImageViewer).Mask = null;
        }
        else if (m_binaryImage != null)
          m_window.Data.Remove(m_binaryImage);
      }

      UpdateAll();
    }

    /// <summary>
    /// Detaching first restores the old tool's saved settings and removes this editor's shape sets
    /// and handlers; attaching saves the new tool's settings into m_internalDrawingTool before
    /// overwriting them with the ones this editor needs.
    /// </summary>
    private void SetDrawingTool(IDrawingTool value)
    {
      if (m_drawingTool != null)
      {
        // Puts back the settings captured when this tool was attached.
        CopyDrawingToolProperties(m_internalDrawingTool, m_drawingTool);

        m_drawingTool.ShapeSets.Remove(m_bitmapShapeSet);
        m_drawingTool.ShapeSets.Remove(m_shapeSet);
        if (m_binaryImageAsShapeSet != null)
          m_drawingTool.ShapeSets.Remove(m_binaryImageAsShapeSet);

        m_drawingTool.Drawing -= new EventHandler(this.OnDrawingToolDrawing);
        m_drawingTool.Drawn -= new EventHandler(OnDrawingToolDrawn);

        (m_drawingTool.Selection as ICollectionEvents).Cleared -= new CollectionEventHandler(this.OnDrawingToolSelectionCleared);
        (m_drawingTool.Selection as ICollectionEvents).ItemAdded -= new CollectionEventHandler(this.OnDrawingToolSelectionChanged);
        (m_drawingTool.Selection as ICollectionEvents).ItemRemoved -= new CollectionEventHandler(this.OnDrawingToolSelectionChanged);
        (m_drawingTool.Selection as ICollectionEvents).ItemChanged -= new CollectionEventHandler(this.OnDrawingToolSelectionChanged);
        (m_drawingTool.Selection as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(this.OnDrawingToolSelectionPropertyChanged);
      }

      m_drawingTool = value;

      if (m_drawingTool != null)
      {
        CopyDrawingToolProperties(m_drawingTool, m_internalDrawingTool);
        // The preview set goes in before the drawing set, and the cluster set, if one exists,
        // after them both.
        m_drawingTool.ShapeSets.Add(m_bitmapShapeSet);
        m_drawingTool.ShapeSets.Add(m_shapeSet);

        // Moving and resizing are off in select mode, so clusters taken from the mask pixels
        // cannot be dragged.
        m_drawingTool.AllowMove = EditingMode != BinaryImageEditingModeEnum.biemSelect;
        m_drawingTool.AllowResize = EditingMode != BinaryImageEditingModeEnum.biemSelect;
        m_drawingTool.ConstrainedDrawingEnabled = false;
        m_drawingTool.CoordinatesAlignment = CoordinatesAlignmentEnum.caImage;
        m_drawingTool.CurrentShapeSet = m_shapeSet;
        m_drawingTool.CycleThroughSelectionEnabled = true;
        m_drawingTool.DiscardEmptyShapes = true;
        m_drawingTool.FirstShapeSetAutoSelect = true;
        m_drawingTool.ForceFreeHand = false;
        m_drawingTool.MixedSelectionEnabled = false;
        m_drawingTool.MultipleSelectionEnabled = true;
        m_drawingTool.OnTheFlySelectionEnabled = false;
        m_drawingTool.OverrideProperties = true;
        m_drawingTool.PolygonQuality = 100.0f;
        m_drawingTool.PostDrawingMode = PostDrawingModeEnum.pdmKeepSelection;
        m_drawingTool.SelectionMode = SelectionModeEnum.smListMode;
        m_drawingTool.ShapeSetAutoSelect = false;
        m_drawingTool.ShapeSetsAutoFill = false;
        m_drawingTool.UseShadow = false;

        if (m_binaryImageAsShapeSet != null)
        {
          m_drawingTool.ShapeSets.Add(m_binaryImageAsShapeSet);
          m_drawingTool.CurrentShapeSet = m_binaryImageAsShapeSet;
        }

        m_drawingTool.Drawing += new EventHandler(this.OnDrawingToolDrawing);
        m_drawingTool.Drawn += new EventHandler(this.OnDrawingToolDrawn);

        (m_drawingTool.Selection as ICollectionEvents).Cleared += new CollectionEventHandler(this.OnDrawingToolSelectionCleared);
        (m_drawingTool.Selection as ICollectionEvents).ItemAdded += new CollectionEventHandler(this.OnDrawingToolSelectionChanged);
        (m_drawingTool.Selection as ICollectionEvents).ItemRemoved += new CollectionEventHandler(this.OnDrawingToolSelectionChanged);
        (m_drawingTool.Selection as ICollectionEvents).ItemChanged += new CollectionEventHandler(this.OnDrawingToolSelectionChanged);
        (m_drawingTool.Selection as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(this.OnDrawingToolSelectionPropertyChanged);
      }

      UpdateAll();
    }

    private void OnCurrentPosition_Executing(object sender, IExecutionEventArgs e)
    {
    }

    /// <summary>
    /// Both images are removed from the old window's data before the switch; UpdateAll inserts them
    /// into the new window, and the property handler moves with the window.
    /// </summary>
    private void SetWindow(Jaltevio.Windows.IWindow value)
    {
      if (m_window != null)
      {
        if (m_background != null)
          m_window.Data.Remove(m_background);
        if (m_binaryImage != null)
          m_window.Data.Remove(m_binaryImage);

        (m_window as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnWindowPropertyChanged);
      }

      m_window = value;

      if (m_window != null)
        (m_window as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnWindowPropertyChanged);

      UpdateAll();
    }

    /// <summary>
    /// Only the old background is removed here; UpdateAll inserts the new one at index 0 of the
    /// window data.
    /// </summary>
    private void SetBackground(IImage value)
    {
      if (m_background != null && m_window != null)
        m_window.Data.Remove(m_background);

      m_background = value;
      UpdateAll();
    }

    /// <summary>
    /// Detaches the old image and attaches the new one, keeping the new image's palette aside while
    /// the two-entry editing palette is on it.
    /// </summary>
    private void SetBinaryImage(IImage value)
    {
      if (m_binaryImage != null && m_window != null)
        m_window.Data.Remove(m_binaryImage);

      if (m_binaryImage != null)
      {
        // A pending draw or erase shape is burned into the image it was drawn on.
        CurrentShape = null;
        ((Image)m_binaryImage).Palette = m_savedPalette;
      }

      m_binaryImage = value;
      // Cached zero regions belong to the old image.
      InvalidateBackgroundOS();

      if (m_binaryImage != null)
      {
        m_savedPalette = ((Image)m_binaryImage).Palette;
        ((Image)m_binaryImage).Palette = m_palette;
        // Re-applying the current mode rebuilds the cluster set for the new image when in select
        // mode.
        SetEditingMode(m_editingMode);

        UpdateAll();
      }
    }

    /// <summary>
    /// Leaves the old mode before entering the new one. The order matters: the burn of a pending
    /// shape reads m_editingMode to choose 1 or 0, so it has to happen while the old mode is still
    /// stored.
    /// </summary>
    private void SetEditingMode(BinaryImageEditingModeEnum editingMode)
    {
      if (m_editingMode == BinaryImageEditingModeEnum.biemDraw ||
        m_editingMode == BinaryImageEditingModeEnum.biemErase)
      {
        if (m_drawingTool != null)
        {
          // Sets the drawing tool's DrawingMode to dmNone for an empty block, interrupting any
          // drawing in progress before the shapes are cleared.
          using (new PropertyRestore(m_drawingTool, "DrawingMode", DrawingModeEnum.dmNone))
          {
          }
        }
        if (m_shapeSet != null)
          m_shapeSet.Clear();

        CurrentShape = null;
      }

      // Leaving select mode detaches the cluster set; a new one is built if select mode is entered
      // again.
      if (m_editingMode == BinaryImageEditingModeEnum.biemSelect)
      {
        if (m_drawingTool != null && m_binaryImageAsShapeSet != null)
        {
          m_drawingTool.CurrentShapeSet = m_shapeSet;
          m_drawingTool.ShapeSets.Remove(m_binaryImageAsShapeSet);
        }
      }

      m_editingMode = editingMode;

      // Only fill mode has its own cursor; every other mode shows the default one.
      Cursor cursor = Cursors.Default;
      switch (m_editingMode)
      {
        case BinaryImageEditingModeEnum.biemFill:
          cursor = m_fillCursor;
          break;
      }
      
      if (m_window != null)
      {
        (m_window as Control).Cursor = cursor;
      }

      if (m_editingMode == BinaryImageEditingModeEnum.biemSelect)
      {
        if (m_binaryImage != null)
        {
          if (m_binaryImageAsShapeSetOS != null)
            m_binaryImageAsShapeSetOS.Dispose();
          // Clusters are rebuilt from the current pixels each time select mode is entered,
          // connected according to ConnectivityGraph; the previous cluster object set is disposed
          // first.
          m_binaryImageAsShapeSetOS = new ObjectSet();
          Jaltevio.ObjectSets.Bitmaps.Generation.Functions.Clusters(m_binaryImage, m_binaryImageAsShapeSetOS, m_connectivityGraph);
          m_binaryImageAsShapeSet = m_binaryImageAsShapeSetOS.Attributes["BITMAP"] as IShapeSet;

          Jaltevio.System.ExtendedPropertiesHelper.Name[m_binaryImageAsShapeSet] = new LIString("BinaryImageEditingTool.m_binaryImageAsShapeSet");
          m_binaryImageAsShapeSet.SetShowInTitleBar(false);

          (m_binaryImageAsShapeSet as IDrawable).StandardProperties.LineStyle = LineStyleEnum.lsNull;
          (m_binaryImageAsShapeSet as IDrawable).StandardProperties.FillStyle = FillStyleEnum.fsTransparent;

          if (m_drawingTool != null)
          {
            m_drawingTool.ShapeSets.Add(m_binaryImageAsShapeSet);
            m_drawingTool.CurrentShapeSet = m_binaryImageAsShapeSet;
            m_drawingTool.AllowMove = false;
            m_drawingTool.AllowResize = false;
          }
        }
      }
      else
      {
        // Outside select mode BinaryImageAsShapeSet is null.
        m_binaryImageAsShapeSet = null;

        if (m_drawingTool != null)
        {
          m_drawingTool.AllowMove = true;
          m_drawingTool.AllowResize = true;
          m_drawingTool.CurrentShapeSet = m_shapeSet;
        }
      }

      UpdateCommands();
    }

    /// <summary>
    /// Clamps to [0, 1] and rewrites only the alpha of entry 1: 1.5 becomes 1 with alpha 255, and
    /// 0.5 gives (int)127.5 = 127. The reverse color and preview fill are refreshed from the new
    /// entry.
    /// </summary>
    private void SetOpacity(double value)
    {
      m_opacity = global::System.Math.Max(0.0, global::System.Math.Min(1.0, value));
      m_palette[1] = global::System.Drawing.Color.FromArgb((int)(m_opacity * 255), m_palette[1].R, m_palette[1].G, m_palette[1].B);
      m_reverseColor = ReverseColor(m_palette[1]);
      m_bitmapShapeSet.StandardProperties.FillColor = m_palette[1];
    }

    /// <summary>
    /// Keeps the current opacity: any alpha in the given color is replaced, so with opacity 0.4 the
    /// new entry gets alpha 102.
    /// </summary>
    private void SetColor(global::System.Drawing.Color value)
    {
      m_palette[1] = global::System.Drawing.Color.FromArgb((int)(m_opacity * 255), value);
      m_reverseColor = ReverseColor(m_palette[1]);
      m_bitmapShapeSet.StandardProperties.FillColor = m_palette[1];
    }

    /// <summary>
    /// Moves the change handler from the old properties object to the new one before refreshing.
    /// </summary>
    private void SetDrawProperties(DrawEraseProperties value)
    {
      if (m_drawProperties != null)
        m_drawProperties.PropertyChanged -= new PropertyChangedEventHandler(OnDrawPropertiesPropertyChanged);
      
      m_drawProperties = value;

      if (m_drawProperties != null)
        m_drawProperties.PropertyChanged += new PropertyChangedEventHandler(OnDrawPropertiesPropertyChanged);

      UpdateAll();
    }

    /// <summary>
    /// Same handler hand-over as SetDrawProperties, for the erase settings.
    /// </summary>
    private void SetEraseProperties(DrawEraseProperties value)
    {
      if (m_eraseProperties != null)
        m_eraseProperties.PropertyChanged -= new PropertyChangedEventHandler(OnErasePropertiesPropertyChanged);

      m_eraseProperties = value;

      if (m_eraseProperties != null)
        m_eraseProperties.PropertyChanged += new PropertyChangedEventHandler(OnErasePropertiesPropertyChanged);

      UpdateAll();
    }

    

    private IShapeND m_currentShape = null;
    /// <summary>
    /// Pending draw or erase shape. Setting it to null with a mask attached and m_cancelDraw clear
    /// burns the preview set into the mask, 1 in draw mode and 0 in erase mode, and writes nothing
    /// in other modes. The old shape's handlers and raster are removed before the new shape is
    /// hooked up and rasterized.
    /// </summary>
    private IShapeND CurrentShape
    {
      get { return m_currentShape; }
      set
      {
        // Setting the same shape again does nothing, so repeated nulls do not burn twice.
        if (value == m_currentShape)
          return;

        if (value == null && m_binaryImage != null && !m_cancelDraw)
        {
          using (new SuspendUpdateRestorer(m_window as ISuspendUpdate))
          {
            if (m_editingMode == BinaryImageEditingModeEnum.biemDraw)
            {
              Fill((Image)m_binaryImage, m_bitmapShapeSet, 1);
            }
            else if (m_editingMode == BinaryImageEditingModeEnum.biemErase)
            {
              Fill((Image)m_binaryImage, m_bitmapShapeSet, 0);
            }
            InvalidateBackgroundOS();
          }
        }

        if (m_currentShape != null)
        {
          (m_currentShape as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnShapePropertyChanged);
          m_currentShape.Moved -= new MoveEventHandler(OnShapeMoved);

          m_bitmapShapeSet.Remove(m_currentShapeAsBitmap);
          m_currentShapeAsBitmap = null;
        }

        m_currentShape = value;

        if (m_currentShape != null)
        {
          // Lines and chains get foreground connectivity when drawing and background connectivity
          // otherwise; with Square8, a drawn line is eight-adjacent and an erase line
          // four-adjacent.
          if (m_currentShape is ILineF)
            (m_currentShape as ILineF).Connectivity = GetConnectivity(
              m_editingMode == BinaryImageEditingModeEnum.biemDraw ? ConnectivityGraph : BackgroundConnectivityGraph);
          else if (m_currentShape is IChainF)
            (m_currentShape as IChainF).Connectivity = GetConnectivity(
              m_editingMode == BinaryImageEditingModeEnum.biemDraw ? ConnectivityGraph : BackgroundConnectivityGraph);

          (m_currentShape as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnShapePropertyChanged);
          m_currentShape.Moved += new MoveEventHandler(OnShapeMoved);

          UpdateShapeAsBitmap();
        }
        else
        {
          m_currentShapeAsBitmap = null;
        }
      }
    }
    #endregion Setters

    #region Members

    /// <summary>
    /// Clearing the selection makes OnDrawingToolSelectionCleared burn any pending shape, so
    /// calling this before reading the mask brings the pixels up to date.
    /// </summary>
    public void FlushToBinaryImage()
    {
      if (m_drawingTool != null)
        m_drawingTool.Selection.Clear();
    }

    /// <summary>
    /// Adds or erases oneImage to the mask.
    /// </summary>
    /// <param name="image">The image to be laid over the mask.</param>
    public void Merge(IImage image, bool erase)
    {
      // Sets every pixel set in image, or clears them when erase is true. The action is built
      // before the pixels change so it clones the old mask, and it is pushed only after the merge.
      MergeAction action = new MergeAction(this, image, erase);

      if (!erase)
      {
        Jaltevio.Images.Logic.Functions.Or(m_binaryImage, image, m_binaryImage);
      }
      else
      {
        Jaltevio.Images.Logic.Functions.Difference(m_binaryImage, image, m_binaryImage);
      }
      InvalidateBackgroundOS();
      UpdateAll();

      if (m_undoableActionStack != null)
      {
        m_undoableActionStack.Push(action);
      }
    }

    #endregion Members

    #region Private methods

    /// <summary>
    /// Square8 maps to eight-adjacency and every other graph to four-adjacency.
    /// </summary>
    private ConnectivityEnum GetConnectivity(PredefinedNgbGraphEnum ngbGraph)
    {
      return ngbGraph == PredefinedNgbGraphEnum.Square8 ?
        ConnectivityEnum.cnEightAdjacency : ConnectivityEnum.cnFourAdjacency;
    }

    private IShapeND m_currentShapeAsBitmap = null;
    /// <summary>
    /// Replaces the preview with a fresh raster of the current shape. The mode's line style, scaled
    /// width and fill are put on m_shapeSet's standard properties, the shape is rasterized, and the
    /// set is then made invisible again.
    /// </summary>
    private void UpdateShapeAsBitmap()
    {
      if (m_currentShape == null)
        return;

      if (m_currentShapeAsBitmap != null)
      {
        m_bitmapShapeSet.Remove(m_currentShapeAsBitmap);
      }

      DrawEraseProperties props = EditingMode == BinaryImageEditingModeEnum.biemDraw ?
        DrawProperties : EraseProperties;

      SetShapeSetProperties(m_shapeSet.StandardProperties, props);

      IBitmapShapeND bitmapShape = (m_currentShape as IBitmapShapeConvertible).BitmapShape(true);
      m_shapeSet.StandardProperties.LineStyle = LineStyleEnum.lsNull;
      m_shapeSet.StandardProperties.FillStyle = FillStyleEnum.fsTransparent;

      m_bitmapShapeSet.Add(bitmapShape);

      // The item is read back from the set so m_currentShapeAsBitmap refers to what the set holds;
      // the next call or a CurrentShape change removes it by that reference.
      m_currentShapeAsBitmap = m_bitmapShapeSet[m_bitmapShapeSet.Count - 1];
    }

    /// <summary>
    /// Pixel writes for burned shapes, deleted selections and flood fills all go through here. A
    /// pending draw or erase action is committed first so its snapshot sees the pixels before this
    /// write; the mask's ROI is narrowed to roi and its events are off only for the fill.
    /// </summary>
    private void Fill(Image mask, IShapeSet roi, int value)
    {
      if (m_ongoingDrawEraseAction != null)
      {
        m_ongoingDrawEraseAction.Commit();
      }

      using (new PropertyRestore(mask, "ROI", roi))
      {
        using (new PropertyRestore(mask, "DisableEvents", true))
        {
          Jaltevio.Images.Utility.Functions.Fill(mask, value);
        }
      }
    }

    /// <summary>
    /// Brings the window, drawing tool and commands in line with the current state; it can run
    /// often because each insert is guarded by a Contains check.
    /// </summary>
    private void UpdateAll()
    {
      if (m_background != null && m_window != null &&
        !m_window.Data.Contains(m_background))
      {
        // The background goes to the bottom of the window data.
        m_window.Data.Insert(0, m_background);
      }

      if (m_enabled && m_binaryImage != null && m_window != null &&
        !m_window.Data.Contains(m_binaryImage))
      {
        // Image views take the mask through their first viewer's Mask property; other windows get
        // it as a data item.
        if (m_window is IImageView)
        {
          if ((m_window as IImageView).Viewables()[0] is IImageViewer)
          {
            ((m_window as IImageView).Viewables()[0] as IImageViewer).Mask = m_binaryImage;
          }
        }
        else
        {
          // Inserted just above the background: at index 1 when the data already has items, at
          // index 0 when it is empty.
          m_window.Data.Insert(global::System.Math.Min(1, m_window.Data.Count), m_binaryImage);
        }
      }

      if (m_drawingTool != null)
      {
        m_drawingTool.Window = m_window;
      }

      if (m_drawingTool != null)
      {
        switch (m_editingMode)
        {
          case BinaryImageEditingModeEnum.biemSelect:
            SetDrawingMode(ShapeDrawingModeEnum.sdmRectangle);
            m_drawingTool.DrawingMode = DrawingModeEnum.dmSelect;
            break;
          case BinaryImageEditingModeEnum.biemDraw:
            SetDrawingMode(m_drawProperties.ShapeType);
            break;
          case BinaryImageEditingModeEnum.biemErase:
            SetDrawingMode(m_eraseProperties.ShapeType);
            break;
          case BinaryImageEditingModeEnum.biemFill:
            // Fill mode draws single points with no chain interpolation and lazily builds the
            // zero-valued components a click is matched against, using the background
            // connectivity; with a Square8 foreground they are four-connected, so two zero regions
            // touching only at a corner stay separate.
            m_drawingTool.ChainInterpolator = null;
            m_drawingTool.DrawingMode = DrawingModeEnum.dmPoint;

            if (m_binaryImage != null && m_backgroundOS == null)
            {
              m_backgroundOS = new ObjectSet();
              Jaltevio.ObjectSets.Bitmaps.Generation.Functions.Threshold(m_binaryImage, m_backgroundOS,
                new IntervalD(0, 0), BackgroundConnectivityGraph);
            }
            break;
        }
      }
      UpdateCommands();
    }

    /// <summary>
    /// With no window every command is off. Otherwise the mode and color commands are on, the
    /// active mode is checked, selection commands work only in select mode with a drawing tool, and
    /// style commands reflect the draw or erase properties.
    /// </summary>
    private void UpdateCommands()
    {
      if (m_window == null)
      {
        foreach (ICommand command in m_commands)
          command.Enabled = false;
        return;
      }
      else
      {
        m_commands.Select.Enabled = true;
        m_commands.Draw.Enabled = true;
        m_commands.Erase.Enabled = true;
        m_commands.Fill.Enabled = true;
        m_commands.ChooseColor.Enabled = true;
        m_commands.ChooseOpacity.Enabled = true;
      }

      m_commands.Select.Checked = false;
      m_commands.Draw.Checked = false;
      m_commands.Erase.Checked = false;
      m_commands.Fill.Checked = false;

      m_commands.InvertSelection.Enabled = false;
      m_commands.DeleteSelection.Enabled = false;

      DrawEraseProperties props = null;

      switch (m_editingMode)
      {
        case BinaryImageEditingModeEnum.biemSelect:
          m_commands.Select.Checked = true;

          if (m_drawingTool != null)
          {
            m_commands.InvertSelection.Enabled = true;
            m_commands.DeleteSelection.Enabled = m_drawingTool.Selection.Count > 0;
          }
          break;
        case BinaryImageEditingModeEnum.biemDraw:
          m_commands.Draw.Checked = true;
          props = m_drawProperties;
          break;
        case BinaryImageEditingModeEnum.biemErase:
          m_commands.Erase.Checked = true;
          props = m_eraseProperties;
          break;
        case BinaryImageEditingModeEnum.biemFill:
          m_commands.Fill.Checked = true;
          break;
      }

      if (props != null)
      {
        foreach (ShapeDrawingModeEnum shapeDrawingMode in Enum.GetValues(typeof(ShapeDrawingModeEnum)))
        {
          m_commands.ShapeType[shapeDrawingMode].Enabled = true;
          m_commands.ShapeType[shapeDrawingMode].Checked = shapeDrawingMode == props.ShapeType;
        }

        foreach (LineStyleEnum lineStyle in Enum.GetValues(typeof(LineStyleEnum)))
        {
          m_commands.LineStyle[lineStyle].Enabled = true;
          m_commands.LineStyle[lineStyle].Checked = lineStyle == props.CurrentShapeProperties.LineStyle;
        }

        foreach (LineWidthEnum lineWidth in Enum.GetValues(typeof(LineWidthEnum)))
        {
          m_commands.LineWidth[lineWidth].Enabled = true;
          // The width check compares the command's Tag with the current width: a width of 3 checks
          // the 3-pixel command, and a width of 15 checks the custom one, whose Tag is 15.
          m_commands.LineWidth[lineWidth].Checked =
            float.Parse(m_commands.LineWidth[lineWidth].Tag.ToString()) ==
            props.CurrentShapeProperties.LineWidth.Width;
        }

        foreach (FillHatchStyleEnum fillHatchStyle in Enum.GetValues(typeof(FillHatchStyleEnum)))
        {
          m_commands.FillHatchStyle[fillHatchStyle].Enabled = true;
          m_commands.FillHatchStyle[fillHatchStyle].Checked =
            fillHatchStyle == props.ClosedShapeProperties.FillHatchStyle;
        }
      }
      else
      {
        foreach (ShapeDrawingModeEnum shapeDrawingMode in Enum.GetValues(typeof(ShapeDrawingModeEnum)))
          m_commands.ShapeType[shapeDrawingMode].Enabled = false;
        foreach (LineStyleEnum lineStyle in Enum.GetValues(typeof(LineStyleEnum)))
          m_commands.LineStyle[lineStyle].Enabled = false;
        foreach (LineWidthEnum lineWidth in Enum.GetValues(typeof(LineWidthEnum)))
          m_commands.LineWidth[lineWidth].Enabled = false;
        // Outside draw and erase, fill hatch commands stay enabled in fill mode only.
        foreach (FillHatchStyleEnum style in Enum.GetValues(typeof(FillHatchStyleEnum)))
          m_commands.FillHatchStyle[style].Enabled = m_editingMode == BinaryImageEditingModeEnum.biemFill;
      }
    }

    /// <summary>
    /// Copies the mode's line style, its possibly zoom-scaled width and its fill onto the given
    /// standard properties.
    /// </summary>
    private void SetShapeSetProperties(IStandardProperties stdProps, DrawEraseProperties props)
    {
      stdProps.LineStyle = props.CurrentShapeProperties.LineStyle;
      stdProps.LineWidth = GetLineWidth(props);

      SetFillHatchStyle(stdProps, props.ClosedShapeProperties.FillHatchStyle);
    }

    /// <summary>
    /// Null maps to a transparent fill, solid to a solid fill, and each hatch value to a hatch fill
    /// with the matching pattern.
    /// </summary>
    private void SetFillHatchStyle(IStandardProperties stdProps, FillHatchStyleEnum fillHatchStyle)
    {
      if (fillHatchStyle == FillHatchStyleEnum.fhsNull)
        stdProps.FillStyle = FillStyleEnum.fsTransparent;
      else if (fillHatchStyle == FillHatchStyleEnum.fhsSolid)
        stdProps.FillStyle = FillStyleEnum.fsSolid;
      else
      {
        stdProps.FillStyle = FillStyleEnum.fsHatch;

        switch (fillHatchStyle)
        {
          case FillHatchStyleEnum.fhsHorizontalHatch:
            stdProps.HatchStyle = HatchStyleEnum.hsHorizontal;
            break;
          case FillHatchStyleEnum.fhsVerticalHatch:
            stdProps.HatchStyle = HatchStyleEnum.hsVertical;
            break;
          case FillHatchStyleEnum.fhsForwardDiagonalHatch:
            stdProps.HatchStyle = HatchStyleEnum.hsForwardDiagonal;
            break;
          case FillHatchStyleEnum.fhsBackwardDiagonalHatch:
            stdProps.HatchStyle = HatchStyleEnum.hsBackwardDiagonal;
            break;
          case FillHatchStyleEnum.fhsCrossHatch:
            stdProps.HatchStyle = HatchStyleEnum.hsCross;
            break;
          case FillHatchStyleEnum.fhsDiagonalCrossHatch:
            stdProps.HatchStyle = HatchStyleEnum.hsDiagonalCross;
            break;
        }
      }
    }

    /// <summary>
    /// Used in both directions: into m_internalDrawingTool when a tool is attached and back into
    /// the tool when it is detached.
    /// </summary>
    private void CopyDrawingToolProperties(IDrawingTool source, IDrawingTool dest)
    {
      dest.AllowMove = source.AllowMove;
      dest.AllowResize = source.AllowResize;
      dest.ConstrainedDrawingEnabled = source.ConstrainedDrawingEnabled;
      dest.CurrentShapeSet = source.CurrentShapeSet;
      dest.CoordinatesAlignment = source.CoordinatesAlignment;
      dest.CycleThroughSelectionEnabled = source.CycleThroughSelectionEnabled;
      dest.DiscardEmptyShapes = source.DiscardEmptyShapes;
      dest.FirstShapeSetAutoSelect = source.FirstShapeSetAutoSelect;
      dest.ForceFreeHand = source.ForceFreeHand;
      dest.MixedSelectionEnabled = source.MixedSelectionEnabled;
      dest.MultipleSelectionEnabled = source.MultipleSelectionEnabled;
      dest.OnTheFlySelectionEnabled = source.OnTheFlySelectionEnabled;
      dest.OverrideProperties = source.OverrideProperties;
      dest.PolygonQuality = source.PolygonQuality;
      dest.PostDrawingMode = source.PostDrawingMode;
      dest.RotationCenterMode = source.RotationCenterMode;
      dest.RotationHandleDistance = source.RotationHandleDistance;
      dest.RotationMode = source.RotationMode;
      dest.SelectionMode = source.SelectionMode;
      dest.ShapeSetAutoSelect = source.ShapeSetAutoSelect;
      dest.ShapeSetsAutoFill = source.ShapeSetsAutoFill;
      dest.UseShadow = source.UseShadow;
    }

    /// <summary>
    /// With auto-scale on and a zoomable window the width is divided by the horizontal zoom factor,
    /// so a 9-pixel width at zoom 3 becomes 3 image pixels; otherwise the stored width is returned.
    /// </summary>
    private SizeF GetLineWidth(DrawEraseProperties props)
    {
      IZoomable zoomableWindow = m_window as IZoomable;

      if (m_lineWidthAutoScale && zoomableWindow != null)
      {
        float val = (float)(props.CurrentShapeProperties.LineWidth.Width / zoomableWindow.ZoomFactor.Width);
        return new SizeF(val, val);
      }
      else
      {
        return new SizeF(props.CurrentShapeProperties.LineWidth);
      }
    }
    /// <summary>
    /// Casts through int, so each ShapeDrawingModeEnum value must share its number with the
    /// matching DrawingModeEnum value.
    /// </summary>
    private void SetDrawingMode(ShapeDrawingModeEnum shapeDrawingMode)
    {
      if (m_drawingTool == null)
        return;

      m_drawingTool.DrawingMode = (DrawingModeEnum)(int)shapeDrawingMode;
    }

    /// <summary>
    /// Same number-for-number cast as SetDrawingMode, in both directions.
    /// </summary>
    private DrawingModeEnum ToDrawingMode(ShapeDrawingModeEnum shapeDrawingMode)
    {
      return (DrawingModeEnum)(int)shapeDrawingMode;
    }

    private ShapeDrawingModeEnum ToShapeDrawingMode(DrawingModeEnum drawingMode)
    {
      return (ShapeDrawingModeEnum)(int)drawingMode;
    }

    /// <summary>
    /// Opposite of ConnectivityGraph: Square8 gives Square4 and anything else gives Square8, so
    /// foreground and background regions use complementary adjacencies.
    /// </summary>
    private PredefinedNgbGraphEnum BackgroundConnectivityGraph
    {
      get
      {
        return m_connectivityGraph == PredefinedNgbGraphEnum.Square8 ? PredefinedNgbGraphEnum.Square4 :
          PredefinedNgbGraphEnum.Square8;
      }
    }

    /// <summary>
    /// Disposes the cached zero components so the next fill-mode UpdateAll builds them from the
    /// current pixels.
    /// </summary>
    private void InvalidateBackgroundOS()
    {
      if (m_backgroundOS != null)
      {
        m_backgroundOS.Dispose();
        m_backgroundOS = null;
      }
    }

    #region Revert

    /// <summary>
    /// Generates the reverse of ABGR color.
    /// </summary>
    /// <param name="color">The color to be reversed.</param>
    /// <returns>The reversed version of argument as ABGR color.</returns>
    private global::System.Drawing.Color ReverseColor(global::System.Drawing.Color color)
    {
      // Each channel becomes 255 minus alpha/255 times its distance above the smallest channel.
      // For A 255, R 200, G 100, B 50: gap is 150 with R largest and B smallest, so R becomes 105,
      // B becomes 105 + 150 = 255 and G becomes 105 + 100 = 205, giving (255, 105, 205, 255).
      int[] c = { color.R, color.G, color.B };
      int m = -1, n = -1, gap = -1;
      double projection;
      int[] reverseColor;
      int i;

      // Find out the biggest and the smallest number of the triplet.
      for (int j = 0; j < 3; j++)
      {
        // Over every ordered pair, m ends as the index of the largest channel and n as the
        // smallest, with gap their difference; ties keep the first pair found.
        for (int k = 0; k < 3; k++)
        {
          int diff = c[j] - c[k];
          if (gap < diff)
          {
            gap = diff;
            m = j;
            n = k;
          }
        }
      }

      // Alpha scales the spread: with alpha 0 every channel comes out as 255.
      projection = color.A / 255.0;
      reverseColor = new int[3];
      i = NotIAndNotJ(m, n);

      reverseColor[m] = 0xFF - (int)(projection * gap);
      reverseColor[n] = (int)(reverseColor[m] + projection * (c[m] - c[n]));
      reverseColor[i] = (int)(reverseColor[m] + projection * (c[m] - c[i]));
      return global::System.Drawing.Color.FromArgb(color.A, (byte)reverseColor[0], (byte)reverseColor[1], (byte)reverseColor[2]);
    }

    /// <summary>
    /// Returns the index among 0, 1 and 2 that is neither i nor j; for 1 and 2 it gives 0, for 0
    /// and 2 it gives 1.
    /// </summary>
    private int NotIAndNotJ(int i, int j)
    {
      if (i != 0 && j != 0)
        return 0;
      else if (i != 1 && j != 1)
        return 1;
      else
        return 2;
    }

    #endregion Revert

    #endregion Private methods

    /// <summary>
    /// Holds the editor's toolbar commands and exposes the style groups through small indexer
    /// objects keyed by enum.
    /// </summary>
    public class CommandCollection : Jaltevio.Commands.CommandCollection
    {
      #region Nested types

      public class ShapeTypeIndexer
      {
        private CommandCollection m_owner;

        internal ShapeTypeIndexer(CommandCollection owner)
        {
          m_owner = owner;
        }

        public ICommand this[ShapeDrawingModeEnum shapeDrawingMode]
        {
          // Shape types are looked up in a dictionary, so an enum value without an entry throws on
          // lookup.
          get { return m_owner.m_shapeType[shapeDrawingMode]; }
        }
      }

      public class LineStyleIndexer
      {
        private CommandCollection m_owner;

        internal LineStyleIndexer(CommandCollection owner)
        {
          m_owner = owner;
        }

        public ICommand this[LineStyleEnum lineStyle]
        {
          // Looks up by array position, so each array below must list its commands in the order of
          // its enum's numeric values.
          get { return m_owner.m_lineStyle[(int)lineStyle]; }
        }
      }

      public class LineWidthIndexer
      {
        private CommandCollection m_owner;

        internal LineWidthIndexer(CommandCollection owner)
        {
          m_owner = owner;
        }

        public ICommand this[LineWidthEnum lineWidth]
        {
          get { return m_owner.m_lineWidth[(int)lineWidth]; }
        }
      }

      public class FillHatchStyleIndexer
      {
        private CommandCollection m_owner;

        internal FillHatchStyleIndexer(CommandCollection owner)
        {
          m_owner = owner;
        }

        public ICommand this[FillHatchStyleEnum fillHatchStyle]
        {
          get { return m_owner.m_fillHatchStyle[(int)fillHatchStyle]; }
        }
      }

      #endregion Nested types

      #region Properties

      private Command m_select = new Command(new LIString("Command.Images.BinaryImageEditingTool.Select", true),
        new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Select"));

      private Command m_draw = new Command(new LIString("Command.Images.BinaryImageEditingTool.Draw", true),
        new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Draw"));

      private Command m_erase = new Command(new LIString("Command.Images.BinaryImageEditingTool.Erase", true),
        new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Erase"));

      private Command m_fill = new Command(new LIString("Command.Images.BinaryImageEditingTool.Fill", true),
        new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Fill"));

      private Dictionary<ShapeDrawingModeEnum, Command> m_shapeType = new Dictionary<ShapeDrawingModeEnum, Command>
      {
         {ShapeDrawingModeEnum.sdmPolylineFreeHand, new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.Freehand Polyline", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.Freehand Polyline"))},
         {ShapeDrawingModeEnum.sdmPolygonFreeHand, new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.Freehand Polygon", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.Freehand Polygon"))},
         {ShapeDrawingModeEnum.sdmLine , new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.Line", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.Line"))},
         {ShapeDrawingModeEnum.sdmRectangle, new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.Rectangle", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.Rectangle"))},
         {ShapeDrawingModeEnum.sdmEllipse, new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.Ellipse", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.Ellipse"))},
         {ShapeDrawingModeEnum.sdmPolygon, new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.Polygon", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.Polygon"))},
         {ShapeDrawingModeEnum.sdmPolyline, new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.Polyline", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.Polyline"))},
         {ShapeDrawingModeEnum.sdmCircle3Points , new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.Circle3Points", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.Circle3Points"))},
         {ShapeDrawingModeEnum.sdmCircleBoundingBox , new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.CircleBoundingBox", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.CircleBoundingBox"))},
         {ShapeDrawingModeEnum.sdmCircleDiameter , new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.CircleDiameter", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.CircleDiameter"))},
         {ShapeDrawingModeEnum.sdmCircleRadius , new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.CircleRadius", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.CircleRadius"))},
         {ShapeDrawingModeEnum.sdmText , new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.Text", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.Text"))},
         {ShapeDrawingModeEnum.sdmAssistedPolyline , new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.Assisted Polyline", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.Assisted Polyline"))},
         {ShapeDrawingModeEnum.sdmAssistedPolygon , new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.Assisted Polygon", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.Assisted Polygon"))},
         {ShapeDrawingModeEnum.sdmEasyPolygonFromCircle , new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.Easy Polygon From Circle", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.Easy Polygon From Circle"))},
         {ShapeDrawingModeEnum.sdmEasyPolygonFromRectangle , new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.Easy Polygon From Rectangle", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.Easy Polygon From Rectangle"))},
         {ShapeDrawingModeEnum.sdmPoint, new Command(new LIString("Command.Images.BinaryImageEditingTool.Shape.Point", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Shape.Point"))},
      };

      /// <summary>
      /// The position in this array is the index LineStyleIndexer uses, so this order must follow
      /// LineStyleEnum's numeric values.
      /// </summary>
      Command[] m_lineStyle = new Command[]{
         new Command(
            new LIString("Command.Images.BinaryImageEditingTool.LineStyle.Solid", true), 
            new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Line Style.Solid")),

         new Command(
            new LIString("Command.Images.BinaryImageEditingTool.LineStyle.Dash", true), 
            new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Line Style.Dash")),
          
         new Command(
            new LIString("Command.Images.BinaryImageEditingTool.LineStyle.Dot", true),
            new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Line Style.Dot")),
          
         new Command(
            new LIString("Command.Images.BinaryImageEditingTool.LineStyle.Dash Dot", true), 
            new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Line Style.Dash Dot")),
          
         new Command(
            new LIString("Command.Images.BinaryImageEditingTool.LineStyle.Dash Dot Dot", true), 
            new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Line Style.Dash Dot Dot")),
          
         new Command(
            new LIString("Command.Images.BinaryImageEditingTool.LineStyle.Null", true),  
            new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Line Style.Null"))
      };

      /// <summary>
      /// The custom width is kept last; LineWidthCustom reads it from the end of the array.
      /// </summary>
      Command[] m_lineWidth = new Command[]{
         new Command(new LIString("Command.Images.BinaryImageEditingTool.LineWidth.1 pixel", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Line Width.1 pixel")),
         new Command(new LIString("Command.Images.BinaryImageEditingTool.LineWidth.2 pixels", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Line Width.2 pixels")),
         new Command(new LIString("Command.Images.BinaryImageEditingTool.LineWidth.3 pixels", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Line Width.3 pixels")),
         new Command(new LIString("Command.Images.BinaryImageEditingTool.LineWidth.5 pixels", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Line Width.5 pixels")),
         new Command(new LIString("Command.Images.BinaryImageEditingTool.LineWidth.9 pixels", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Line Width.9 pixels")),
         new Command(new LIString("Command.Images.BinaryImageEditingTool.LineWidth.Custom", true), new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Line Width.Custom")),
      };

      Command[] m_fillHatchStyle =
      {
         new Command(
            new LIString("Command.Images.BinaryImageEditingTool.FillHatchStyle.Null", true), 
            new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Fill/Hatch Style.Null")),

         new Command(
            new LIString("Command.Images.BinaryImageEditingTool.FillHatchStyle.Solid", true), 
            new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Fill/Hatch Style.Solid")),
          
         new Command(
            new LIString("Command.Images.BinaryImageEditingTool.FillHatchStyle.Horizontal Hatch", true), 
            new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Fill/Hatch Style.Horizontal Hatch")),
          
         new Command(
            new LIString("Command.Images.BinaryImageEditingTool.FillHatchStyle.Vertical Hatch", true),
            new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Fill/Hatch Style.Vertical Hatch")),
          
         new Command(
            new LIString("Command.Images.BinaryImageEditingTool.FillHatchStyle.Forward Diagonal Hatch", true), 
            new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Fill/Hatch Style.Forward Diagonal Hatch")),
          
         new Command(
            new LIString("Command.Images.BinaryImageEditingTool.FillHatchStyle.Backward Diagonal Hatch", true), 
            new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Fill/Hatch Style.Backward Diagonal Hatch")),
          
         new Command(
            new LIString("Command.Images.BinaryImageEditingTool.FillHatchStyle.Cross Hatch", true),  
            new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Fill/Hatch Style.Cross Hatch")),
          
         new Command(
            new LIString("Command.Images.BinaryImageEditingTool.FillHatchStyle.Diagonal Cross Hatch", true),  
            new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Fill/Hatch Style.Diagonal Cross Hatch"))
      };

      private Command m_deleteSelection = new Command(new LIString("Command.Images.BinaryImageEditingTool.Selection Delete", true),
        new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Delete Selection"));

      private Command m_invertSelection = new Command(new LIString("Command.Images.BinaryImageEditingTool.Selection Invert", true),
        new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Invert Selection"));

      private Command m_chooseColor = new Command(new LIString("Command.Images.BinaryImageEditingTool.Choose Color", true),
        new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Color"));

      private Command m_chooseOpacity = new Command(new LIString("Command.Images.BinaryImageEditingTool.Opacity.Custom", true),
        new Jaltevio.Windows.InputEvent("Toolbar.BinaryImageEditingTool.Opacity.Custom"));

      #endregion Properties

      #region Indexers

      public Command DeleteSelection
      {
        get { return m_deleteSelection; }
      }

      public Command InvertSelection
      {
        get { return m_invertSelection; }
      }

      public Command ChooseColor
      {
        get { return m_chooseColor; }
      }
      public Command ChooseOpacity
      {
        get { return m_chooseOpacity; }
      }

      public Command Select
      {
        get { return m_select; }
      }

      public Command Draw
      {
        get { return m_draw; }
      }

      public Command Erase
      {
        get { return m_erase; }
      }

      public Command Fill
      {
        get { return m_fill; }
      }

      public ShapeTypeIndexer ShapeType
      {
        get { return m_shapeTypeIndexer; }
      }
      private ShapeTypeIndexer m_shapeTypeIndexer;

      public LineStyleIndexer LineStyle
      {
        get { return m_lineStyleIndexer; }
      }
      private LineStyleIndexer m_lineStyleIndexer;

      public LineWidthIndexer LineWidth
      {
        get { return m_lineWidthIndexer; }
      }
      private LineWidthIndexer m_lineWidthIndexer;

      public Command LineWidthCustom
      {
        get { return m_lineWidth[m_lineWidth.Length - 1]; }
      }

      public FillHatchStyleIndexer FillHatchStyle
      {
        get { return m_fillHatchStyleIndexer; }
      }
      private FillHatchStyleIndexer m_fillHatchStyleIndexer;


      #endregion Indexers

      #region Constructor

      static CommandCollection()
      {
      }

      /// <summary>
      /// Indexers are created first because the Tag loops below go through them. Every command is
      /// added to the base collection, which UpdateCommands enumerates to disable all of them when
      /// there is no window.
      /// </summary>
      internal CommandCollection()
      {
        m_shapeTypeIndexer = new ShapeTypeIndexer(this);
        m_lineStyleIndexer = new LineStyleIndexer(this);
        m_lineWidthIndexer = new LineWidthIndexer(this);
        m_fillHatchStyleIndexer = new FillHatchStyleIndexer(this);

        Add(m_select);
        Add(m_draw);
        Add(m_erase);
        Add(m_fill);
        AddCommands(m_shapeType.Values.ToArray());
        AddCommands(m_lineStyle);
        AddCommands(m_lineWidth);
        AddCommands(m_fillHatchStyle);
        Add(m_deleteSelection);
        Add(m_invertSelection);
        Add(m_chooseColor);
        Add(m_chooseOpacity);

        // Tags hold the enum values, which the tool's handlers parse back from their text.
        foreach (ShapeDrawingModeEnum shapeDrawingMode in Enum.GetValues(typeof(ShapeDrawingModeEnum)))
        {
          ShapeType[shapeDrawingMode].Tag = shapeDrawingMode;
        }

        foreach (LineStyleEnum lineStyle in Enum.GetValues(typeof(LineStyleEnum)))
        {
          LineStyle[lineStyle].Tag = lineStyle;
        }

        foreach (FillHatchStyleEnum fillHatchStyle in Enum.GetValues(typeof(FillHatchStyleEnum)))
        {
          FillHatchStyle[fillHatchStyle].Tag = fillHatchStyle;
        }

        // Width tags are plain ints read back as the width; the custom command's 15 only decides
        // when it shows as checked, since its handler reads the width from the execution
        // arguments.
        m_lineWidthIndexer[LineWidthEnum.lw1].Tag = 1;
        m_lineWidthIndexer[LineWidthEnum.lw2].Tag = 2;
        m_lineWidthIndexer[LineWidthEnum.lw3].Tag = 3;
        m_lineWidthIndexer[LineWidthEnum.lw5].Tag = 5;
        m_lineWidthIndexer[LineWidthEnum.lw9].Tag = 9;
        m_lineWidthIndexer[LineWidthEnum.lwCustom].Tag = 15;
      }

      private void AddCommands(Command[] commands)
      {
        foreach (ICommand command in commands)
        {
          Add(command);
        }
      }

      #endregion Constructor
    }

    /// <summary>
    /// Field initializers run before the constructor body, so the commands exist when the
    /// constructor hooks their handlers.
    /// </summary>
    private CommandCollection m_commands = new CommandCollection();

    #region ICommandContainer Members

    public CommandCollection Commands
    { get { return m_commands; } }

    ICommandCollection ICommandContainer.Commands
    { get { return m_commands; } }

    #endregion

    #region IPropertyChangeEvents Members

    /// <summary>
    /// The delegate list is created on first subscription; removing before any subscription does
    /// nothing.
    /// </summary>
    protected WeakMulticastDelegate m_propertyChanging;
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

    protected WeakMulticastDelegate m_propertyChanged;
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

    #endregion

    #region IUndoableActionProvider Members

    /// <summary>
    /// Defaults to a new stack; setting null turns undo recording off because every push checks for
    /// it.
    /// </summary>
    private IUndoableActionStack m_undoableActionStack = new UndoableActionStack();
    /// <summary>
    /// Gets or Sets the undoable action stack.
    /// </summary>
    public IUndoableActionStack UndoableActionStack
    {
      get { return m_undoableActionStack; }
      set
      {
        if (m_undoableActionStack == value)
          return;

        m_undoableActionStack = value;
      }
    }

    #endregion

    #region IBinaryImageEditingTool Members

    /// <summary>
    /// Non-null only in select mode with a mask attached.
    /// </summary>
    public IShapeSet BinaryImageAsShapeSet
    {
      get { return m_binaryImageAsShapeSet; }
    }

    #endregion
  }
}
