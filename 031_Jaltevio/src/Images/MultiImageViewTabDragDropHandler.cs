/*
 * Routes items that are dropped on, or added to, a multi image view tab into its grid of views. It
 * handles images, the spatial attributes of object sets, and point clouds. The constructor hooks
 * the tab's drag-over and drop delegates, and both call GetData. GetData finds the non-empty cell
 * under the cursor and takes the first recognised object from the drag data, deciding whether it
 * is 3D. A drop either places the item at once (through Add or a new viewer) or opens a
 * ViewerSelectionPopupMenu, whose click handler builds and places the chosen viewer. Static
 * defaults, shared by all instances, control how viewers are built, and each viewer placed here
 * gets a weak reference to its window.
 */
#region Using directives

using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Jaltevio.Images.ThreeD;
using Jaltevio.Geometry;
using Jaltevio.System;
using Jaltevio.ObjectSets;
using Jaltevio.Windows;
using Jaltevio.PointClouds;
using IViewer = Jaltevio.Images.ThreeD.IViewer;

#endregion

namespace Jaltevio.Images
{
	public class MultiImageViewTabDragDropHandler
	{
		#region Operations

		/// <summary>
		/// The tab is dereferenced immediately, so it must not be null; from here on the tab calls
		/// back into this instance for every drag-over and drop.
		/// </summary>
		public MultiImageViewTabDragDropHandler(MultiImageViewTab multiImageViewTab)
		{
			m_multiImageViewTab = multiImageViewTab;
			m_multiImageViewTab.DoDragOver = OnMultiImageViewTabDragOver;
			m_multiImageViewTab.DoDragDrop = OnMultiImageViewTabDragDrop;
		}

