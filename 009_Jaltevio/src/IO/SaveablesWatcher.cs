/*
 * Tracks which saveable items belong to the focused part of a Windows Forms UI, and can also
 * collect all saveables in the open forms. On each focus change it walks from the focused control
 * up through its parents. If any of them is of an excluded type, the current set is cleared;
 * otherwise the nearest control that is a saveable container or a saveable supplies the current
 * set. SetSaveables moves subscriptions from the old set to the new one and raises
 * SaveablesChanged, which also fires on item additions, removals and Saved changes. All state is
 * static and shared.
 */
using System;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Windows;
using Jaltevio.ObjectSets;
using Jaltevio.Images;
using Jaltevio.IO;

namespace Jaltevio.IO
{
	/// <summary>
	/// Summary description for SaveablesWatcher.
	/// </summary>
	public class SaveablesWatcher
	{
        /// <summary>
        /// Raised with a null sender; subscribers read Saveables for the current set.
        /// </summary>
        public static event EventHandler SaveablesChanged;

		/// <summary>
		/// Null when nothing saveable has focus.
		/// </summary>
		private static ISaveableCollection m_saveables;
		private static TypeCollection m_excludedTypes;

        /// <summary>
        /// Runs once before first use, so focus tracking starts only when the class is first
        /// touched.
        /// </summary>
        static SaveablesWatcher( )
        {
			m_excludedTypes = new TypeCollection();
			FocusWatcher.FocusChanged += new EventHandler(OnFocusChanged);
        }

		//-----------------------------------------------------------------------

		public static ISaveableCollection Saveables
		{
			get { return m_saveables; }
		}

		public static TypeCollection ExcludedTypes
		{
			get { return m_excludedTypes; }
		}

		//-----------------------------------------------------------------------

		public static ISaveableCollection GetAllSaveables( bool unsavedOnly, bool mustBeSavedOnly )
		{
			// A fresh collection is filled from every open form; AddSaveable drops duplicates.
			SaveableCollection saveables = new SaveableCollection();

			foreach ( global::System.Windows.Forms.Form form in Application.OpenForms )
				GetAllSaveables( form, saveables, unsavedOnly, mustBeSavedOnly );

			return saveables;
		}

		public static ISaveableCollection GetSaveables( Control control, bool unsavedOnly, bool mustBeSavedOnly )
		{
			SaveableCollection saveables = new SaveableCollection();

			GetAllSaveables( control, saveables, unsavedOnly, mustBeSavedOnly );

			return saveables;
		}

		private static void OnFocusChanged(object sender, EventArgs e)
		{
			global::System.Windows.Forms.Control focusControl = Jaltevio.Windows.FocusWatcher.FocusControl;

			// Exclusion is checked along the whole parent chain first, so an excluded ancestor
			// overrides a saveable closer to the focus.
			for ( global::System.Windows.Forms.Control control = focusControl; control != null; control = control.Parent )
				if ( IsExcludedType( control ) ) {
					SetSaveables( null );
					return;
				}

			// The nearest control, from the focused one upward, that supplies saveables wins; if
			// none does, the set is cleared.
			for ( global::System.Windows.Forms.Control control = focusControl; control != null; control = control.Parent ) {
				if ( GetSaveables( control ) )
					return;
			}

			SetSaveables( null );
		}

        private static void SetSaveables(ISaveableCollection value)
        {
            // The same instance means nothing is resubscribed and no event fires. A single
            // saveable control gets a new collection on each focus, so refocusing it raises the
            // event every time.
            if (m_saveables == value) return;

            if (m_saveables != null)
            {
                foreach (ISaveable saveable in m_saveables)
                    HandleEvents(saveable, false);

                ICollectionEvents coleEvents = m_saveables as ICollectionEvents;

                if (coleEvents != null)
                {
                    // Removal is routed to OnSaveablesChanged, which only raises SaveablesChanged.
                    coleEvents.ItemAdded -= new CollectionEventHandler(OnSaveablesItemAdded);
                    coleEvents.ItemRemoved -= new CollectionEventHandler(OnSaveablesChanged);
                }
            }

            m_saveables = value;

            if (m_saveables != null)
            {
                m_saveables.MinimizeEvents = false;
                ICollectionEvents coleEvents = m_saveables as ICollectionEvents;

                if (coleEvents != null)
                {
                    coleEvents.ItemAdded += new CollectionEventHandler(OnSaveablesItemAdded);
                    coleEvents.ItemRemoved += new CollectionEventHandler(OnSaveablesChanged);
                }

                // Each item of the new set is subscribed after the collection events, so its Saved
                // changes are reported.
                foreach (ISaveable saveable in m_saveables)
                    HandleEvents(saveable, true);
            }

            if (SaveablesChanged != null) SaveablesChanged(null, EventArgs.Empty);
        }

