/*
 * Shows a combo box for choosing a point cloud as one argument of a function method. The entries
 * come from a shared static collection, plus a generated placeholder cloud when the argument is an
 * output. Selection and Value stay in sync in both directions: picking an entry sets Value, and
 * setting Value selects the matching entry through OnValueChanged. The list is rebuilt lazily
 * during painting, and only after something has flagged it invalid. SetMethod must run before the
 * editor is useful, because it decides whether the argument is an output and hooks the collection
 * events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jaltevio.Windows;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace Jaltevio.PointClouds
{
	[Jaltevio.System.Editor(typeof(IPointCloud))]
	public class PointCloudArgumentEditor : global::System.Windows.Forms.UserControl, Jaltevio.System.Functions.IArgumentEditor
	{
        #region Fields

        /// <summary>
        /// Shared by every editor instance. The static constructor fills it, and HandleEvents
        /// subscribes each editor to its change events.
        /// </summary>
        internal static Jaltevio.System.Collections.Generic.ICollection<IPointCloud> m_pointClouds;
        private static Jaltevio.System.LIString m_namePropertyName = new Jaltevio.System.LIString("Property.Object.Name");

        private PointCloud m_newPointCloud;
        /// <summary>
        /// The editor holds its value through a weak reference, so it does not by itself keep the
        /// chosen point cloud alive.
        /// </summary>
        private WeakReference m_value;
        private NewPointCloudOptionsDialog m_newPointCloudOptionsDialog = null;
        private Jaltevio.System.Functions.FunctionView.Method m_method;
        /// <summary>
        /// Starts true so the first paint fills the combo box.
        /// </summary>
        private bool m_isInvalidated = true;
        private bool m_isOutput = false;
        private AutoSizeComboBox m_comboBox;
        private global::System.Windows.Forms.Button m_buttonOptions;

		#endregion

		#region ValueChanged

		public event EventHandler ValueChanged
		{
			add
			{
				// Handlers are created lazily and held in a weak multicast delegate.
				if (m_valueChanged == null) m_valueChanged = new Jaltevio.System.WeakMulticastDelegate();
				m_valueChanged.Add(value);
			}
			remove
			{
				if (m_valueChanged != null) m_valueChanged.Remove(value);
			}
		}

		private Jaltevio.System.WeakMulticastDelegate m_valueChanged;

        #endregion

        #region Value

        public object Value
		{
			get
			{
				return (m_value != null) ? m_value.Target : null;
			}
			set
			{
                // For an output argument, Value never stays null: a null or non-cloud value is
                // replaced by the placeholder cloud.
                IPointCloud oldValue = Value as IPointCloud;
                IPointCloud newValue = value as IPointCloud;

                if (newValue == null && m_isOutput)
                {
                    newValue = NewPointCloud;
                }

                if (newValue == oldValue) return;

                // Unsubscribing from the old cloud's name before switching means renaming a cloud
                // that is no longer selected no longer repaints this editor.
                if (oldValue != null && (Value as Jaltevio.System.IExtendedPropertiesContainer).ExtendedProperties.ContainsKey(m_namePropertyName))
                {
                    ((oldValue as Jaltevio.System.IExtendedPropertiesContainer).ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents).PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnSelectedPointCloudNamePropertyChanged);
                }

                m_value = (newValue == null) ? null : new WeakReference(newValue);

                // Value already reads the new cloud here, so this checks the new cloud's
                // properties.
                if (newValue != null && (Value as Jaltevio.System.IExtendedPropertiesContainer).ExtendedProperties.ContainsKey(m_namePropertyName))
                {
                    ((newValue as Jaltevio.System.IExtendedPropertiesContainer).ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnSelectedPointCloudNamePropertyChanged);
                }

                if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
			}
		}

		public void SetMethod(Jaltevio.System.Functions.FunctionView.Method method, int argIndex)
		{
			m_method = method;
			// Collection events are hooked only while the method is selected, and
			// OnMethodPropertyChanged switches them as selection changes.
			m_method.PropertyChanged += OnMethodPropertyChanged;
			HandleEvents(m_method.Selected);

			// With NewObjectAllowedAttribute present, the attributes decide output status.
			// Otherwise the parameter name prefix does.
			object[] newObjectAllowedAttributes = m_method.MethodInfo.GetCustomAttributes(typeof(Jaltevio.System.NewObjectAllowedAttribute), false);
			if (newObjectAllowedAttributes.Length > 0)
			{
				foreach (Jaltevio.System.NewObjectAllowedAttribute attribute in newObjectAllowedAttributes)
				{
					m_isOutput = attribute.Contains(argIndex);
				}
			}
			else
			{
				string name = (method.Parameters[argIndex].Name);
				// For "outCloud", Min(3, 8) gives "out", so the argument is an output. For a
				// two-letter name like "ab", Min(3, 2) keeps "ab", which is not an output.
				m_isOutput = name.Substring(0, global::System.Math.Min(3, name.Length)) == "out";
			}

			if (m_isOutput)
			{
                // Narrows the combo box to leave room for the options button beside it.
                m_comboBox.Width = Width - (m_buttonOptions.Width + m_buttonOptions.Margin.Left);
                m_buttonOptions.Visible = true;
				Value = NewPointCloud;
			}
		}

        public static Jaltevio.System.Collections.Generic.ICollection<IPointCloud> PointClouds
        {
            get
            {
                return m_pointClouds;
            }
            set
            {
                m_pointClouds = value;
            }
        }

        #endregion

        #region Constructor

        static PointCloudArgumentEditor()
        {
            if ((object)Library.ScriptableApplication != null)
            {
                // Uses the first point-cloud collection the application supplies, or null if it
                // supplies none. Without an application, an empty collection is used.
                m_pointClouds = ((Jaltevio.System.IApplication)Library.ScriptableApplication).Get<Jaltevio.System.Collections.Generic.ICollection<IPointCloud>>(true).FirstOrDefault();
            }
            else
            {
                m_pointClouds = new Jaltevio.System.Collections.Generic.StrongCollection<IPointCloud>();
            }
        }

        public PointCloudArgumentEditor()
		{
			InitializeComponent();
			// Every Value change goes back through OnValueChanged, which moves the combo selection
			// to match.
			ValueChanged += OnValueChanged;
            m_comboBox.GotFocus += OnComboBoxGotFocus;
        }

        #endregion

        #region NewPointCloud

        private PointCloud NewPointCloud
        {
            get
            {
                // Created on first read. The setter then attaches the name handlers to the new
                // placeholder.
                if (m_newPointCloud == null)
                {
                    PointCloud newPointCloud = new PointCloud();
                    newPointCloud.SetName(new Jaltevio.System.LIString("PointCloudArgumentEditor.<New Point Cloud>"));
                    NewPointCloud = newPointCloud;
                }

                return m_newPointCloud;
            }
            set
            {
                // Detaches from the previous placeholder before replacing it, so an old
                // placeholder's renames no longer reach this editor.
                if (m_newPointCloud != null)
                {
                    ((m_newPointCloud.ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents)).PropertyChanging -= new Jaltevio.System.PropertyChangingEventHandler(OnNewPointCloudNamePropertyChanging);
                    ((m_newPointCloud.ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents)).PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnNewPointCloudNamePropertyChanged);
                }

                m_newPointCloud = value;

                if (m_newPointCloud != null)
                {
                    ((m_newPointCloud.ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents)).PropertyChanging += new Jaltevio.System.PropertyChangingEventHandler(OnNewPointCloudNamePropertyChanging);
                    ((m_newPointCloud.ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents)).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnNewPointCloudNamePropertyChanged);
                    // A fresh placeholder resets the dialog's options.
                    if (m_newPointCloudOptionsDialog != null) m_newPointCloudOptionsDialog.UncheckAll();
                }
            }
        }

        private void OnNewPointCloudNamePropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // When the placeholder is renamed, the name typed in the options dialog overrides
                // the incoming value.
                if (this.NewPointCloudOptionsDialog.PointCloudName != null)
                {
                    e.NewValue = new Jaltevio.System.LIString(m_newPointCloudOptionsDialog.PointCloudName, false);
                }
            }
        }

        private void OnNewPointCloudNamePropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // After the rename, the placeholder is dropped. The next NewPointCloud read builds
                // a fresh one, and IsInvalidated then finds the first entry stale.
                this.NewPointCloud = null;
            }
        }

        #endregion

        #region ViewControl

        protected override void OnPaint(PaintEventArgs e)
		{
			// Rebuilding here keeps the list current when it is drawn, without rebuilding on every
			// collection event.
			UpdateCombo();
			base.OnPaint(e);
		}

		private void OnComboBoxGotFocus(object sender, EventArgs e)
		{
			Invalidate();
        }

        private void OnPointCloudsChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			Invalidate();
		}

        private void OnSelectedPointCloudNamePropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            Invalidate();
        }

        private void OnMethodPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Selected")
			{
                HandleEvents(m_method.Selected);
                if (m_method.Selected)
                {
                    // Reselecting the method resets the dialog's options.
                    if (m_newPointCloudOptionsDialog != null) m_newPointCloudOptionsDialog.UncheckAll();
                }
            }
		}

		private void OnValueChanged(object sender, EventArgs e)
		{
			if (Value == null)
			{
				m_comboBox.SelectedIndex = -1;
			}
			else
			{
				object value = Value;
				UpdateCombo();
				// Returns null when the value is not in the list, which leaves the selection
				// empty.
				m_comboBox.SelectedItem = FindItem(value);
			}
		}

		private bool IsInvalidated
		{
			get
			{
                if (m_isInvalidated) return true;
                if (m_isOutput == true)
                {
                    // For outputs, entry 0 must hold the current placeholder. It goes stale once
                    // the placeholder is replaced after a rename.
                    return ((m_comboBox.Items[0] as Item).PointCloud != NewPointCloud);
                }
				
				return false;
			}
		}

		private void Invalidate()
		{
			m_isInvalidated = true;
			// Also asks the control to repaint, which triggers UpdateCombo through OnPaint.
			base.Invalidate();
		}

        #endregion

        #region Private Methods

        private void HandleEvents(bool handle)
		{
			if (m_pointClouds is Jaltevio.System.Collections.ICollectionEvents)
			{
				// Each subscription is paired with an unsubscription below, so toggling selection
				// does not stack handlers on the shared collection.
				if (handle)
				{
					(m_pointClouds as Jaltevio.System.Collections.ICollectionEvents).ItemAdded += OnPointCloudsChanged;
					(m_pointClouds as Jaltevio.System.Collections.ICollectionEvents).ItemRemoved += OnPointCloudsChanged;
					(m_pointClouds as Jaltevio.System.Collections.ICollectionEvents).ItemChanged += OnPointCloudsChanged;
					(m_pointClouds as Jaltevio.System.Collections.ICollectionEvents).Cleared += OnPointCloudsChanged;
					Invalidate();
				}
				else
				{
					(m_pointClouds as Jaltevio.System.Collections.ICollectionEvents).ItemAdded -= OnPointCloudsChanged;
					(m_pointClouds as Jaltevio.System.Collections.ICollectionEvents).ItemRemoved -= OnPointCloudsChanged;
					(m_pointClouds as Jaltevio.System.Collections.ICollectionEvents).ItemChanged -= OnPointCloudsChanged;
					(m_pointClouds as Jaltevio.System.Collections.ICollectionEvents).Cleared -= OnPointCloudsChanged;
				}
			}
		}

		private void UpdateCombo()
		{
			if (IsInvalidated)
			{
				// The flag is cleared before rebuilding. A nested UpdateCombo, reached through
				// Value = null and OnValueChanged, therefore does not rebuild again.
				m_isInvalidated = false;
				Item oldItem = (m_comboBox.SelectedItem as Item);
				m_comboBox.Items.Clear();
                if (m_isOutput == true)
                {
                    // For outputs, the placeholder always sits at index 0, labelled with the
                    // dialog's chosen name if one is set.
                    m_comboBox.Items.Add(new Item((IPointCloud)NewPointCloud, this.NewPointCloudOptionsDialog.PointCloudName));
                }

                foreach (IPointCloud pointCloud in m_pointClouds)
				{
					m_comboBox.Items.Add(new Item(pointCloud));
				}

				// Restores the previous selection by matching point-cloud identity, since the
				// rebuilt entries are new Item objects.
				if (oldItem != null)
				{
					Item item = FindItem(oldItem);
					if (item != null)
					{
						m_comboBox.SelectedItem = item;
					}
					else
					{
						// The previous cloud is gone from the list. Clearing Value leaves an input
						// empty and switches an output to the placeholder.
						Value = null;
					}

                    // The options button is enabled only while the placeholder entry at index 0 is
                    // selected.
                    m_buttonOptions.Enabled = (m_comboBox.SelectedIndex == 0);
                }
            }
		}

		private Item FindItem(object value)
		{
			// Brings the list up to date first, so a value just added to the collection can be
			// found.
			UpdateCombo();
			foreach (Item item in m_comboBox.Items)
			{
				if (item.PointCloud == value) return item;
			}

			// A value with no matching entry yields null, which leaves the selection empty.
			return null;
		}

        /// <summary>
        /// Does not call UpdateCombo, which lets UpdateCombo use it while rebuilding without
        /// re-entering itself.
        /// </summary>
        private Item FindItem(Item oldItem)
        {
            foreach (Item item in m_comboBox.Items)
            {
                if (item.PointCloud == oldItem.PointCloud) return item;
            }

            return null;
        }

        private void OnComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			Item item = (m_comboBox.SelectedItem as Item);
			Value = (item == null) ? null : item.PointCloud;
            // Index 0 is the placeholder only for outputs. For inputs the button stays hidden, so
            // enabling it has no visible effect.
            m_buttonOptions.Enabled = (m_comboBox.SelectedIndex == 0);
        }

        private void OnButtonOptionsClick(object sender, EventArgs e)
        {
            if (this.NewPointCloudOptionsDialog.ShowDialog(this) == global::System.Windows.Forms.DialogResult.OK)
            {
                // Accepting the dialog marks the list invalid, so the placeholder entry is
                // relabelled with the new name.
                Invalidate();
            }

            // After the first showing, the dialog uses its stored Location instead of its default
            // placement.
            this.NewPointCloudOptionsDialog.StartPosition = global::System.Windows.Forms.FormStartPosition.Manual;
        }

        private void OnComboBoxKeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears the selection. Through SelectedIndexChanged, this sets Value to null,
            // or to the placeholder for outputs.
            if (e.KeyCode == Keys.Delete) m_comboBox.SelectedIndex = -1;
        }

        #endregion

        #region Get/Set

        private NewPointCloudOptionsDialog NewPointCloudOptionsDialog
        {
            get
            {
                if (m_newPointCloudOptionsDialog == null) m_newPointCloudOptionsDialog = new NewPointCloudOptionsDialog();
                return m_newPointCloudOptionsDialog;
            }
        }

        #endregion

        #region Component Designer

        /// <summary>
        /// A combo entry pointing weakly at a cloud, so listing a cloud does not keep it alive.
        /// </summary>
        private class Item
		{
			public IPointCloud PointCloud
			{
				get
				{
					return m_pointCloud.Target as IPointCloud;
				}
			}

            private WeakReference m_pointCloud;
            internal string m_name;

			public Item(IPointCloud pointCloud, string name)
			{
				m_pointCloud = new WeakReference(pointCloud);
                // Only the placeholder entry gets a fixed label, built by formatting the chosen
                // name into a localized template.
                m_name = (name != null) ? string.Format(Library.LocalizedString("PointCloudArgumentEditor.NewPointCloud.<{0}>"), name) : null;
            }

			public Item(IPointCloud pointCloud) : this(pointCloud, null)
            {}

			public override string ToString()
			{
                if (m_name != null) return m_name;

                IPointCloud pointCloud = m_pointCloud.Target as IPointCloud;
				if (pointCloud != null)
				{
					// Other entries read the cloud's current name on each call, so renames show
					// after a repaint.
					Jaltevio.System.LIString name = Jaltevio.System.ExtendedPropertiesHelper.Name[m_pointCloud.Target];
					return ((object)name != null) ? name.LocalizedString : Library.LocalizedString("PointCloudEditor.Unnamed");
				}

				// The weak target has been collected.
				return Library.LocalizedString("Object.[Deleted]");
			}

			public override bool Equals(object obj)
			{
				if (obj as Item == null) return false;
				// Items are equal when they refer to the same cloud, or when both targets have
				// been collected.
				return PointCloud == (obj as Item).PointCloud;
			}

			public override int GetHashCode()
			{
				// A constant hash stays consistent with Equals even when a weak target disappears
				// and equality changes.
				return 0;
			}
		}

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			// Unhooks from the method and the static collection, so those shared objects stop
			// calling back into a disposed editor.
			if (disposing && m_method != null)
			{
				m_method.PropertyChanged -= OnMethodPropertyChanged;
				HandleEvents(false);
			}

			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.m_comboBox = new AutoSizeComboBox();
            this.m_buttonOptions = new global::System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_comboBox
            // 
            this.m_comboBox.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboBox.AutoCompleteMode = global::System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.m_comboBox.AutoCompleteSource = global::System.Windows.Forms.AutoCompleteSource.ListItems;
            this.m_comboBox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBox.FormattingEnabled = true;
            this.m_comboBox.Location = new global::System.Drawing.Point(0, 0);
            this.m_comboBox.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_comboBox.Name = "m_comboBox";
            this.m_comboBox.Size = new global::System.Drawing.Size(120, 21);
            this.m_comboBox.TabIndex = 0;
            this.m_comboBox.SelectedIndexChanged += new global::System.EventHandler(this.OnComboBoxSelectedIndexChanged);
            this.m_comboBox.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.OnComboBoxKeyDown);
            // 
            // m_buttonOptions
            // 
            this.m_buttonOptions.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_buttonOptions.Enabled = false;
            this.m_buttonOptions.Location = new global::System.Drawing.Point(97, 0);
            this.m_buttonOptions.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_buttonOptions.Name = "m_buttonOptions";
            this.m_buttonOptions.Size = new global::System.Drawing.Size(24, 21);
            this.m_buttonOptions.TabIndex = 1;
            this.m_buttonOptions.Text = "...";
            this.m_buttonOptions.UseVisualStyleBackColor = true;
            this.m_buttonOptions.Visible = false;
            this.m_buttonOptions.Click += new global::System.EventHandler(this.OnButtonOptionsClick);
            // 
            // PointCloudArgumentEditor
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = false;
            this.Controls.Add(this.m_buttonOptions);
            this.Controls.Add(this.m_comboBox);
            this.Name = "ImageEditor";
            this.Size = new global::System.Drawing.Size(120, 21);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
