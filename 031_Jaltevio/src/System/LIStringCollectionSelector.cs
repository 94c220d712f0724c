/*
 * A WinForms user control that shows an available collection and an ordered selection side by
 * side. Its buttons move highlighted items between the two lists and reorder the selection.
 * Assigning either collection unhooks change events from the old one, removes from the available
 * collection any item already selected, hooks the new one, and marks the control dirty. The Dirty
 * setter refills both list boxes unless SuspendUpdate is set, and setting SuspendUpdate reapplies
 * any pending dirty flag. The button handlers make their edits inside a PropertyRestore on
 * SuspendUpdate with true, so change events during an edit only record that a refresh is due.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Jaltevio.System.Collections;

namespace Jaltevio.System
{
    public class LIStringCollectionSelector : UserControl, ISuspendUpdate
    {
        /// <summary>
        /// While true, Dirty only records the flag and UpdateList returns without touching the list
        /// boxes.
        /// </summary>
        private bool             m_suspendUpdate = false;
        private ILIStringCollection m_collection;
        private ILIStringCollection m_selection;
        /// <summary>
        /// Pending-refresh flag, cleared by UpdateLists.
        /// </summary>
        private bool             m_dirty = false;

        [Category("Behavior")]
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public ILIStringCollection Collection 
        { 
            get 
            {
                return m_collection; 
            } 
            set 
            {
                // Returning on the same reference keeps the handlers from being attached twice.
                if (value == m_collection) return;
                // The old collection is unhooked before replacement; a null collection, or one
                // without ICollectionEvents, is skipped by HandleCollectionEvents.
                HandleCollectionEvents(m_collection, false, false);
                m_collection = value;
                // Removing duplicates before hooking events means these removals raise no
                // OnCollectionChanged on the new collection.
                RemoveDuplicates();
                HandleCollectionEvents(m_collection, false, true);
                Dirty = true;
            } 
        }

        [Category("Behavior")]
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public ILIStringCollection Selection
        {
            get
            {
                return m_selection;
            }
            set
            {
                if (value == m_selection) return;
                HandleCollectionEvents(m_selection, true, false);
                m_selection = value;
                // Here RemoveDuplicates strips from the current collection every item the new
                // selection holds, so an item sits on only one side.
                RemoveDuplicates();
                HandleCollectionEvents(m_selection, true, true);
                Dirty = true;
            }
        }

        [Category("Behavior")]
        public bool SortCollection 
        { 
            get 
            {
                return m_collectionListBox.Sorted; 
            } 
            set 
            {
                m_collectionListBox.Sorted = value;
            }
        }

        [Category("Behavior")]
        public bool SortSelection 
        { 
            get 
            { 
                return m_selectionListBox.Sorted;
            } 
            set
            {
                m_selectionListBox.Sorted = value;
                // Up/down are disabled while sorted, because the list box index used by those
                // handlers need not match the item's position in m_selection.
                m_buttonUp.Enabled   = !value;
                m_buttonDown.Enabled = !value;
            }
        }

        [Category("Appearance")]
        public ListBox                CollectionListBox { get { return m_collectionListBox; } }

        [Category("Appearance")]
        public ListBox                SelectionListBox  { get { return m_selectionListBox;  } }

        public bool SuspendUpdate
        {
            get
            {
                return m_suspendUpdate;
            }
            set
            {
                m_suspendUpdate = value;
                // Reapplying m_dirty runs a deferred UpdateLists once suspension is turned off;
                // turning suspension on just keeps the flag.
                Dirty = m_dirty;
            }
        }

        private IContainer components = null;
        private ListBox m_collectionListBox;
        private Button m_buttonAdd;
        private Button m_buttonRemove;
        private TableLayoutPanel m_tableLayoutPanel;
        private TableLayoutPanel m_tableLayoutPanelRight;
        private TableLayoutPanel m_tableLayoutPanelCenter;
        private ListBox m_selectionListBox;
        private Button m_buttonUp;
        private Button m_buttonDown;

        public LIStringCollectionSelector()
        {
            InitializeComponent();
            // Collection is set first, while m_selection is still null, so its RemoveDuplicates
            // returns at once.
            Collection = new LIStringCollection();
            Selection  = new LIStringCollection();
        }

        private bool Dirty 
        { 
            set
            {
                m_dirty = value;
                // UpdateLists ends by setting Dirty to false, which re-enters this setter but
                // fails this test, so there is no recursion.
                if (m_dirty && !m_suspendUpdate)
                {
                    UpdateLists();
                }
            } 
        }

        /// <summary>
        /// Drops item from the collection when the selection holds it; does nothing if either side
        /// is null. The removal raises ItemRemoved, which can mark the control dirty.
        /// </summary>
        private void RemoveDuplicate(LIString item)
        {
            if (m_selection == null) return;
            if (m_collection == null) return;
            if (m_selection.Contains(item))
            {
                m_collection.Remove(item);
            }
        }

        private void RemoveDuplicates()
        {
            if (m_selection == null) return;
            foreach (LIString item in m_selection)
            {
                RemoveDuplicate(item);
            }
        }

        private void UpdateList(
            ILIStringCollection collection,
            ListBox listBox,
            Button button)
        {
            // While suspended the list box is left as it was, stale until the next refresh.
            if (m_suspendUpdate) return;

            listBox.Items.Clear();
            if (collection != null)
            {
                foreach (LIString item in collection)
                {
                    listBox.Items.Add(item);
                }
            }
            // Refilling the list leaves nothing highlighted, so the button is disabled until a
            // SelectedIndexChanged handler enables it again.
            button.Enabled = false;
        }

        private void UpdateLists()
        {
            UpdateList(m_collection, m_collectionListBox, m_buttonAdd);
            UpdateList(m_selection , m_selectionListBox , m_buttonRemove);
            Dirty = false;
        }

#pragma warning disable 169
        private bool IsSelected(object item)
        {
            return m_selection.Contains(item as LIString);
        }
#pragma warning restore 169

        /// <summary>
        /// The selection argument picks which handler, OnSelectionChanged or OnCollectionChanged,
        /// and handle picks subscribe or unsubscribe, on all three events.
        /// </summary>
        private void HandleCollectionEvents(object collection, bool selection, bool handle)
        {
            ICollectionEvents events = collection as ICollectionEvents;
            if (events == null) return;
            if (handle)
            {
                if (selection)
                {
                    events.ItemAdded    += OnSelectionChanged;
                    events.ItemRemoved  += OnSelectionChanged;
                    events.Cleared      += OnSelectionChanged;
                }
                else
                {
                    events.ItemAdded    += OnCollectionChanged;
                    events.ItemRemoved  += OnCollectionChanged;
                    events.Cleared      += OnCollectionChanged;
                }
            }
            else
            {
                if (selection)
                {
                    events.ItemAdded    -= OnSelectionChanged;
                    events.ItemRemoved  -= OnSelectionChanged;
                    events.Cleared      -= OnSelectionChanged;
                }
                else
                {
                    events.ItemAdded    -= OnCollectionChanged;
                    events.ItemRemoved  -= OnCollectionChanged;
                    events.Cleared      -= OnCollectionChanged;
                }
            }
        }

        private void OnCollectionChanged(object sender, ICollectionEventArgs e)
        {
            // Only an addition can create a duplicate: an item added to the collection that the
            // selection already holds is removed again at once.
            if (e.EventType == CollectionEventTypeEnum.cetItemAdded)
            {
                RemoveDuplicate((LIString)e.Item);
            }

            Dirty = true;
        }

        private void OnSelectionChanged(object sender, ICollectionEventArgs e)
        {
            // An item added to the selection is removed from the collection, which moves it rather
            // than copying it.
            if (e.EventType == CollectionEventTypeEnum.cetItemAdded)
            {
                RemoveDuplicate((LIString)e.Item);
            }

            Dirty = true;
        }

        private void OnButtonAddClick(object sender, EventArgs e)
        {
            // Suspension keeps UpdateList from clearing the list box while its SelectedItems is
            // being enumerated; the events raised below only set m_dirty.
            using (new PropertyRestore(this, "SuspendUpdate", true))
            {
                foreach (LIString item in m_collectionListBox.SelectedItems)
                {
                    m_collection.Remove(item);
                    m_selection.Add(item);
                }
            }
        }

        private void OnButtonRemoveClick(object sender, EventArgs e)
        {
            using (new PropertyRestore(this, "SuspendUpdate", true))
            {
                foreach (LIString item in m_selectionListBox.SelectedItems)
                {
                    m_selection.Remove(item);
                    m_collection.Add(item);
                }
            }
        }

        private void OnButtonUpClick(object sender, EventArgs e)
        {
            // In this multi-select list SelectedIndex is the first highlighted item; index 0
            // (already at the top) or -1 (nothing highlighted) is skipped.
            int index = m_selectionListBox.SelectedIndex;
            if (index > 0)
            {
                using (new PropertyRestore(this, "SuspendUpdate", true))
                {
                    LIString item = m_selection[index];
                    m_selection.RemoveAt(index);
                    m_selection.Insert(index - 1, item);
                }
                // Set after the block so it applies to the refilled list; for example, index 2
                // moves to 1 and row 1 is highlighted.
                m_selectionListBox.SelectedIndex = index - 1;
            }
        }

        private void OnButtonDownClick(object sender, EventArgs e)
        {
            int index = m_selectionListBox.SelectedIndex;
            // The last item cannot move down: with Count 3, index 2 fails the index < 2 test.
            if ((index >= 0) && (index < m_selection.Count - 1))
            {
                using (new PropertyRestore(this, "SuspendUpdate", true))
                {
                    LIString item = m_selection[index];
                    m_selection.RemoveAt(index);
                    m_selection.Insert(index + 1, item);
                }
                m_selectionListBox.SelectedIndex = index + 1;
            }
        }

        private void OnCollectionSelectedIndexChanged(object sender, EventArgs e)
        {
            // Add is enabled only while at least one available item is highlighted.
            m_buttonAdd.Enabled = m_collectionListBox.SelectedIndices.Count > 0;
        }

        private void OnSelectionSelectedIndexChanged(object sender, EventArgs e)
        {
            m_buttonRemove.Enabled = m_selectionListBox.SelectedIndices.Count > 0;
        }

        /// <summary>
        /// Releases designer components before the base control's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a four-column table: the available list, a 24-pixel column with the add and
        /// remove buttons centered between two 50% rows, the selection list, and a 24-pixel column
        /// with up and down at the top; the two lists split the remaining width evenly.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_collectionListBox = new global::System.Windows.Forms.ListBox();
            this.m_buttonAdd = new global::System.Windows.Forms.Button();
            this.m_buttonRemove = new global::System.Windows.Forms.Button();
            this.m_tableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelRight = new global::System.Windows.Forms.TableLayoutPanel();
            this.m_buttonUp = new global::System.Windows.Forms.Button();
            this.m_buttonDown = new global::System.Windows.Forms.Button();
            this.m_tableLayoutPanelCenter = new global::System.Windows.Forms.TableLayoutPanel();
            this.m_selectionListBox = new global::System.Windows.Forms.ListBox();
            this.m_tableLayoutPanel.SuspendLayout();
            this.m_tableLayoutPanelRight.SuspendLayout();
            this.m_tableLayoutPanelCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_collectionListBox
            // 
            this.m_collectionListBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_collectionListBox.FormattingEnabled = true;
            this.m_collectionListBox.IntegralHeight = false;
            this.m_collectionListBox.Location = new global::System.Drawing.Point(3, 3);
            this.m_collectionListBox.Name = "m_collectionListBox";
            this.m_collectionListBox.SelectionMode = global::System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_collectionListBox.Size = new global::System.Drawing.Size(123, 211);
            this.m_collectionListBox.Sorted = false;
            this.m_collectionListBox.TabIndex = 3;
            this.m_collectionListBox.SelectedIndexChanged += new global::System.EventHandler(this.OnCollectionSelectedIndexChanged);
            // 
            // m_buttonAdd
            // 
            this.m_buttonAdd.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_buttonAdd.Enabled = false;
            this.m_buttonAdd.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_buttonAdd.Location = new global::System.Drawing.Point(0, 84);
            this.m_buttonAdd.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_buttonAdd.Name = "m_buttonAdd";
            this.m_buttonAdd.Size = new global::System.Drawing.Size(24, 24);
            this.m_buttonAdd.TabIndex = 5;
            this.m_buttonAdd.Text = ">";
            this.m_buttonAdd.UseVisualStyleBackColor = true;
            this.m_buttonAdd.Click += new global::System.EventHandler(this.OnButtonAddClick);
            // 
            // m_buttonRemove
            // 
            this.m_buttonRemove.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_buttonRemove.Enabled = false;
            this.m_buttonRemove.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_buttonRemove.Location = new global::System.Drawing.Point(0, 108);
            this.m_buttonRemove.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_buttonRemove.Name = "m_buttonRemove";
            this.m_buttonRemove.Size = new global::System.Drawing.Size(24, 24);
            this.m_buttonRemove.TabIndex = 6;
            this.m_buttonRemove.Text = "<";
            this.m_buttonRemove.UseVisualStyleBackColor = true;
            this.m_buttonRemove.Click += new global::System.EventHandler(this.OnButtonRemoveClick);
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 4;
            this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanel.Controls.Add(this.m_tableLayoutPanelRight, 3, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_tableLayoutPanelCenter, 1, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_selectionListBox, 2, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_collectionListBox, 0, 0);
            this.m_tableLayoutPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new global::System.Drawing.Point(0, 0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 1;
            this.m_tableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Size = new global::System.Drawing.Size(307, 217);
            this.m_tableLayoutPanel.TabIndex = 7;
            // 
            // m_tableLayoutPanelRight
            // 
            this.m_tableLayoutPanelRight.ColumnCount = 1;
            this.m_tableLayoutPanelRight.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelRight.Controls.Add(this.m_buttonUp, 0, 0);
            this.m_tableLayoutPanelRight.Controls.Add(this.m_buttonDown, 0, 1);
            this.m_tableLayoutPanelRight.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelRight.Location = new global::System.Drawing.Point(282, 0);
            this.m_tableLayoutPanelRight.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelRight.Name = "m_tableLayoutPanelRight";
            this.m_tableLayoutPanelRight.RowCount = 3;
            this.m_tableLayoutPanelRight.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelRight.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelRight.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelRight.Size = new global::System.Drawing.Size(25, 217);
            this.m_tableLayoutPanelRight.TabIndex = 8;
            // 
            // m_buttonUp
            // 
            this.m_buttonUp.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_buttonUp.Image = global::Jaltevio.Properties.Resources.Up;
            this.m_buttonUp.Location = new global::System.Drawing.Point(0, 0);
            this.m_buttonUp.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_buttonUp.Name = "m_buttonUp";
            this.m_buttonUp.Size = new global::System.Drawing.Size(25, 24);
            this.m_buttonUp.TabIndex = 0;
            this.m_buttonUp.UseVisualStyleBackColor = true;
            this.m_buttonUp.Click += new global::System.EventHandler(this.OnButtonUpClick);
            // 
            // m_buttonDown
            // 
            this.m_buttonDown.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_buttonDown.Image = global::Jaltevio.Properties.Resources.Down;
            this.m_buttonDown.Location = new global::System.Drawing.Point(0, 24);
            this.m_buttonDown.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_buttonDown.Name = "m_buttonDown";
            this.m_buttonDown.Size = new global::System.Drawing.Size(25, 24);
            this.m_buttonDown.TabIndex = 1;
            this.m_buttonDown.UseVisualStyleBackColor = true;
            this.m_buttonDown.Click += new global::System.EventHandler(this.OnButtonDownClick);
            // 
            // m_tableLayoutPanelCenter
            // 
            this.m_tableLayoutPanelCenter.ColumnCount = 1;
            this.m_tableLayoutPanelCenter.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelCenter.Controls.Add(this.m_buttonAdd, 0, 1);
            this.m_tableLayoutPanelCenter.Controls.Add(this.m_buttonRemove, 0, 2);
            this.m_tableLayoutPanelCenter.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelCenter.Location = new global::System.Drawing.Point(129, 0);
            this.m_tableLayoutPanelCenter.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelCenter.Name = "m_tableLayoutPanelCenter";
            this.m_tableLayoutPanelCenter.RowCount = 4;
            this.m_tableLayoutPanelCenter.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelCenter.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelCenter.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelCenter.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelCenter.Size = new global::System.Drawing.Size(24, 217);
            this.m_tableLayoutPanelCenter.TabIndex = 8;
            // 
            // m_selectionListBox
            // 
            this.m_selectionListBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_selectionListBox.FormattingEnabled = true;
            this.m_selectionListBox.IntegralHeight = false;
            this.m_selectionListBox.Location = new global::System.Drawing.Point(156, 3);
            this.m_selectionListBox.Name = "m_selectionListBox";
            this.m_selectionListBox.SelectionMode = global::System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_selectionListBox.Size = new global::System.Drawing.Size(123, 211);
            this.m_selectionListBox.Sorted = false;
            this.m_selectionListBox.TabIndex = 5;
            this.m_selectionListBox.SelectedIndexChanged += new global::System.EventHandler(this.OnSelectionSelectedIndexChanged);
            // 
            // LIStringCollectionSelector
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "LIStringCollectionSelector";
            this.Size = new global::System.Drawing.Size(307, 217);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanelRight.ResumeLayout(false);
            this.m_tableLayoutPanelCenter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