		private static void OnSaveablesItemAdded( object sender, ICollectionEventArgs e )
		{
            HandleEvents(e.Item as ISaveable, true);
            if (SaveablesChanged != null) SaveablesChanged(null, EventArgs.Empty);
		}

		private static void OnSaveablesItemRemoved( object sender, ICollectionEventArgs e )
		{
            HandleEvents(e.Item as ISaveable, false);
		}

		private static void OnSaveablesChanged( object sender, ICollectionEventArgs e )
		{
            if (SaveablesChanged != null) SaveablesChanged(null, EventArgs.Empty);
		}

		private static void OnSaveablePropertyChanged( object sender, IPropertyChangedEventArgs e )
		{
			// Only a change of the Saved property raises SaveablesChanged; other property changes
			// are ignored.
			if (e.PropertyName== "Saved")
                if (SaveablesChanged != null) SaveablesChanged(null, EventArgs.Empty);
		}

        /// <summary>
        /// Only items that raise property-change events can be followed; other items are still
        /// listed, but their changes in saved state go unreported.
        /// </summary>
        private static void HandleEvents(ISaveable saveable, bool handle)
        {
            if (saveable is IPropertyChangeEvents)
            {
                if (handle)
                    (saveable as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnSaveablePropertyChanged);
                else
                    (saveable as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnSaveablePropertyChanged);
            }
        }

		private static bool GetSaveables( global::System.Windows.Forms.Control control )
		{
			// A container takes precedence over the control being a saveable itself. Its Saveables
			// collection is used as is, so later additions to it are followed.
			if ( control as ISaveableContainer != null ) {
				SetSaveables( (control as ISaveableContainer).Saveables );
				return true;
			} else if ( control as ISaveable != null ) {
				// A single saveable control gets a one-item WeakSaveableCollection of its own.
				WeakSaveableCollection saveables = new WeakSaveableCollection();
				saveables.Add( control as ISaveable );
				SetSaveables( saveables );
				return true;
			}

			return false;
		}

		private static void GetAllSaveables( global::System.Windows.Forms.Control control, ISaveableCollection saveables, bool unsavedOnly, bool mustBeSavedOnly )
		{
			// An excluded control hides its whole subtree, children included.
			if ( IsExcludedType( control ) )
				return;

			// A control may be both a saveable and a container; the contributions of both are
			// collected.
			if ( control as ISaveable != null )
				AddSaveable( control as ISaveable, saveables, unsavedOnly, mustBeSavedOnly );

			if ( control as ISaveableContainer != null ) {
				ISaveableCollection containerSaveables = (control as ISaveableContainer).Saveables;

				if ( containerSaveables != null ) {
					foreach ( ISaveable saveable in containerSaveables )
						AddSaveable( saveable, saveables, unsavedOnly, mustBeSavedOnly );
				}
			}

			foreach ( global::System.Windows.Forms.Control childControl in control.Controls )
				GetAllSaveables( childControl, saveables, unsavedOnly, mustBeSavedOnly );
		}

		private static void AddSaveable( ISaveable saveable, ISaveableCollection saveables, bool unsavedOnly, bool mustBeSavedOnly )
		{
			if ( saveable == null )
				return;

			// An attribute stands for its object set: the set is added instead, if it is saveable,
			// and the filters apply to the set rather than to the attribute.
			if ( saveable as IAttribute != null ) {
				AddSaveable( (saveable as IAttribute).ObjectSet as ISaveable, saveables, unsavedOnly, mustBeSavedOnly );
				return;
			}

			if ( unsavedOnly && saveable.Saved )
				return;

			if ( mustBeSavedOnly && !saveable.MustBeSaved )
				return;

			// Keeps the result free of duplicates, such as an object set reached through several
			// attributes.
			if ( saveables.Contains( saveable ) )
				return;

			saveables.Add( saveable );
		}

		private static bool IsExcludedType( global::System.Windows.Forms.Control control )
		{
			// A control matches if its type derives from any listed type, as decided by
			// Helper.IsDerivedFrom. The list starts empty, so nothing is excluded until callers
			// add types.
			Type controlType = control.GetType();

			foreach ( Type type in m_excludedTypes )
				if ( Jaltevio.System.Helper.IsDerivedFrom( controlType, type ) )
					return true;

			return false;
		}

	}
}