		/// <summary>
		/// Dispatches on the runtime type and ignores anything that is not an image, object set,
		/// spatial attribute or point cloud. An image that is already shown is focused and selected
		/// instead of being added twice. For 3D images the lookup only considers views of the
		/// DefaultThreeDViewer type, so the same image shown in another viewer type still gets a
		/// new cell.
		/// </summary>
		public void Add(object item)
		{
			if(item is IImage)
			{
				// All three of X, Y and Z must be present in the axes mask; an image with only XY
				// axes takes the 2D branch.
				if (((item as IImage).Size.Axes & AxisEnum.XYZ) == AxisEnum.XYZ)
				{
					MultiImageView.ItemCollection multiImageViewsContainingItem = m_multiImageViewTab.Find(item, GetViewerType(DefaultThreeDViewer));

					if (multiImageViewsContainingItem.Count > 0)
					{
						m_multiImageViewTab.CurrentMultiImageView = multiImageViewsContainingItem[0].MultiImageView;
						m_multiImageViewTab.Selection.Clear();
						m_multiImageViewTab.Selection.Add(multiImageViewsContainingItem[0]);
					}
					else
					{
						IViewer viewer = GetViewer(item, DefaultThreeDViewer);
						MultiImageView.Item miv = m_multiImageViewTab.Add(viewer);
						SetImageViewProperty(viewer, miv.ImageViewWindow);
					}
				}
				else
				{
					MultiImageView.ItemCollection multiImageViewsContainingItem = m_multiImageViewTab.Find(item);
					if (multiImageViewsContainingItem.Count > 0)
					{
						// The selected image is already in one of the multi image views. Make that multi image view the current one.
						// Select the item with that image as well.

						m_multiImageViewTab.CurrentMultiImageView = multiImageViewsContainingItem[0].MultiImageView;
						m_multiImageViewTab.Selection.Clear();
						m_multiImageViewTab.Selection.Add(multiImageViewsContainingItem[0]);
					}
					else
					{
						// 2D images are handed to the tab as plain data, with no viewer object,
						// using the static FitToWindow flag.
						m_multiImageViewTab.Add(item, m_fitToWindow);
					}
				}
			}
			else if(item is IObjectSet)
			{
				// An object set is reduced to its spatial attributes, and a set without any adds
				// nothing.
				List<ISpatialAttribute> spatialAttributes = GetSpatialAttributes((item as IObjectSet));
				ISpatialAttribute spatialAttribute = null;
				switch(spatialAttributes.Count)
				{
					case 0:
						return;
					case 1:
						spatialAttribute = spatialAttributes[0];
						break;
					default:
					{
						// The comparison uses DefaultLocalizedString. For example, attributes MASK
						// and BITMAP with the default "BITMAP" select the second; with no match,
						// MASK is used.
						foreach(ISpatialAttribute sa in spatialAttributes)
						{
							// The first attribute with an appropriate name will be used to create the multi image view item
							if (sa.Name.DefaultLocalizedString == m_defaultAttribute)
							{
								spatialAttribute = sa;
								break;
							}
						}

						// If a matching attribute was not found, it is assumed that the object set to be displayed
						// is represented by only one attribute, and the first one is used.
						if (spatialAttribute == null)
							spatialAttribute = spatialAttributes[0];
						break;
					}
				}

				// When several attributes exist and none matches DefaultAttribute, the first one
				// is used here.
				if (spatialAttribute.Dimension == 3)
				{
					// Three-dimensional attributes always get an iso-surface viewer here, whatever
					// DefaultThreeDViewer says; other dimensions go to the tab as plain data.
					IViewer viewer = GetViewer(spatialAttribute, ThreeDViewerEnum.tdvIsoSurface);
					MultiImageView.Item miv = m_multiImageViewTab.Add(viewer);
					SetImageViewProperty(viewer, miv.ImageViewWindow);
				}
				else
				{
					m_multiImageViewTab.Add(spatialAttribute);
				}
			}
			else if(item is ISpatialAttribute)
			{
				ISpatialAttribute attribute = item as ISpatialAttribute;

				if (attribute.Dimension == 3)
				{
					IViewer viewer = GetViewer(attribute, ThreeDViewerEnum.tdvIsoSurface);
					MultiImageView.Item miv = m_multiImageViewTab.Add(viewer);
					SetImageViewProperty(viewer, miv.ImageViewWindow);
				}
				else
				{
					m_multiImageViewTab.Add(attribute);
				}
			}
			else if (item is IPointCloud)
			{
				// Point clouds are never checked for an existing view, so each call adds a new
				// iso-surface cell.
				IPointCloud pointCloud = item as IPointCloud;

				IViewer viewer = GetViewer(pointCloud, ThreeDViewerEnum.tdvIsoSurface);
				MultiImageView.Item miv = m_multiImageViewTab.Add(viewer);
				SetImageViewProperty(viewer, miv.ImageViewWindow);
			}
		}

		#endregion

		#region Event Handling Methods

