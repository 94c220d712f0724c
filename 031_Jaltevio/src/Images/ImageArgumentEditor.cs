using System;
using System.ComponentModel;
using System.Windows.Forms;
using Jaltevio.Windows;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace Jaltevio.Images
{
	/// <summary>
	/// Chooses the image of a function argument among the application's images. An output argument
	/// offers a new image first, named through the new image options.
	/// </summary>
	[Jaltevio.System.Editor(typeof(IImage))]
	public class ImageArgumentEditor : global::System.Windows.Forms.UserControl, Jaltevio.System.Functions.IArgumentEditor
	{
		#region Fields

		/// <summary>
		/// This list is shared by every editor in the process and is replaced through Images.
		/// </summary>
		internal static IImageCollection m_images;
		private static Jaltevio.System.LIString m_namePropertyName = new Jaltevio.System.LIString("Property.Object.Name");

		private Image m_newImage;
		/// <summary>
		/// The image is held weakly, so the editor does not keep a chosen image alive, and Value
		/// reads null once it is collected.
		/// </summary>
		private WeakReference m_value;
		private NewImageOptionsDialog m_newImageOptionsDialog = null;
		private Jaltevio.System.Functions.FunctionView.Method m_method;
		/// <summary>
		/// This starts true so that the first paint fills the combo box.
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
				IImage oldValue = Value as IImage;
				IImage newValue = value as IImage;

				// An output editor swaps null for the pending new image.
				if (newValue == null && m_isOutput)
				{
					newValue = NewImage;
				}

				// Equal references return here, so ValueChanged is raised only on a real change.
				if (newValue == oldValue) return;

				// The name listener moves from the old image to the new one, so renaming the
				// selected image repaints the list.
				if (oldValue != null && (oldValue as Jaltevio.System.IExtendedPropertiesContainer).ExtendedProperties.ContainsKey(m_namePropertyName))
				{
					((oldValue as Jaltevio.System.IExtendedPropertiesContainer).ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents).PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnSelectedImageNamePropertyChanged);
				}

				m_value = (newValue == null) ? null : new WeakReference(newValue);

				if (newValue != null && (newValue as Jaltevio.System.IExtendedPropertiesContainer).ExtendedProperties.ContainsKey(m_namePropertyName))
				{
					((newValue as Jaltevio.System.IExtendedPropertiesContainer).ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnSelectedImageNamePropertyChanged);
				}

				if (m_valueChanged != null) m_valueChanged.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// True when the argument is an output, so a new image is offered.
		/// </summary>
		public bool IsOuput
		{
			get
			{
				return m_isOutput;
			}
		}

		public void SetMethod(Jaltevio.System.Functions.FunctionView.Method method, int argIndex)
		{
			m_method = method;
			m_method.PropertyChanged += OnMethodPropertyChanged;
			// Collection events are followed only while the method is selected.
			HandleEvents(m_method.Selected);

			// When the attribute is present, the output flag comes from it; otherwise it comes
			// from the parameter's name.
			object[] newImageAllowedAttributes = m_method.MethodInfo.GetCustomAttributes(typeof(NewImageAllowedAttribute), false);
			if (newImageAllowedAttributes.Length > 0)
			{
				foreach (NewImageAllowedAttribute attribute in newImageAllowedAttributes)
				{
					// Each attribute overwrites the flag, so when there are several, only the last
					// one decides.
					m_isOutput = attribute.Contains(argIndex);
				}
			}
			else
			{
				// "outIm" counts as output; a name shorter than three characters does not.
				string name = (method.Parameters[argIndex].Name);
				// The comparison is case-sensitive, so "OutIm" is not treated as an output.
				m_isOutput = name.Substring(0, global::System.Math.Min(3, name.Length)) == "out";
			}

			if (m_isOutput)
			{
				// The combo box gives up the button's width plus its left margin. For example, 120
				// wide with the 24-wide button and no margin leaves 96.
				m_comboBox.Width = Width - (m_buttonOptions.Width + m_buttonOptions.Margin.Left);
				m_buttonOptions.Visible = true;
				// An output starts on the pending new image.
				Value = NewImage;
			}
		}

		public static IImageCollection Images
		{
			get
			{
				return m_images;
			}
			set
			{
				m_images = value;
			}
		}

		#endregion

		#region Constructor

		static ImageArgumentEditor()
		{
			// The images of the running application when there is one, else a standalone list.
			if ((object)Library.ScriptableApplication != null)
			{
				m_images = Library.ScriptableApplication.Images;
			}
			else
			{
				m_images = new ImageCollection();
			}
		}

		public ImageArgumentEditor()
		{
			InitializeComponent();
			// The editor listens to its own ValueChanged to keep the combo box selection in step
			// with Value.
			ValueChanged += OnValueChanged;
			m_comboBox.GotFocus += OnComboBoxGotFocus;
		}

		#endregion

		#region NewImage

		private Image NewImage
		{
			get
			{
				// The new image is made lazily, once per pending image. It is cleared after it is
				// named, so the next get builds another.
				if (m_newImage == null)
				{
					Image newImage = new Image();
					Jaltevio.System.ExtendedPropertiesHelper.Name[newImage] = new Jaltevio.System.LIString("ImageArgumentEditor.<New Image>");
					// It is assigned through the setter so that the name listeners are attached.
					NewImage = newImage;
				}

				return m_newImage;
			}
			set
			{
				// The listeners leave the previous image before the field changes, so an image
				// already named no longer reaches this editor.
				if (m_newImage != null)
				{
					((m_newImage.ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents)).PropertyChanging -= new Jaltevio.System.PropertyChangingEventHandler(OnNewImageNamePropertyChanging);
					((m_newImage.ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents)).PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnNewImageNamePropertyChanged);
				}

				m_newImage = value;

				if (m_newImage != null)
				{
					((m_newImage.ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents)).PropertyChanging += new Jaltevio.System.PropertyChangingEventHandler(OnNewImageNamePropertyChanging);
					((m_newImage.ExtendedProperties[m_namePropertyName] as Jaltevio.System.IPropertyChangeEvents)).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnNewImageNamePropertyChanged);
					// A fresh new image starts with the options dialog unchecked.
					if (m_newImageOptionsDialog != null) m_newImageOptionsDialog.UncheckAll();
				}
			}
		}

		/// <summary>
		/// The function naming the new image is overridden by the name chosen in the options.
		/// </summary>
		private void OnNewImageNamePropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
		{
			if (e.PropertyName == "Value")
			{
				// The dialog is created on first use. With no name chosen there, the value set by
				// the function is kept.
				if (this.NewImageOptionsDialog.ImageName != null)
				{
					e.NewValue = new Jaltevio.System.LIString(m_newImageOptionsDialog.ImageName, false);
				}
			}
		}

		/// <summary>
		/// Once named, the new image is the function's result; the next one is made fresh.
		/// </summary>
		private void OnNewImageNamePropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Value")
			{
				// Clearing makes the next NewImage get create another image. IsInvalidated then
				// finds the first entry stale and the list is rebuilt.
				this.NewImage = null;
			}
		}

		#endregion

		#region ViewControl

		protected override void OnPaint(PaintEventArgs e)
		{
			// The list is rebuilt lazily at paint time, and only when it is invalidated.
			UpdateCombo();
			base.OnPaint(e);
		}

		private void OnComboBoxGotFocus(object sender, EventArgs e)
		{
			Invalidate();
		}

		private void OnImagesChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			Invalidate();
		}

		private void OnSelectedImageNamePropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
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
					if (m_newImageOptionsDialog != null) m_newImageOptionsDialog.UncheckAll();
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
				// The list is rebuilt first so that the item for the new value is present, because
				// FindItem throws when it is missing.
				UpdateCombo();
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
					// The first entry stands for the pending new image.
					return ((m_comboBox.Items[0] as Item).Image != NewImage);
				}

				return false;
			}
		}

		/// <summary>
		/// This marks the list stale before asking for a repaint, so the next OnPaint rebuilds it.
		/// </summary>
		private void Invalidate()
		{
			m_isInvalidated = true;
			base.Invalidate();
		}

		#endregion

		#region Private Methods

		private void HandleEvents(bool handle)
		{
			// A collection without change events is not followed, and the list then refreshes only
			// through the other invalidations.
			if (m_images is Jaltevio.System.Collections.ICollectionEvents)
			{
				if (handle)
				{
					(m_images as Jaltevio.System.Collections.ICollectionEvents).ItemAdded += OnImagesChanged;
					(m_images as Jaltevio.System.Collections.ICollectionEvents).ItemRemoved += OnImagesChanged;
					(m_images as Jaltevio.System.Collections.ICollectionEvents).ItemChanged += OnImagesChanged;
					(m_images as Jaltevio.System.Collections.ICollectionEvents).Cleared += OnImagesChanged;
					// This catches up on changes made while the events were not followed.
					Invalidate();
				}
				else
				{
					(m_images as Jaltevio.System.Collections.ICollectionEvents).ItemAdded -= OnImagesChanged;
					(m_images as Jaltevio.System.Collections.ICollectionEvents).ItemRemoved -= OnImagesChanged;
					(m_images as Jaltevio.System.Collections.ICollectionEvents).ItemChanged -= OnImagesChanged;
					(m_images as Jaltevio.System.Collections.ICollectionEvents).Cleared -= OnImagesChanged;
				}
			}
		}

		private void UpdateCombo()
		{
			if (IsInvalidated)
			{
				// Cleared first: the rebuild can set Value, whose handler calls back here.
				m_isInvalidated = false;
				// The old selection is taken before clearing so that it can be found again by
				// image.
				Item oldItem = (m_comboBox.SelectedItem as Item);
				m_comboBox.Items.Clear();
				if (m_isOutput == true)
				{
					string name = this.NewImageOptionsDialog.ImageName;
					// A null label falls back to the image's own name in Item.ToString.
					m_comboBox.Items.Add(new Item(NewImage, (name != null) ? string.Format(Library.LocalizedString("ImageArgumentEditor.NewImage.<{0}>"), name) : null));
				}

				foreach (IImage image in m_images)
				{
					m_comboBox.Items.Add(new Item(image));
				}

				// With no earlier selection, nothing is selected and the options button keeps its
				// state.
				if (oldItem != null)
				{
					Item item = FindItem(oldItem);
					if (item != null)
					{
						m_comboBox.SelectedItem = item;
					}
					else
					{
						// The selected image has left the list, so the selection is dropped. For
						// an output, this falls back to the new image.
						Value = null;
					}

					// Only the first entry, the new image of an output, has options.
					m_buttonOptions.Enabled = (m_comboBox.SelectedIndex == 0);
				}
			}
		}

		private Item FindItem(object value)
		{
			// UpdateCombo returns at once when the list is not invalidated, so this call costs
			// little.
			UpdateCombo();
			foreach (Item item in m_comboBox.Items)
			{
				if (item.Image == value) return item;
			}

			throw new global::System.Exception(string.Format(Library.LocalizedString("Item not found {0}"), value.ToString()));
		}

		/// <summary>
		/// Items are matched by image identity because they are recreated on each rebuild.
		/// </summary>
		private Item FindItem(Item oldItem)
		{
			foreach (Item item in m_comboBox.Items)
			{
				if (item.Image == oldItem.Image) return item;
			}

			return null;
		}

		private void OnComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			Item item = (m_comboBox.SelectedItem as Item);
			// Setting Value raises ValueChanged, which sets SelectedItem back to the same item.
			Value = (item == null) ? null : item.Image;
			m_buttonOptions.Enabled = (m_comboBox.SelectedIndex == 0);
		}

		private void OnButtonOptionsClick(object sender, EventArgs e)
		{
			if (this.NewImageOptionsDialog.ShowDialog(this) == global::System.Windows.Forms.DialogResult.OK)
			{
				Invalidate();
			}

			// From the second opening on, the dialog keeps the position it was last left at.
			this.NewImageOptionsDialog.StartPosition = global::System.Windows.Forms.FormStartPosition.Manual;
		}

		private void OnComboBoxKeyDown(object sender, KeyEventArgs e)
		{
			// Delete clears the selection; an output falls back to the new image.
			if (e.KeyCode == Keys.Delete) m_comboBox.SelectedIndex = -1;
		}

		#endregion

		#region Get/Set

		private NewImageOptionsDialog NewImageOptionsDialog
		{
			get
			{
				if (m_newImageOptionsDialog == null) m_newImageOptionsDialog = new NewImageOptionsDialog();
				return m_newImageOptionsDialog;
			}
		}

		#endregion

		#region Component Designer

		/// <summary>
		/// An image of the list, held weakly, shown by Name when one is given, else by the image's name.
		/// </summary>
		public class Item
		{
			public IImage Image
			{
				get
				{
					// This is null once the image has been collected.
					return m_image.Target as IImage;
				}
			}

			public string Name
			{
				get;
				set;
			}

			private WeakReference m_image;

			public Item(IImage image, string name)
			{
				m_image = new WeakReference(image);
				Name = name;
			}

			public Item(IImage image) : this(image, null)
			{ }

			public override string ToString()
			{
				if (Name != null) return Name;

				IImage image = m_image.Target as IImage;
				if (image != null)
				{
					Jaltevio.System.LIString name = Jaltevio.System.ExtendedPropertiesHelper.Name[image];
					return ((object)name != null) ? name.LocalizedString : Library.LocalizedString("ImageEditor.Unnamed");
				}

				return Library.LocalizedString("Object.[Deleted]");
			}

			/// <summary>
			/// Items are equal when they hold the same image, so two items whose images are both
			/// collected compare equal.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj as Item == null) return false;
				return Image == (obj as Item).Image;
			}

			public override int GetHashCode()
			{
				// Constant, as Equals compares weak targets that can vanish.
				return 0;
			}
		}

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			// The events are unhooked only when SetMethod has run, since without a method none
			// were attached.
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
			// ImageArgumentEditor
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
