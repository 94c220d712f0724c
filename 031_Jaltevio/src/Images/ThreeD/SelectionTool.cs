/*
 * Keeps a set of picked 3D shapes highlighted in an image view and keeps it in step with a key
 * collection stored on the shapes' object set. Picks from the view's picker interactor, edits to
 * Selection and edits to that key collection each update the other two. Selection,
 * m_selectedViewers and m_initialColors are parallel lists that share one index per selected
 * shape. Each path suppresses the events its own writes would raise, using the skip flags or a
 * null m_selectionKeys. The Window setter has to run first, because it wires the picker and the
 * key-collection handlers that the other paths use.
 */
using System;
using _3d = Jaltevio.Geometry.ThreeD;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.Images.ThreeD
{
	/// <summary>
	/// Selection applies to one shape set at a time. Switching to another shape set clears the
	/// current selection.
	/// </summary>
	public class SelectionTool
	{
		public IImageView Window
		{
			get { return m_window.Target as IImageView; }
			// Detaches the handlers from the previous window and its picker, then attaches them to
			// the new one. It reuses the first picker interactor it finds in the window, or adds a
			// new one if there is none. Setting null detaches and stops there.
			set
			{
				IImageView window = Window;
				if (window != null)
				{
					(window.Data as Jaltevio.System.Collections.ICollectionEvents).ItemAdded -= OnImageViewDataItemAdded;
					(window.Data as Jaltevio.System.Collections.ICollectionEvents).ItemRemoved -= OnImageViewDataItemRemoved;
					(window.Data as Jaltevio.System.Collections.ICollectionEvents).Clearing -= OnImageViewDataClearing;
				}
				var pickerInteractor = PickerInteractor;
				if (pickerInteractor != null) pickerInteractor.Picked -= OnPickerInteractorPicked;

				m_window.Target = value;

				if (value == null) return;
				(Window.Data as Jaltevio.System.Collections.ICollectionEvents).ItemAdded += OnImageViewDataItemAdded;
				(Window.Data as Jaltevio.System.Collections.ICollectionEvents).ItemRemoved += OnImageViewDataItemRemoved;
				(Window.Data as Jaltevio.System.Collections.ICollectionEvents).Clearing += OnImageViewDataClearing;

				IPickerInteractor pickerInteractor0 = null;
				foreach (IInteractor mess in Window.Interactors)
				{
					if (mess is IPickerInteractor)
					{
						pickerInteractor0 = mess as IPickerInteractor;
						break;
					}
				}

				if (pickerInteractor0 == null)
				{
					pickerInteractor0 = new PickerInteractor();
					Window.Interactors.Add(pickerInteractor0);
				}
				pickerInteractor0.Picked += OnPickerInteractorPicked;

				m_pickerInteractor.Target = pickerInteractor0;

				// Viewers already in the window receive no ItemAdded event, so their key
				// collections are hooked up here. This creates an empty key collection on an
				// object set that has none.
				foreach (object child in value.Data)
				{
					if (child is IIsoSurfaceViewer && (child as IIsoSurfaceViewer).Data is Jaltevio.ObjectSets.IAttribute)
					{
						HandleSelectionKeysEvents((child as IIsoSurfaceViewer).Data as Jaltevio.ObjectSets.IAttribute, true);
					}
				}
			}
		}

		public SelectionModeEnum SelectionMode
		{
			get { return m_selectionMode; }
			// Example: when switching from smColor to smOutline, each viewer first gets its stored
			// initial color back and then has its outline turned on. The index i passed to Select
			// must stay aligned with m_initialColors.
			set
			{
				var count = m_selection.Count;
				//unselect all first, so that SelectedIsoSurfaceViewers is still valid after setting new m_selectionMode
				for (int i = 0; i < count; i++)
				{
					Select(m_selectedViewers[i], i, false);
				}

				m_selectionMode = value;

				for (int i = 0; i < count; i++)
				{
					Select(m_selectedViewers[i], i, true);
				}
			}
		}

		public global::System.Drawing.Color SelectionColor
		{
			get { return m_selectionColor; }
			// Only the currently selected viewers are recolored. m_initialColors stays as it is,
			// so deselecting still restores each viewer's own original color.
			set
			{
				m_selectionColor = value;
				//this needs to be handled here
				if (m_selectionMode == SelectionModeEnum.smColor)
				{
					foreach (IIsoSurfaceViewer viewer in m_selectedViewers)
					{
						var view = viewer as IsoSurfaceViewer;
						view.Color = m_selectionColor;
					}
				}
			}
		}

		public Jaltevio.Geometry.IShapeSet CurrentShapeSet
		{
			get { return m_currentShapeSet.Target as Jaltevio.Geometry.IShapeSet; }
			// Passing null clears the selection and leaves no current viewer, because GetViewer
			// returns null for null.
			set
			{
				SetCurrentShapeSet(value);
				m_currentShapeSetViewer.Target = GetViewer(value);
			}
		}

		public Jaltevio.System.Collections.Generic.ICollection<Jaltevio.Geometry.ThreeD.IShape> Selection
		{
			get { return m_selection; }
		}

		public bool ShapeSetAutoSelect
		{
			get { return m_shapeSetAutoSelect; }
			set { m_shapeSetAutoSelect = value; }
		}

		#region Fields

		/// <summary>
		/// Held weakly, so the tool does not keep the window, shape set, viewer or picker alive.
		/// Their getters return null once the target has been collected.
		/// </summary>
		readonly WeakReference m_window = new WeakReference(null);


		SelectionModeEnum m_selectionMode = SelectionModeEnum.smOutline;
		global::System.Drawing.Color m_selectionColor = global::System.Drawing.Color.Red;

		readonly WeakReference m_currentShapeSet = new WeakReference(null);
		readonly WeakReference m_currentShapeSetViewer = new WeakReference(null);
		bool m_shapeSetAutoSelect = true;

		Jaltevio.System.Collections.Generic.WeakCollection<Jaltevio.Geometry.ThreeD.IShape> m_selection
			= new Jaltevio.System.Collections.Generic.WeakCollection<Jaltevio.Geometry.ThreeD.IShape>();

		Jaltevio.System.Collections.Generic.WeakCollection<IIsoSurfaceViewer> m_selectedViewers
			= new Jaltevio.System.Collections.Generic.WeakCollection<IIsoSurfaceViewer>();

		/// <summary>
		/// Holds each selected viewer's color from before it was selected, at the same index as
		/// that viewer in m_selectedViewers.
		/// </summary>
		List<global::System.Drawing.Color> m_initialColors = new List<global::System.Drawing.Color>();

		/// <summary>
		/// Key collection of the current shape set's object set. It is temporarily set to null
		/// while applying key-driven changes, so that OnSelectionChanged does not write those keys
		/// back.
		/// </summary>
		Jaltevio.ObjectSets.IKeyCollection m_selectionKeys;

		readonly WeakReference m_pickerInteractor = new WeakReference(null);

		/// <summary>
		/// Set while OnPickerInteractorPicked updates the parallel lists itself, so that
		/// OnSelectionChanged does not add or remove the entries a second time.
		/// </summary>
		bool m_skipSelectionEvents = false;
		bool m_skipSelectedKeysEvents = false;
		#endregion

		/// <summary>
		/// Subscribing to the tool's own collection means that callers editing Selection directly
		/// also get highlighting and key updates through OnSelectionChanged.
		/// </summary>
		public SelectionTool()
		{
			m_selection.MinimizeEvents = true;
			HandleEvents(m_selection, true);
		}

		_3d.IShape GetShape(IIsoSurfaceViewer viewer)
		{
			if (viewer == null) return null;
			return viewer.Data as Jaltevio.Geometry.ThreeD.IShape;
		}

		void OnImageViewDataItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			if (e.Item is IIsoSurfaceViewer && (e.Item as IIsoSurfaceViewer).Data is Jaltevio.ObjectSets.IAttribute)
			{
				var attribute = (e.Item as IIsoSurfaceViewer).Data as Jaltevio.ObjectSets.IAttribute;
				HandleSelectionKeysEvents(attribute, true);
			}
		}
		/// <summary>
		/// If the removed viewer showed the current shape set, the current shape set is reset,
		/// which also clears the selection.
		/// </summary>
		void OnImageViewDataItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			if (e.Item is IIsoSurfaceViewer && (e.Item as IIsoSurfaceViewer).Data is Jaltevio.ObjectSets.IAttribute)
			{
				var attribute = (e.Item as IIsoSurfaceViewer).Data as Jaltevio.ObjectSets.IAttribute;
				HandleSelectionKeysEvents(attribute, false);

				if (attribute == CurrentShapeSet)
				{
					CurrentShapeSet = null;
				}
			}
		}
		/// <summary>
		/// Runs before the window's data is emptied, while the viewers can still be enumerated to
		/// unhook their key collections.
		/// </summary>
		void OnImageViewDataClearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			foreach (object child in Window.Data)
			{
				if (child is IIsoSurfaceViewer && (child as IIsoSurfaceViewer).Data is Jaltevio.ObjectSets.IAttribute)
				{
					HandleSelectionKeysEvents((child as IIsoSurfaceViewer).Data as Jaltevio.ObjectSets.IAttribute, false);
				}
			}
		}

		// clears current selection, selects a new one or adds a new one to selection (if control is held).
		void OnPickerInteractorPicked(object sender, IPickedEventArgs e)
		{
			// Example: Shift alone or Ctrl+Shift returns with no change. No modifier replaces the
			// selection, and Ctrl alone toggles the picked shape.
			var keys = Control.ModifierKeys;
			if (keys != Keys.None && keys != Keys.Control) return; // only the control key is valid for the picking.

			bool control = (keys & Keys.Control) != 0;

			if (e.Objects.Count == 0) // nothing picked
			{
				if (!control) m_selection.Clear();
				return;
			}

			// Only the first picked object counts, and it has to be a viewer whose Data is a
			// shape.
			IIsoSurfaceViewer isoViewer = e.Objects[0] as IIsoSurfaceViewer;
			_3d.IShape shape = GetShape(isoViewer);
			if (shape == null) return;

			//unselect process. Only possible with control key.
			if (m_selection.Contains(shape))
			{
				if (!control) return;

				//do not handle events, because it is done here. I better do it here, because I have added vaiables used later in the event handler.
				using (new Jaltevio.System.PropertyRestore(this, "m_skipSelectionEvents", true))
				{
					// Select runs before m_initialColors.RemoveAt because in color mode it reads
					// the stored color at this index to restore it.
					var index = m_selection.IndexOf(shape);
					Select(isoViewer, index, false);
					m_initialColors.RemoveAt(index);
					m_selection.RemoveAt(index);
					m_selectedViewers.RemoveAt(index);
				}

				// update selection keys
				if (m_selectionKeys != null)
				{
					using (new Jaltevio.System.PropertyRestore(this, "m_skipSelectedKeysEvents", true))
					{
						m_selectionKeys.Remove((shape as Jaltevio.ObjectSets.IAttributeValue).Key);
					}
				}
			}
			else
			{
				//new selection
				if (!control) m_selection.Clear();
				// The picked viewer's parent is taken as the viewer of the owning shape set. If
				// switching to it is refused (auto-select is off and a different set is current),
				// the pick is ignored after any clearing has already happened.
				if (!UpdateCurrentShapeSet(((isoViewer as IsoSurfaceViewer).Parent as IIsoSurfaceViewer))) return;

				//do not handle events, because it is done here. I better do it here, because I have added vaiables used later in the event handler.
				using (new Jaltevio.System.PropertyRestore(this, "m_skipSelectionEvents", true))
				{
					int i = m_selection.Count;

					m_selection.Add(shape);
					//selectedIsoViewers should be Add first and then Select method should be called.
					m_selectedViewers.Add(isoViewer);
					// The color is captured before Select, because in color mode Select overwrites
					// it with the selection color.
					m_initialColors.Add(isoViewer.Color);
					Select(isoViewer, i, true);
				}

				// update selection keys
				if (m_selectionKeys != null)
				{
					using (new Jaltevio.System.PropertyRestore(this, "m_skipSelectedKeysEvents", true))
					{
						m_selectionKeys.Add((shape as Jaltevio.ObjectSets.IAttributeValue).Key);
					}
				}
			}
		}



		/// <summary>
		/// Handles Selection changes made by code other than picking. The viewer for a shape is
		/// found by position: a shape at index 2 of CurrentShapeSet maps to Viewers[2] of
		/// CurrentShapeSetViewer. Other event types, such as ItemChanged, fall through the switch
		/// unhandled.
		/// </summary>
		void OnSelectionChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			if (m_skipSelectionEvents) return;
			switch (e.EventType)
			{
				case Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemAdded:
					{
						// An added shape is taken to be the last entry of m_selection, so its
						// parallel entries are appended.
						var index = m_selection.Count - 1;
						var shape = e.Item as _3d.IShape;

						var selVi = CurrentShapeSetViewer as IsoSurfaceViewer;
						var ind = (CurrentShapeSet as IList<Jaltevio.Geometry.IShapeND>).IndexOf(shape);
						var isoVi = (selVi.Viewers as IList<Jaltevio.Windows.IViewer>)[ind] as IIsoSurfaceViewer;

						m_selectedViewers.Add(isoVi);
						m_initialColors.Add(isoVi.Color);
						Select(isoVi, index, true);

						// update selection keys
						if (m_selectionKeys != null)
						{
							using (new Jaltevio.System.PropertyRestore(this, "m_skipSelectedKeysEvents", true))
							{
								m_selectionKeys.Add((shape as Jaltevio.ObjectSets.IAttributeValue).Key);
							}
						}
					}
					break;
				case Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemRemoved:
					{
						// e.Index is the shape's position in m_selection, which is also its
						// position in the parallel lists.
						var index = (int)e.Index;
						var shape = e.Item as _3d.IShape;

						var selVi = CurrentShapeSetViewer as IsoSurfaceViewer;
						var ind = (CurrentShapeSet as IList<Jaltevio.Geometry.IShapeND>).IndexOf(shape);
						var isoVi = (selVi.Viewers as IList<Jaltevio.Windows.IViewer>)[ind] as IIsoSurfaceViewer;

						Select(isoVi, index, false);
						m_initialColors.RemoveAt(index);
						m_selectedViewers.RemoveAt(index);

						// update selection keys
						if (m_selectionKeys != null)
						{
							using (new Jaltevio.System.PropertyRestore(this, "m_skipSelectedKeysEvents", true))
							{
								m_selectionKeys.Remove((shape as Jaltevio.ObjectSets.IAttributeValue).Key);
							}
						}
					}
					break;

				case Jaltevio.System.Collections.CollectionEventTypeEnum.cetClearing:
					{
						// Clearing fires before the collection is emptied, so m_selection.Count is
						// still the number of entries that need unhighlighting.
						for (int i = m_selection.Count, q = 0; q < i; q++)
						{
							Select(m_selectedViewers[q], q, false);
						}

						m_selectedViewers.Clear();
						m_initialColors.Clear();

						// update selection keys
						if (m_selectionKeys != null)
						{
							using (new Jaltevio.System.PropertyRestore(this, "m_skipSelectedKeysEvents", true))
							{
								m_selectionKeys.Clear();
							}
						}
					}
					break;
			}
		}

		/// <summary>
		/// Handles edits made to a key collection from outside this tool. Added keys are resolved
		/// to shapes through the current shape-set attribute. Removals and clears count only if
		/// they come from the current key collection.
		/// </summary>
		void OnSelectedKeysChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			if (m_skipSelectedKeysEvents) return;
			switch (e.EventType)
			{
				case Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemAdded:
					{
						var keys = sender as Jaltevio.ObjectSets.IKeyCollection;
						if (keys != m_selectionKeys)
						{
							// A key added to another object set's collection makes that set
							// current, if auto-select allows it. That switch also replaces
							// m_selectionKeys with the sender.
							if (!UpdateCurrentShapeSet(GetViewer(keys.Owner))) return;
						}
						var shapeSet = CurrentShapeSet;
						if (shapeSet == null) return; // ERROR

						var shape = (shapeSet as Jaltevio.ObjectSets.IAttribute)[(Jaltevio.ObjectSets.Key)e.Item] as _3d.IShape; // should not be null
						// With m_selectionKeys null, OnSelectionChanged updates the viewers but
						// does not add the key back into the collection that raised this event.
						using (new Jaltevio.System.PropertyRestore(this, "m_selectionKeys", null))
						{
							m_selection.Add(shape);
						}
					}
					break;
				case Jaltevio.System.Collections.CollectionEventTypeEnum.cetItemRemoved:
					{
						if (sender == m_selectionKeys)
						{
							var shape = (CurrentShapeSet as Jaltevio.ObjectSets.IAttribute)[(Jaltevio.ObjectSets.Key)e.Item] as _3d.IShape; // should not be null
							using (new Jaltevio.System.PropertyRestore(this, "m_selectionKeys", null))
							{
								m_selection.Remove(shape);
							}
						}
					}
					break;
				case Jaltevio.System.Collections.CollectionEventTypeEnum.cetCleared:
					{
						if (sender == m_selectionKeys)
						{
							using (new Jaltevio.System.PropertyRestore(this, "m_selectionKeys", null))
							{
								m_selection.Clear();
							}
						}
					}
					break;
			}
		}

		void OnSelectedKeysPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			// Reacts only when DisableEvents turns off. The key collection's full contents then
			// replace the selection in one pass.
			if (e.PropertyName == "DisableEvents")
			{
				var keys = sender as Jaltevio.ObjectSets.IKeyCollection;
				if ((keys as Jaltevio.System.IDisableEvents).DisableEvents) return;
				if (keys != m_selectionKeys)
				{
					if (!UpdateCurrentShapeSet(GetViewer(keys.Owner))) return;
				}
				var shapeSet = CurrentShapeSet;
				if (shapeSet == null) return; // ERROR

				//Potential slow implementation
				var shapeAttr = shapeSet as Jaltevio.ObjectSets.IAttribute;
				// The keys are copied out first because m_selectionKeys reads as null inside the
				// using block below.
				var foo0 = new Jaltevio.ObjectSets.Key[m_selectionKeys.Count];
				m_selectionKeys.CopyTo(foo0, 0);
				//---- end
				using (new Jaltevio.System.PropertyRestore(this, "m_selectionKeys", null))
				{
					m_selection.Clear();
					foreach (Jaltevio.ObjectSets.Key foo in foo0)
					{
						m_selection.Add(shapeAttr[foo] as _3d.IShape);
					}
				}
			}
		}

		/// <summary>
		/// The viewer is stored first so that CurrentShapeSetViewer is already valid when the
		/// shape-set overload clears the selection.
		/// </summary>
		void SetCurrentShapeSet(IIsoSurfaceViewer viewer)
		{
			m_currentShapeSetViewer.Target = viewer;
			SetCurrentShapeSet((viewer as IIsoSurfaceViewer).Data as Jaltevio.Geometry.IShapeSet);
		}

		void SetCurrentShapeSet(Jaltevio.Geometry.IShapeSet shapeSet)
		{
			if (shapeSet == CurrentShapeSet) return;

			m_currentShapeSet.Target = shapeSet;
			// The clear runs while m_selectionKeys still refers to the previous set's keys, so
			// OnSelectionChanged empties that collection before it is replaced.
			m_selection.Clear();

			if (shapeSet is Jaltevio.ObjectSets.IAttribute)
			{
				Jaltevio.ObjectSets.IAttribute attribute = shapeSet as Jaltevio.ObjectSets.IAttribute;
				var objectSet = attribute.ObjectSet;
				// The key collection is shared through an extended property on the object set. It
				// is created and stored on first use, so any code that edits it drives this
				// selection.
				m_selectionKeys = Jaltevio.System.ExtendedPropertiesHelper.Value[objectSet, m_selectionPropertyName] as Jaltevio.ObjectSets.IKeyCollection;
				if (m_selectionKeys == null)
				{
					m_selectionKeys = new Jaltevio.ObjectSets.KeyCollection(objectSet);
					Jaltevio.System.ExtendedPropertiesHelper.SetValue(objectSet, m_selectionPropertyName, m_selectionKeys, Jaltevio.System.ExtendedPropertyFeaturesEnum.epfNone);
				}
			}
		}

		IPickerInteractor PickerInteractor
		{
			get { return m_pickerInteractor.Target as IPickerInteractor; }
			set { m_pickerInteractor.Target = value; }
		}
		IIsoSurfaceViewer CurrentShapeSetViewer
		{
			get { return m_currentShapeSetViewer.Target as IIsoSurfaceViewer; }
		}

		void HandleEvents(Jaltevio.System.Collections.Generic.ICollection<Jaltevio.Geometry.ThreeD.IShape> selection, bool handle)
		{
			Jaltevio.System.Collections.ICollectionEvents events = selection as Jaltevio.System.Collections.ICollectionEvents;
			if (events == null) return;
			if (handle)
			{
				events.ItemAdded += OnSelectionChanged;
				events.ItemRemoved += OnSelectionChanged;
				events.ItemChanged += OnSelectionChanged;
				events.Clearing += OnSelectionChanged;
			}
			else
			{
				events.ItemAdded -= OnSelectionChanged;
				events.ItemRemoved -= OnSelectionChanged;
				events.ItemChanged -= OnSelectionChanged;
				events.Clearing -= OnSelectionChanged;
			}
		}

		/// <summary>
		/// Looks up the object set's key collection and creates it only when subscribing.
		/// Unsubscribing from an object set with no collection does nothing.
		/// </summary>
		void HandleSelectionKeysEvents(Jaltevio.ObjectSets.IAttribute attribute, bool handle)
		{
			var os = attribute.ObjectSet;
			var selectionKeys = Jaltevio.System.ExtendedPropertiesHelper.Value[os, m_selectionPropertyName] as Jaltevio.ObjectSets.IKeyCollection;
			if (selectionKeys == null && handle)
			{
				selectionKeys = new Jaltevio.ObjectSets.KeyCollection(os);
				Jaltevio.System.ExtendedPropertiesHelper.SetValue(os, m_selectionPropertyName, selectionKeys, Jaltevio.System.ExtendedPropertyFeaturesEnum.epfNone);
			}

			if (selectionKeys != null) HandleEvents(selectionKeys, handle);
		}

		void HandleEvents(Jaltevio.ObjectSets.IKeyCollection selectionKeys, bool handle)
		{
			Jaltevio.System.Collections.ICollectionEvents events = selectionKeys as Jaltevio.System.Collections.ICollectionEvents;
			if (events == null) return;
			if (handle)
			{
				events.ItemAdded += OnSelectedKeysChanged;
				events.ItemRemoved += OnSelectedKeysChanged;
				events.Cleared += OnSelectedKeysChanged;
				(selectionKeys as Jaltevio.System.IPropertyChangeEvents).PropertyChanged += OnSelectedKeysPropertyChanged;
			}
			else
			{
				events.ItemAdded -= OnSelectedKeysChanged;
				events.ItemRemoved -= OnSelectedKeysChanged;
				events.Cleared -= OnSelectedKeysChanged;
				(selectionKeys as Jaltevio.System.IPropertyChangeEvents).PropertyChanged -= OnSelectedKeysPropertyChanged;
			}
		}


		/// <summary>
		/// Returns true when the viewer's shape set is already current or has just been made
		/// current. It returns false for a null viewer, a non-shape-set viewer, or a needed switch
		/// while ShapeSetAutoSelect is false.
		/// </summary>
		bool UpdateCurrentShapeSet(IIsoSurfaceViewer viewer)
		{
			if (viewer == null) return false;
			var shapeSet = viewer.Data as Jaltevio.Geometry.IShapeSet;
			if (shapeSet == null) return false;

			if (CurrentShapeSet == null)
			{
				if (!m_shapeSetAutoSelect) return false;
				SetCurrentShapeSet(viewer);
			}
			else
			{
				if (shapeSet != CurrentShapeSet)
				{
					if (!m_shapeSetAutoSelect) return false;
					SetCurrentShapeSet(viewer);
				}
			}
			return true;
		}

		/// <summary>
		/// Scans Window.Data from the end, so the last viewer showing this shape set wins.
		/// </summary>
		IIsoSurfaceViewer GetViewer(Jaltevio.Geometry.IShapeSet shapeSet)
		{
			if (shapeSet == null) return null;
			var viewers = Window.Data;
			for (int i = viewers.Count - 1; i >= 0; i--)
			{
				if (viewers[i] is IIsoSurfaceViewer && ((viewers[i] as IIsoSurfaceViewer)).Data is Jaltevio.Geometry.IShapeSet && ((viewers[i] as IIsoSurfaceViewer)).Data as Jaltevio.Geometry.IShapeSet == shapeSet)
				{
					return viewers[i] as IIsoSurfaceViewer;
				}
			}
			return null;
		}

		/// <summary>
		/// Matches on the object set behind each viewer's attribute, again returning the last match
		/// in Window.Data.
		/// </summary>
		IIsoSurfaceViewer GetViewer(Jaltevio.ObjectSets.IObjectSet os)
		{
			if (os == null) return null;
			var viewers = Window.Data;
			for (int i = viewers.Count - 1; i >= 0; i--)
			{
				if (viewers[i] is IIsoSurfaceViewer
					&& ((viewers[i] as IIsoSurfaceViewer)).Data is Jaltevio.ObjectSets.IAttribute
					&& (((viewers[i] as IIsoSurfaceViewer)).Data as Jaltevio.ObjectSets.IAttribute).ObjectSet == os)
				{
					return viewers[i] as IIsoSurfaceViewer;
				}
			}
			return null;
		}

		//do not use m_currentShapeSetViewer instead, to inforce index
		void Select(IIsoSurfaceViewer viewer, int index, bool select)
		{
			// The outline mode needs no stored state. The color mode restores
			// m_initialColors[index], so index must be the viewer's current position in the
			// parallel lists.
			if (m_selectionMode == SelectionModeEnum.smOutline)
			{
				viewer.OutlineVisible = select;
			}
			else
			{
				if (select)
				{
					viewer.Color = m_selectionColor;
				}
				else
				{
					viewer.Color = m_initialColors[index];
				}
			}
		}

		/// <summary>
		/// Extended-property name under which each object set stores its selection key collection.
		/// It is shared by every instance of this class.
		/// </summary>
		static readonly Jaltevio.System.LIString m_selectionPropertyName = new Jaltevio.System.LIString("Property.Object.Selection");
	}
}