		/// <summary>
		/// Reports Copy only when GetData finds a usable payload; otherwise e.Effect is left
		/// unchanged and false is returned.
		/// </summary>
		private bool OnMultiImageViewTabDragOver(DragEventArgs e)
		{
			MultiImageView.Item imageViewControl;
			bool is3D;
			if (GetData(e, out imageViewControl, out is3D) != null)
			{
				e.Effect = DragDropEffects.Copy;
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Images and lists of several attributes need a user choice, so they open the popup menu.
		/// Single attributes and point clouds are placed directly, into the target cell when there
		/// is one.
		/// </summary>
		private bool OnMultiImageViewTabDragDrop(DragEventArgs e)
		{
			MultiImageView.Item mivItem;
			bool is3D;
			object item = GetData(e, out mivItem, out is3D);
			if (item == null) return false;

			if (is3D)
			{
				if (item is IImage
					|| item is List<ISpatialAttribute>)
				{
					// At most one selection menu is kept: a live previous menu is disposed before
					// the new one replaces it in the weak reference.
					if (m_viewerSelectionPopupMenu.IsAlive)
					{
						(m_viewerSelectionPopupMenu.Target as ViewerSelectionPopupMenu).Dispose();
					}
					ViewerSelectionPopupMenu menu = new ViewerSelectionPopupMenu(this, item, m_multiImageViewTab, mivItem, is3D);
					m_viewerSelectionPopupMenu.Target = menu;
					// DragEventArgs coordinates are screen coordinates, so the menu opens at the
					// cursor.
					menu.Show(new global::System.Drawing.Point(e.X, e.Y));
				}
				else
				{
					if (item is ISpatialAttribute || item is IPointCloud)						
					{
						IViewer viewer = GetViewer(item, ThreeDViewerEnum.tdvIsoSurface);
						// A non-empty target cell is switched to 3D and the viewer is appended to
						// its data; without a target, a new cell is created. Either way, mivItem
						// ends up as the window the viewer lives in.
						if (mivItem != null)
						{
							mivItem.SetDimension(3);
							mivItem.ImageViewWindow.Data.Add(viewer);
						}
						else
						{
							mivItem = m_multiImageViewTab.Add(viewer);
						}

						SetImageViewProperty(viewer, mivItem.ImageViewWindow);
					}
				}
			}
			else // 2D View
			{
				if (item is IImage
					|| item is List<ISpatialAttribute>)
				{
					if (m_viewerSelectionPopupMenu.IsAlive)
					{
						(m_viewerSelectionPopupMenu.Target as ViewerSelectionPopupMenu).Dispose();
					}
					ViewerSelectionPopupMenu menu = new ViewerSelectionPopupMenu(this, item, m_multiImageViewTab, mivItem, is3D);
					m_viewerSelectionPopupMenu.Target = menu;
					menu.Show(new global::System.Drawing.Point(e.X, e.Y));
				}
				else
				{
					if (mivItem != null)
						mivItem.SetDimension(2);
					Add(item);
				}
			}
			return true;
		}

		/// <summary>
		/// Converts the screen drop point to tab client coordinates and hit-tests the current multi
		/// image view's grid, keeping a cell as target only if it already holds data. Formats are
		/// scanned in order; one whose GetData throws is skipped, and the first image, object set
		/// or point cloud ends the scan. An object set with no spatial attributes returns null
		/// immediately, even if a later format would match.
		/// </summary>
		private object GetData(DragEventArgs e, out MultiImageView.Item mivItem, out bool is3D)
		{
			is3D = false;
			TableLayoutPanelCellPosition position = m_multiImageViewTab.CurrentMultiImageView.GetPositionFromControl(m_multiImageViewTab.CurrentMultiImageView.GetChildAtPoint(m_multiImageViewTab.PointToClient(new global::System.Drawing.Point(e.X, e.Y))));
			// A row or column of -1 means there is no cell under the cursor.
			mivItem = position.Row != -1 && position.Column != -1 ? m_multiImageViewTab.CurrentMultiImageView[position.Row, position.Column] : null;
			if (mivItem != null)
			{
				// Empty cells are not targets, so dropping on one creates a new cell instead.
				if (mivItem.ImageViewWindow.Data.Count == 0)
					mivItem = null;
			}
			string[] formats = e.Data.GetFormats();

			foreach (string format in formats)
			{
				object data = null;
				try
				{
					data = e.Data.GetData(format);
				}
				catch {}
				
				if (data is IImage)
				{
					// For a 3D image, the target cell is kept only when its control is an
					// IImageView; otherwise mivItem is cleared and the drop creates a new cell.
					is3D = ((data as IImage).Size.Axes & AxisEnum.XYZ) == AxisEnum.XYZ;
					if (is3D)
					{
						if (mivItem != null
							&& (     mivItem.ImageViewControl is IImageView
								|| mivItem.ImageViewWindow.Data.Count == 0))
						{
							// do nothing
						}
						else
						{
							mivItem = null;
						}
					}
					return data;
				}
				else if (data is IObjectSet)
				{
					List<ISpatialAttribute> spatialAttributes = GetSpatialAttributes(data as IObjectSet);
					if (spatialAttributes.Count == 0)
						return null;

					// Only the first attribute decides the dimension. For example, a first
					// attribute of dimension 3 over a target cell of dimension 2 clears the
					// target.
					is3D = spatialAttributes[0].Dimension == 3;
					// the spatialAttribute's dimension does not match the selected item's dimension: deselect the item.
					if (   mivItem != null 
						&& mivItem.ImageViewWindow.Data.Count > 0
						&& spatialAttributes[0].Dimension != mivItem.Dimension)
					{
						mivItem = null;
					}

					// A lone attribute is returned unwrapped, so the drop treats it as an
					// ISpatialAttribute and skips the menu.
					if (spatialAttributes.Count == 1)
					{
						// only one spatial attribute was dropped, so we can use it directly.
						return spatialAttributes[0];
					}
					else
						return spatialAttributes;
				}
				else if (data is IPointCloud)
				{
					// Point clouds are always treated as 3D, and the same target-cell rule as for
					// 3D images applies.
					is3D = true;
					if (mivItem != null
						&& (     mivItem.ImageViewControl is IImageView
							|| mivItem.ImageViewWindow.Data.Count == 0))
					{
						// do nothing
					}
					else
					{
						mivItem = null;
					}
					return data;
				}
			}
			return null;
		}

		#endregion

		#region Support Methods

		/// <summary>
		/// Keeps the enumeration order of Attributes.Values; the first element is the fallback that
		/// Add and GetData rely on.
		/// </summary>
		private List<ISpatialAttribute> GetSpatialAttributes(IObjectSet objectSet)
		{
			List<ISpatialAttribute> result = new List<ISpatialAttribute>();

			foreach(IAttribute attribute in objectSet.Attributes.Values)
			{
				if(attribute is ISpatialAttribute)
				{
					result.Add(attribute as ISpatialAttribute);
				}
			}

			return result;
		}

		/// <summary>
		/// Gives the interface type that Add passes to Find. Every value other than iso-surface and
		/// volume maps to the slice viewer, matching GetViewer's default branch.
		/// </summary>
		internal static global::System.Type GetViewerType(ThreeDViewerEnum viewerType)
		{
			switch (viewerType)
			{
				case ThreeDViewerEnum.tdvIsoSurface:
					return typeof(IIsoSurfaceViewer);
				case ThreeDViewerEnum.tdvVolume:
					return typeof(IVolumeViewer);

			}
			return typeof(ISliceViewer);
		}

		/// <summary>
		/// Iso-surface viewers receive DefaultIsoValue only when it has a value. Every viewer built
		/// here is assigned the shared DefaultSubSamplingFactors.
		/// </summary>
		internal static IViewer GetViewer(object item, ThreeDViewerEnum viewerType)
		{
			IViewer viewer;
			switch (viewerType)
			{
				case ThreeDViewerEnum.tdvIsoSurface:
					viewer = new IsoSurfaceViewer(item);
					if (m_defaultIsoValue.HasValue)
					{
						(viewer as IsoSurfaceViewer).IsoValue = m_defaultIsoValue.Value;
					}
					break;
				case ThreeDViewerEnum.tdvVolume:
					viewer = new VolumeViewer(item);
					break;
				default:
					viewer = new SliceViewer(item);
					break;
			}

			viewer.SubSamplingFactors = m_defaultSubSamplingFactors;

			return viewer;
		}

		/// <summary>
		/// Standard and any unlisted value return null, and callers then add the image without a
		/// viewer. SurfaceMap casts item to IImage, so any other object throws
		/// InvalidCastException.
		/// </summary>
		internal static IViewer GetViewer(object item, TwoDViewerEnum viewerType)
		{
			IViewer viewer = null;
			switch (viewerType)
			{
				case TwoDViewerEnum.tdvStandard:
					// No special viewer needed for Standard 2D viewer
					break;
				case TwoDViewerEnum.tdvSurfaceMap:
					viewer = new SurfaceMapViewer((IImage)item);
					viewer.SubSamplingFactors = m_defaultSubSamplingFactors;
					break;
			}
			return viewer;
		}

		private static void SetImageViewProperty(IViewer viewer, IWindow imageView)
		{
			// The viewer has a weak reference to the imageview in which it is displayed.
			// This way the viewer and its dependent attributes (together a ROI) can be handled 
			// appropriately when renaming the imageview.
			ExtendedPropertiesHelper.Value[viewer, new LIString("Property.Internal.Viewer.ImageView")] = new global::System.WeakReference(imageView);
		}

		#endregion
		#region Class ViewerSelectionPopupMenu
		/// <summary>
		/// Built for one drop and holds the dropped item and target cell. Each selectable entry's
		/// Tag is an object array of the item or attribute plus a viewer type, which
		/// OnToolStripItemClick reads. The Cancel entry has no click handler.
		/// </summary>
		private class ViewerSelectionPopupMenu : ToolStripDropDownMenu
		{
			public ViewerSelectionPopupMenu(MultiImageViewTabDragDropHandler owner, object item, MultiImageViewTab mivTab, MultiImageView.Item mivItem, bool is3D)
			{
				m_owner = owner;
				m_item = item;
				m_mivTab = mivTab;
				m_mivItem = mivItem;
				m_is3D = is3D;

				if (m_item is IImage)
				{
					// One entry per value of the 2D or 3D viewer enum, labelled through the
					// localisation key made of the enum's full name and the value.
					global::System.Array viewerTypes = global::System.Enum.GetValues(is3D ? typeof(ThreeDViewerEnum) : typeof(TwoDViewerEnum));
					foreach (var viewerType in viewerTypes)
					{
						string itemName = Library.LocalizedString(string.Format("{0}.{1}", viewerType.GetType().FullName, viewerType.ToString()));
						ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(itemName);
						toolStripMenuItem.Tag = new object[] { m_item, viewerType };
						m_toolStripItems.Add(toolStripMenuItem);
						toolStripMenuItem.Click += OnToolStripItemClick;
					}

					Items.AddRange(m_toolStripItems.ToArray());
				}
				else if (m_item is List<ISpatialAttribute>)
				{
					if (is3D)
					{
						// For 3D attribute lists only the iso-surface viewer is offered, as a
						// submenu listing every attribute.
						foreach (ThreeDViewerEnum viewerType in new ThreeDViewerEnum[] { ThreeDViewerEnum.tdvIsoSurface })
						{
							string itemName = Library.LocalizedString(string.Format("{0}.{1}", typeof(ThreeDViewerEnum).FullName, viewerType.ToString()));
							ToolStripMenuItem mainToolStripMenuItem = new ToolStripMenuItem(itemName);

							foreach (ISpatialAttribute attribute in m_item as List<ISpatialAttribute>)
							{
								ToolStripMenuItem subToolStripMenuItem = new ToolStripMenuItem(attribute.Name.LocalizedString);
								subToolStripMenuItem.Tag = new object[] { attribute, viewerType };
								mainToolStripMenuItem.DropDownItems.Add(subToolStripMenuItem);
								m_toolStripItems.Add(subToolStripMenuItem);
								subToolStripMenuItem.Click += OnToolStripItemClick;
							}
							Items.Add(mainToolStripMenuItem);
						}
					}
					else
					{
						foreach (ISpatialAttribute attribute in m_item as List<ISpatialAttribute>)
						{
							ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(attribute.Name.LocalizedString);
							// 2D attribute entries carry a null viewer type; the attribute branch
							// of the click handler never reads it.
							toolStripMenuItem.Tag = new object[] { attribute, null };
							m_toolStripItems.Add(toolStripMenuItem);
							toolStripMenuItem.Click += OnToolStripItemClick;
						}

						Items.AddRange(m_toolStripItems.ToArray());
					}
				}
				Items.Add(new ToolStripSeparator());
				ToolStripMenuItem cancelToolStripMenuItem = new ToolStripMenuItem(Library.LocalizedString("ViewerSelectionPopupMenu.Cancel"));
				Items.Add(cancelToolStripMenuItem);
			}

			/// <summary>
			/// Detaches the click handlers from every tracked entry and releases the item and the
			/// target cell.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				base.Dispose(disposing);

				foreach (ToolStripItem toolStripItem in m_toolStripItems)
				{
					toolStripItem.Click -= OnToolStripItemClick;
				}
				m_toolStripItems.Clear();
				m_item = null;
				m_mivItem = null;
			}

			/// <summary>
			/// 2D attributes go into the target cell, or into a new cell when there is none. 2D
			/// images get a viewer from the TwoDViewerEnum overload. In 3D, the ThreeDViewerEnum in
			/// the Tag always produces a viewer.
			/// </summary>
			void OnToolStripItemClick(object sender, global::System.EventArgs e)
			{
				object data = (sender as ToolStripMenuItem).Tag;
				object[] itemsToAdd = (object[])data;
				object item = itemsToAdd[0];

				if (!m_is3D)
				{
					if (itemsToAdd[0] is IAttribute)
					{
						
						if (m_mivItem == null)
						{
							m_mivTab.Add(item, FitToWindow);
						}
						else
						{
							m_mivItem.SetDimension(2);
							m_mivItem.ImageViewWindow.Data.Add(item);
						}
					}
					else if (itemsToAdd[0] is IImage)
					{
						var viewerType = (TwoDViewerEnum)itemsToAdd[1];
						IViewer viewer = GetViewer(item, viewerType);
						if (viewer == null)
						{
							// The viewer could not be created: try to add the IImage without a viewer.
							m_owner.Add(itemsToAdd[0]);
						}
						else
						{
							// A surface-map viewer joins the target cell only when that cell is
							// 3D; otherwise a new cell is created and becomes m_mivItem.
							if (m_mivItem == null || m_mivItem.Dimension != 3)
							{
								m_mivItem = m_mivTab.Add(viewer);
							}
							else
							{
								m_mivItem.ImageViewWindow.Data.Add(viewer);
							}

							SetImageViewProperty(viewer, m_mivItem.ImageViewWindow);
						}
					}
				}
				else // is3D
				{
					var viewerType = (ThreeDViewerEnum)itemsToAdd[1];
					IViewer viewer;
					if (m_mivItem == null)
					{
						viewer = GetViewer(item, viewerType);
						// m_mivItem is replaced with the new cell so that SetImageViewProperty
						// below refers to the window that now holds the viewer.
						m_mivItem = m_mivTab.Add(viewer);
					}
					else
					{
						m_mivItem.SetDimension(3);
						viewer = GetViewer(item, viewerType);
						m_mivItem.ImageViewWindow.Data.Add(viewer);
					}

					SetImageViewProperty(viewer, m_mivItem.ImageViewWindow);
				}
			}

			#region Fields
			MultiImageViewTabDragDropHandler m_owner;
			object m_item;
			MultiImageViewTab m_mivTab;
			MultiImageView.Item m_mivItem;
			bool m_is3D;
			List<ToolStripItem> m_toolStripItems = new List<ToolStripItem>();
			#endregion
		}
		#endregion

		#region Fields
		MultiImageViewTab m_multiImageViewTab;

		// The value of the following properties may be set by test code.
		static bool m_fitToWindow = false;
		/// <summary>
		/// Chooses the viewer type that Add uses to look up and create views for 3D images.
		/// </summary>
		static ThreeDViewerEnum m_defaultThreeDViewer = ThreeDViewerEnum.tdvIsoSurface;
		/// <summary>
		/// Matched against each attribute's DefaultLocalizedString when an object set has more than
		/// one spatial attribute.
		/// </summary>
		static string m_defaultAttribute = "BITMAP";
		static ICoordinates m_defaultSubSamplingFactors = new Coordinates(1,1,1,AxisEnum.XYZ);
		/// <summary>
		/// When null, iso-surface viewers keep the IsoValue they were constructed with.
		/// </summary>
		static double? m_defaultIsoValue = null;

		public static bool FitToWindow {
			get { return m_fitToWindow;}
			set { m_fitToWindow = value;}
		}
		public static ThreeDViewerEnum DefaultThreeDViewer {
			get { return m_defaultThreeDViewer; }
			set { m_defaultThreeDViewer = value; }
		}
		public static string DefaultAttribute {
			get { return m_defaultAttribute; }
			set { m_defaultAttribute = value; }
		}
		public static ICoordinates DefaultSubSamplingFactors {
			get { return m_defaultSubSamplingFactors; }
			set { m_defaultSubSamplingFactors = value; }
		}
		public static double? DefaultIsoValue
		{
			get { return m_defaultIsoValue; }
			set { m_defaultIsoValue = value; }
		}

		/// <summary>
		/// Created with a null target, so IsAlive is false until the first selection menu is
		/// stored.
		/// </summary>
		global::System.WeakReference m_viewerSelectionPopupMenu = new global::System.WeakReference(null);
		#endregion
	}
}
