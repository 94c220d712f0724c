/*
 * Edits a list of paired coordinates, a first and a second point per pair, as the value of one
 * function argument. The pairs sit in m_value and are listed in the combo box. Choosing an item
 * loads its four coordinates into the numeric fields, and editing a field writes the new number
 * back into that pair. The Value setter replaces the whole list and raises ValueChanged. SetMethod
 * links this editor to another argument's editor, whose image value sets the field ranges, enables
 * the control and supplies the image size that OnButtonAddClick uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Jaltevio.Images;
using Jaltevio.System.Functions;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Geometry
{

	[global::Jaltevio.System.EditorAttribute(typeof(Pair<ICoordinatesD, ICoordinatesD>[]))]
	public class WarpPointsArgumentEditor : UserControl, IArgumentEditor
	{
		public WarpPointsArgumentEditor()
		{
			this.InitializeComponent();

			// The combo box takes its items from m_value, so changes to the collection are what
			// the list shows.
			m_comboBoxPoints.Enumerable = m_value;
			m_comboBoxPoints.SelectedIndexChanged += new global::System.EventHandler(this.OnComboBoxPointsSelectedIndexChanged);
			m_buttonAdd.Click += new global::System.EventHandler(this.OnButtonAddClick);
			m_buttonDelete.Click += new global::System.EventHandler(this.OnButtonDeleteClick);
			m_numericUpDownX1.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownValueChanged);
			m_numericUpDownY1.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownValueChanged);
			m_numericUpDownX2.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownValueChanged);
			m_numericUpDownY2.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownValueChanged);
			// Each item is shown as its two points, for example "(10;20) (15;25)" for the pair
			// (10,20) and (15,25).
			m_comboBoxPoints.GetItemString = delegate(object item)
			{
				Pair<ICoordinatesD, ICoordinatesD>	localized =
					(Pair<ICoordinatesD, ICoordinatesD>)item;
				LIString	localizedString = new LIString(String.Format("({0};{1}) ({2};{3})",
					localized.First.X.Value, localized.First.Y.Value,
					localized.Second.X.Value, localized.Second.Y.Value));
				return localizedString != null ? localizedString.LocalizedString :
					Library.LocalizedString("Object.Unnamed");
			};

			// The numeric fields stay off until a pair is selected, and the whole control stays
			// off until the bounds provider reports a non-null value.
			this.EnableCoordinatesView = false;
			this.Enabled = false;
		}
		///////////
		// IArgumentEditor interface
		///////////

#region IArgumentEditor interface

		public event EventHandler	ValueChanged
		{
			add
			{
				// The delegate list is created on the first subscription, so removing a handler
				// before any was added does nothing.
				if (m_valueChanged == null)
					m_valueChanged = new WeakMulticastDelegate();
				m_valueChanged.Add(value);
			}
			remove
			{
				if (m_valueChanged != null)
					m_valueChanged.Remove(value);
			}
		}

		public object	Value
		{
			// A new array sized to the current pair count is built on each read.
			get { Pair<ICoordinatesD, ICoordinatesD>[]	ret = new Pair<ICoordinatesD, ICoordinatesD>[m_value.Count];
				m_value.CopyTo(ret, 0);
				return ret;
			}
			// The list is cleared before the cast and the loop run, so a null value leaves it
			// empty and then throws, and an array of another type throws InvalidCastException.
			set { m_value.Clear();
				Pair<ICoordinatesD, ICoordinatesD>[]	newValue =
					(Pair<ICoordinatesD, ICoordinatesD>[])value;
				foreach (Pair<ICoordinatesD, ICoordinatesD> p in newValue)
					m_value.Add(p);
				// Within this class, only this setter raises ValueChanged; edits made through the
				// fields or buttons do not.
				if (m_valueChanged != null)
					m_valueChanged.Invoke(this, EventArgs.Empty);
			}
		}

#endregion //IArgumentEditor interface

		/// <summary>
		/// Returns the live collection rather than a copy, so changes made through it do not raise
		/// ValueChanged.
		/// </summary>
		public StrongCollection<Pair<ICoordinatesD, ICoordinatesD>>	WarpPoints {
			get { return m_value; }
		}

		/// <summary>
		/// Finds the WarpPointsAttribute whose ArgumentIndex matches argIndex; if several match,
		/// the last one wins. With no match, nothing is subscribed and the control stays disabled.
		/// </summary>
		public void	SetMethod(FunctionView.Method method, int argIndex)
		{
			int	boundsProviderArgIndex = -1;
			object[]	customAttributes =
				method.MethodInfo.GetCustomAttributes(typeof(WarpPointsAttribute), false);
			foreach (WarpPointsAttribute warp in customAttributes)
			{
				if (warp.ArgumentIndex == argIndex)
				{
					boundsProviderArgIndex = warp.BoundsProviderArgumentIndex;
				}
			}
			if (boundsProviderArgIndex != -1)
			{
				method.Editor(boundsProviderArgIndex).ValueChanged +=
					new global::System.EventHandler(this.OnBoundsProviderValueChanged);
			}
		}

		/// <summary>
		/// An index outside the item range is ignored.
		/// </summary>
		public void		SelectPair(int index)
		{
			if ((index >= 0) && (index < m_comboBoxPoints.Items.Count))
				m_comboBoxPoints.SelectedIndex = index;
		}

		/// <summary>
		/// The reference point is the second point of a pair; if a pair is selected, each field
		/// change is written into it.
		/// </summary>
		public void	SetRefPointValues(int x, int y)
		{
			m_numericUpDownX2.Value = x;
			m_numericUpDownY2.Value = y;
		}

		/// <summary>
		/// The input point is the first point of a pair.
		/// </summary>
		public void	SetInputPointValues(int x, int y)
		{
			m_numericUpDownX1.Value = x;
			m_numericUpDownY1.Value = y;
		}

		/// <summary>
		/// For image values, each field is limited to origin through origin plus size. For example,
		/// origin (5,10) and size 100x50 give X 5..105 and Y 10..60. A null origin counts as (0,0).
		/// </summary>
		private void OnBoundsProviderValueChanged(object sender, EventArgs e)
		{
			Object	value = (sender as IArgumentEditor).Value;
			if (value is IImage)
			{
				m_inputImageSize = (value as Image).Size;
				ICoordinates	origin = (value as Image).Origin;
				if (origin == null)
					origin = new Coordinates(0, 0, AxisEnum.XY);
				ICoordinates	maxUISize = new Coordinates(
					(int)(m_inputImageSize.X + origin.X),
					(int)(m_inputImageSize.Y + origin.Y),
					AxisEnum.XY);
				m_numericUpDownX1.Minimum = origin.X.Value;
				m_numericUpDownX1.Maximum = maxUISize.X.Value;
				m_numericUpDownX2.Minimum = origin.X.Value;
				m_numericUpDownX2.Maximum = maxUISize.X.Value;
				m_numericUpDownY1.Minimum = origin.Y.Value;
				m_numericUpDownY1.Maximum = maxUISize.Y.Value;
				m_numericUpDownY2.Minimum = origin.Y.Value;
				m_numericUpDownY2.Maximum = maxUISize.Y.Value;
			}
			// Any non-null value enables the control, even one that is not an image.
			this.Enabled = (value != null);
		}

		private void OnComboBoxPointsSelectedIndexChanged(object sender, global::System.EventArgs e)
		{
			if (m_skipEvent)
				return;

			int	index = m_comboBoxPoints.SelectedIndex;
			if ((index < 0) || (index > m_value.Count - 1))
			{
				this.EnableCoordinatesView = false;
			}
			else
			{
				// m_skipEvent is held true in this block, so loading the fields does not write
				// back into the pair.
				using (new PropertyRestore(this, "m_skipEvent", true))
				{
					m_numericUpDownX1.Value = (decimal)m_value[index].First.X.Value;
					m_numericUpDownY1.Value = (decimal)m_value[index].First.Y.Value;
					m_numericUpDownX2.Value = (decimal)m_value[index].Second.X.Value;
					m_numericUpDownY2.Value = (decimal)m_value[index].Second.Y.Value;
				}
				this.EnableCoordinatesView = true;
			}
		}

		private void OnButtonAddClick(object sender, global::System.EventArgs e)
		{
			ICoordinatesD		firstValue, secondValue;
			int					stepX, stepY;

			// Each new pair is the last pair shifted by 5% of the image size and capped at the
			// size. With size 200x100 and a last first point (190,40), the step is (10,5) and the
			// new first point is (200,45).
			if (m_value.Count > 0)
			{
				// add next points in square
				stepX = (int)(m_inputImageSize.X * 0.05);
				stepY = (int)(m_inputImageSize.Y * 0.05);

				ICoordinatesD	prevFirst = m_value[m_value.Count - 1].First;
				double	firstX = ((prevFirst.X.Value + stepX > m_inputImageSize.X) ?
					m_inputImageSize.X.Value : prevFirst.X.Value + stepX);
				double	firstY = ((prevFirst.Y.Value + stepY > m_inputImageSize.Y) ?
					m_inputImageSize.Y.Value : prevFirst.Y.Value + stepY);
				firstValue = new CoordinatesD(firstX, firstY, AxisEnum.XY);

				ICoordinatesD	prevSecond = m_value[m_value.Count - 1].Second;
				double	secondX = ((prevSecond.X.Value + stepX > m_inputImageSize.X) ?
					m_inputImageSize.X.Value : prevSecond.X.Value + stepX);
				double	secondY = ((prevSecond.Y.Value + stepY > m_inputImageSize.Y) ?
					m_inputImageSize.Y.Value : prevSecond.Y.Value + stepY);
				secondValue = new CoordinatesD(secondX, secondY, AxisEnum.XY);
			}
			else
			{
				// For the first pair, both points start at 10% of the image size, so 200x100 gives
				// (20,10).
				var stepXN = m_inputImageSize.X * 0.1;
				stepX = (int)stepXN;
				var stepYN = m_inputImageSize.Y * 0.1;
				stepY = (int)stepYN;
				firstValue = new CoordinatesD(stepX, stepY, AxisEnum.XY);
				secondValue = new CoordinatesD(stepX, stepY, AxisEnum.XY);
			}

			// crutch for add selected item to comboBox
			Pair<ICoordinatesD, ICoordinatesD>	pair =
				new Pair<ICoordinatesD, ICoordinatesD>(firstValue, secondValue);
			m_value.Add(pair);
			// Selecting the new pair loads its coordinates into the fields and enables them.
			m_comboBoxPoints.SelectedValue = pair;
		}

		private void OnButtonDeleteClick(object sender, global::System.EventArgs e)
		{
			int		idx = m_comboBoxPoints.SelectedIndex;
			// Nothing happens when no pair is selected.
			if (idx < 0)
				return;

			m_value.RemoveAt(idx);
		}

		private void OnNumericUpDownValueChanged(object sender, global::System.EventArgs e)
		{
			if (m_skipEvent)
				return;

			// The change goes only to the selected pair; without a valid selection it is dropped.
			int		idx = m_comboBoxPoints.SelectedIndex;
			if ((idx < 0) || (idx > m_value.Count - 1))
				return;
			if (sender == m_numericUpDownX1)
			{
				m_value[idx].First.X = (double)m_numericUpDownX1.Value;
			}
			else if (sender == m_numericUpDownY1)
			{
				m_value[idx].First.Y = (double)m_numericUpDownY1.Value;
			}
			else if (sender == m_numericUpDownX2)
			{
				m_value[idx].Second.X = (double)m_numericUpDownX2.Value;
			}
			else if (sender == m_numericUpDownY2)
			{
				m_value[idx].Second.Y = (double)m_numericUpDownY2.Value;
			}
			// crutch for update WarpPointsArgumentEditor comboBox, see OnButtonAddClick function
			using (new PropertyRestore(this, "m_skipEvent", true))
			{
				// Raising ItemChanged lets the combo box redraw the edited text. The skip flag
				// keeps the resulting selection event from reloading the fields mid-edit.
				m_value.raise_ItemChanged(null, new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanged, idx, m_value[idx]));
			}
		}

		/// <summary>
		/// Write-only switch for all four coordinate fields at once.
		/// </summary>
		private bool	EnableCoordinatesView
		{
			set { m_numericUpDownX1.Enabled = value;
				m_numericUpDownY1.Enabled = value;
				m_numericUpDownX2.Enabled = value;
				m_numericUpDownY2.Enabled = value;
			}
		}

		//////////////
		// Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_comboBoxPoints = new Jaltevio.System.EnumerableComboBox();
			this.m_buttonAdd = new global::System.Windows.Forms.Button();
			this.m_buttonDelete = new global::System.Windows.Forms.Button();
			this.m_numericUpDownX1 = new global::System.Windows.Forms.NumericUpDownEx();
			this.m_numericUpDownY1 = new global::System.Windows.Forms.NumericUpDownEx();
			this.m_numericUpDownX2 = new global::System.Windows.Forms.NumericUpDownEx();
			this.m_numericUpDownY2 = new global::System.Windows.Forms.NumericUpDownEx();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownX1)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownY1)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownX2)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownY2)).BeginInit();
			this.SuspendLayout();
			// 
			// m_enumerableComboBoxPoints
			// 
			this.m_comboBoxPoints.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
						| global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_comboBoxPoints.AutoPopulate = false;
			this.m_comboBoxPoints.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxPoints.Enumerable = null;
			this.m_comboBoxPoints.FormattingEnabled = true;
			this.m_comboBoxPoints.Location = new global::System.Drawing.Point(0, 0);
			this.m_comboBoxPoints.Name = "m_enumerableComboBoxPoints";
			this.m_comboBoxPoints.Size = new global::System.Drawing.Size(92, 21);
			this.m_comboBoxPoints.TabIndex = 0;
			// 
			// m_buttonAdd
			// 
			this.m_buttonAdd.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_buttonAdd.Location = new global::System.Drawing.Point(96, -1);
			this.m_buttonAdd.Name = "m_buttonAdd";
			this.m_buttonAdd.Size = new global::System.Drawing.Size(23, 23);
			this.m_buttonAdd.TabIndex = 1;
			this.m_buttonAdd.Text = "+";
			this.m_buttonAdd.TextAlign = global::System.Drawing.ContentAlignment.TopCenter;
			this.m_buttonAdd.UseVisualStyleBackColor = true;
			// 
			// m_buttonDelete
			// 
			this.m_buttonDelete.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_buttonDelete.Location = new global::System.Drawing.Point(122, -1);
			this.m_buttonDelete.Name = "m_buttonDelete";
			this.m_buttonDelete.Size = new global::System.Drawing.Size(23, 23);
			this.m_buttonDelete.TabIndex = 2;
			this.m_buttonDelete.Text = "-";
			this.m_buttonDelete.TextAlign = global::System.Drawing.ContentAlignment.TopCenter;
			this.m_buttonDelete.UseVisualStyleBackColor = true;
			// 
			// m_numericUpDownX1
			// 
			this.m_numericUpDownX1.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
						| global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_numericUpDownX1.Location = new global::System.Drawing.Point(0, 26);
			this.m_numericUpDownX1.Name = "m_numericUpDownX1";
			this.m_numericUpDownX1.Size = new global::System.Drawing.Size(70, 20);
			this.m_numericUpDownX1.TabIndex = 3;
			// 
			// m_numericUpDownY1
			// 
			this.m_numericUpDownY1.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_numericUpDownY1.Location = new global::System.Drawing.Point(74, 26);
			this.m_numericUpDownY1.Name = "m_numericUpDownY1";
			this.m_numericUpDownY1.Size = new global::System.Drawing.Size(70, 20);
			this.m_numericUpDownY1.TabIndex = 4;
			// 
			// m_numericUpDownX2
			// 
			this.m_numericUpDownX2.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
						| global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_numericUpDownX2.Location = new global::System.Drawing.Point(0, 49);
			this.m_numericUpDownX2.Name = "m_numericUpDownX2";
			this.m_numericUpDownX2.Size = new global::System.Drawing.Size(70, 20);
			this.m_numericUpDownX2.TabIndex = 5;
			// 
			// m_numericUpDownY2
			// 
			this.m_numericUpDownY2.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
			this.m_numericUpDownY2.Location = new global::System.Drawing.Point(74, 49);
			this.m_numericUpDownY2.Name = "m_numericUpDownY2";
			this.m_numericUpDownY2.Size = new global::System.Drawing.Size(70, 20);
			this.m_numericUpDownY2.TabIndex = 6;
			// 
			// WarpPointsArgumentEditor
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_numericUpDownY2);
			this.Controls.Add(this.m_numericUpDownX2);
			this.Controls.Add(this.m_numericUpDownY1);
			this.Controls.Add(this.m_numericUpDownX1);
			this.Controls.Add(this.m_buttonDelete);
			this.Controls.Add(this.m_buttonAdd);
			this.Controls.Add(this.m_comboBoxPoints);
			this.Name = "WarpPointsArgumentEditor";
			this.Size = new global::System.Drawing.Size(146, 70);
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownX1)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownY1)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownX2)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownY2)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private Jaltevio.System.EnumerableComboBox  m_comboBoxPoints;
		private global::System.Windows.Forms.Button		 m_buttonAdd;
		private global::System.Windows.Forms.Button		 m_buttonDelete;
		private global::System.Windows.Forms.NumericUpDownEx m_numericUpDownX1;
		private global::System.Windows.Forms.NumericUpDownEx m_numericUpDownY1;
		private global::System.Windows.Forms.NumericUpDownEx m_numericUpDownX2;
		private global::System.Windows.Forms.NumericUpDownEx m_numericUpDownY2;
		/// <summary>
		/// Holds the shared pair list that the combo box, the buttons, the fields and Value all
		/// use.
		/// </summary>
		private StrongCollection<Pair<ICoordinatesD, ICoordinatesD>>	m_value =
			new StrongCollection<Pair<ICoordinatesD, ICoordinatesD>>();
		/// <summary>
		/// When true, the selection and field handlers return at once, which stops them from
		/// feeding back into each other.
		/// </summary>
		private bool								m_skipEvent = false;
		/// <summary>
		/// Stays null until an image arrives from the bounds provider.
		/// </summary>
		private ICoordinates						m_inputImageSize;
		private WeakMulticastDelegate				m_valueChanged;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private global::System.ComponentModel.IContainer components = null;
	}
}
