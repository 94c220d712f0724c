/*
 * Keeps an image's ROI property and an editable shape set in step. The shape set is read from the
 * image's ROI property by reflection and attached to the drawing window, replacing any other set
 * with the ROI name. Every change to the set is written back, with an empty set stored as null.
 * While that write runs, the m_skipImagePropertyChanged flag makes OnImagePropertyChanged ignore
 * the resulting ROI notification, so the set is not reloaded.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Design;
using Jaltevio.System.Collections;
using Jaltevio.Drawing;
using Jaltevio.System;
using Jaltevio.Geometry;
using Jaltevio.System.Drawing;

namespace Jaltevio.Images
{
	public class ROITool : InteractiveShapesToolBase
	{
		public ROITool()
		{
			m_lastDrawingMode = DrawingModeEnum.dmSelect;
		}

		protected override LIString ShapeSetPropertyName()
		{
			return m_shapeSetPropertyName;
		}

		protected override LIString ShapeSetName()
		{
			return m_shapeSetName;
		}

		protected override void SetShapeSet(IShapeSet value)
		{
			base.SetShapeSet(value);

			if (ShapeSet != null && !DrawingTool.Window.Data.Contains(ShapeSet))
			{
				// Removes any other shape set in the window that carries the ROI name, so the
				// window ends up with this one.
				var sameIndexROI = DrawingTool.Window.Data.FirstOrDefault(item => item is IShapeSet && ExtendedPropertiesHelper.Name[item] == (object)ShapeSetName());
				if (sameIndexROI != null)
				{
					DrawingTool.Window.Data.Remove(sameIndexROI);
				}
				DrawingTool.Window.Data.Add(ShapeSet);
			}
		}

		protected override IShapeSet GetShapeSet(IImage image)
		{
			IShapeSet result = image.GetType().GetProperty("ROI").GetValue(image, null) as IShapeSet;
			// When the image has no ROI, the stored shape-set property is removed and the base
			// class supplies a set.
			if (result == null)
			{
				ExtendedPropertiesHelper.Remove(m_image.Target, m_shapeSetPropertyName);
				return base.GetShapeSet(image);
			}

			ExtendedPropertiesHelper.SetValue(result, m_showInTitleBarPropertyName, false, ExtendedPropertyFeaturesEnum.epfNone);

			if ((result as IDrawable).GraphicPropertiesCollection == null)
			{
				(result as IDrawable).GraphicPropertiesCollection = GraphicProperties;
			}

			return result;
		}

		protected override void OnShapeSetChanged(object sender, ICollectionEventArgs e)
		{
			using(new PropertyRestore(this, "m_skipImagePropertyChanged", true))
			{
				// An empty shape set is stored as null, so an image with no shapes reports no ROI.
				Image.GetType().GetProperty("ROI").SetValue(Image, ShapeSet.Count == 0 ? null : ShapeSet, null);
			}
		}

		protected override void OnDrawingToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			base.OnDrawingToolPropertyChanged(sender, e);

			if(DrawingTool.CurrentShapeSet != ShapeSet)
				return;

			if (e.PropertyName == "CurrentShapeSet")
			{
				// Applies only when this tool's own set becomes current: free coordinate
				// alignment, and a return to the previous mode after drawing.
				DrawingTool.CoordinatesAlignment = CoordinatesAlignmentEnum.caFree;
				DrawingTool.PostDrawingMode = PostDrawingModeEnum.ReturnToPreviousMode;
			}
		}

		protected override void OnImagePropertyChanged(IPropertyChangedEventArgs e)
		{
			if(m_skipImagePropertyChanged)
				return;

			if (e.PropertyName == "ROI")
			{
				// A cleared ROI also removes the stored property, so GetShapeSet falls back to the
				// base set.
				if((m_image.Target as IImage).ROI() == null)
					ExtendedPropertiesHelper.Remove(m_image.Target, m_shapeSetPropertyName);
				SetShapeSet(m_image.Target != null ? GetShapeSet(m_image.Target as IImage) : null);
			}

			base.OnImagePropertyChanged(e);
		}

		protected static LIString m_shapeSetPropertyName = new LIString("Internal.Property.Image.ROIToolROI", false);
		protected static LIString m_shapeSetName = new LIString("ShapeSet.Name.ROI");
		private bool m_skipImagePropertyChanged = false;
	}
}
