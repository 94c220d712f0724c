using System;
using System.Windows.Forms;
using Jaltevio.System;
using Jaltevio.System.Functions;

namespace Jaltevio.Geometry
{
	#region ShapeArgumentEditor
	/// <summary>
	/// Shape argument editor.
	/// </summary>
	[EditorAttribute(typeof(Geometry.IShapeND))]
	public class ShapeArgumentEditor :
		UserControl,
		IArgumentEditor
	{
		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="ShapeArgumentEditor"/> class.
		/// </summary>
		public ShapeArgumentEditor()
		{
			InitializeComponent();
		}
		#endregion Construction

		#region Events
		/// <summary>
		/// Occurs when the value of the <see cref="Value"/> property changes.
		/// </summary>
		public event EventHandler ValueChanged
		{
			add
			{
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
		#endregion Events

		#region Properties
		/// <summary>
		/// <para>
		/// Gets or sets the value of argument controlled by the argument editor.
		/// </para>
		/// </summary>
		/// <value>
		/// The value of argument controlled by the argument editor.
		/// </value>
		public object Value
		{
			get
			{
				// The shape is held weakly, so Value returns null once the shape has been
				// collected.
				return m_value.Target;
			}
			set
			{

				// Reference comparison; setting the same shape again does not resubscribe or raise
				// ValueChanged.
				if (value == Value)
					return;

				// Handlers are detached from the old shape before the reference is replaced, so it
				// stops repainting this editor.
				if (Value is IPropertyChangeEvents)
				{
					(Value as IPropertyChangeEvents).PropertyChanged -= OnShapePropertyChanged;
					(Value as IShapeND).Moved -= OnShapeMoved;
				}

				IShapeND shapeND = (IShapeND)value;
				m_value.Target = shapeND;

				// Both PropertyChanged and Moved are hooked only when the shape also exposes
				// property-change events.
				if (Value is IPropertyChangeEvents)
				{
					(Value as IPropertyChangeEvents).PropertyChanged += OnShapePropertyChanged;
					(Value as IShapeND).Moved += OnShapeMoved;
				}

				// Repaints children so OnPaint refreshes the description text.
				Invalidate(true);

				if (m_valueChanged != null)
					m_valueChanged.Invoke(this, EventArgs.Empty);
			}
		}
		#endregion Properties

		#region IArgumentEditor Members
		/// <summary>
		/// <para>
		/// Sets the <see cref="Method"/> in which the editor is used.
		/// </para>
		/// </summary>
		/// <param name="method">
		/// The method in which the editor is used.
		/// </param>
		/// <param name="argIndex">
		/// The zero-based index of the argument this editor controls.
		/// </param>
		public void SetMethod(FunctionView.Method method, int argIndex)
		{
		}
		#endregion IArgumentEditor Members

		#region Methods
		/// <summary>
		/// Updates the displayed shape description when the control is painted.
		/// </summary>
		/// <param name="e">
		/// Event arguments.
		/// </param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The text is rebuilt on every paint, which is why shape changes and moves only need
			// to invalidate.
			m_textBox.Text = Value == null ? Library.LocalizedString("ShapeArgumentEditor.Draw a shape in the image window") : Value.ToString();
		}
		#endregion Methods

		#region Implementation
		private void OnShapePropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			Invalidate(true);
		}

		private void OnShapeMoved(object sender, IMoveEventArgs e)
		{
			Invalidate(true);
		}
		#endregion Implementation

		#region Disposing
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		override protected void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Disposing

		#region Initialization
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		/// <remarks>
		/// Do not modify the contents of this method with the code editor.
		/// </remarks>
		private void InitializeComponent()
		{
			this.m_textBox = new global::System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_textBox
			// 
			this.m_textBox.BackColor = global::System.Drawing.SystemColors.Control;
			this.m_textBox.Dock = DockStyle.Fill;
			this.m_textBox.Location = new global::System.Drawing.Point(0, 0);
			this.m_textBox.Name = "m_textBox";
			this.m_textBox.ReadOnly = true;
			this.m_textBox.Size = new global::System.Drawing.Size(200, 20);
			this.m_textBox.TabIndex = 0;
			// 
			// ShapeArgumentEditor
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_textBox);
			this.Name = "ShapeArgumentEditor";
			this.Size = new global::System.Drawing.Size(200, 20);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion Initialization

		#region Fields
		WeakMulticastDelegate m_valueChanged;

		/// <summary>
		/// Weak reference so this editor does not keep a shape alive after it is removed from the
		/// image.
		/// </summary>
		WeakReference m_value = new WeakReference(null);

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private global::System.ComponentModel.IContainer components = null;
		private TextBox m_textBox;
		#endregion
	}
	#endregion ShapeArgumentEditor
}
