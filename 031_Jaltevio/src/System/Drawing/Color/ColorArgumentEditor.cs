/*
 * Edits a Color argument through a small button painted in the current color. Once SetMethod has
 * attached the click handler, clicking the button opens a ColorDialog seeded with the current
 * value. On OK the chosen color is stored, the button is repainted and ValueChanged is raised to
 * the weakly held subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jaltevio.System.Functions;

namespace Jaltevio.System.Drawing.Color
{
   [Editor(typeof(global::System.Drawing.Color))]
   public class ColorArgumentEditor : global::System.Windows.Forms.UserControl, IArgumentEditor
   {
      private global::System.Drawing.Color m_value;
      private global::System.Windows.Forms.Button buttonColor;

      public ColorArgumentEditor()
      {
         InitializeComponent();
         // Yellow is the starting value until the user or a caller sets another.
         m_value = global::System.Drawing.Color.Yellow;

         buttonColor.BackColor = m_value;
      }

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

      /// <summary>
      /// Required for implementation of the IArgumentEditor interface.
      /// </summary>
      /// <value>The current, user-specified, value of the argument editor.
      /// The editor is responsible for notifying for notifying listeners
      /// when the Value changes.  When the value changes, it is imperative
      /// that the editor sets the Value property of the AttributeArgumentEditor
      /// before any notification (ValueChanged) triggers.  The
      /// FunctionView class will retrieve the value just after notification.</value>
      public object Value
      {
         get { return m_value; }
         // Accepts only a Color: any other type, or null, fails the unboxing cast. Every set
         // raises ValueChanged, even when the color is unchanged.
         set 
         { 
            m_value = (global::System.Drawing.Color)value;
            buttonColor.BackColor = m_value;

            if (m_valueChanged != null)
               m_valueChanged.Invoke(this, EventArgs.Empty);
         }
      }

      /// <summary>
      /// The method and argument are not used; this only wires the button's click handler.
      /// </summary>
      public void SetMethod(FunctionView.Method method, int argIndex)
      {
         buttonColor.Click += new global::System.EventHandler(buttonColor_Click);
      }

      private void buttonColor_Click(object sender, global::System.EventArgs e)
      {
         ColorDialog dialog = new ColorDialog();

         dialog.Color = (global::System.Drawing.Color)Value;

         // Shown without an owner window; Cancel leaves the value untouched.
         DialogResult result = dialog.ShowDialog();

         if (result == DialogResult.OK)
         {
            Value = dialog.Color;
            buttonColor.BackColor = (global::System.Drawing.Color)Value;
         }
      }

      private WeakMulticastDelegate m_valueChanged;
      private global::System.ComponentModel.IContainer components = null;

      protected override void Dispose( bool disposing )
      {
         if( disposing && components != null )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      private void InitializeComponent()
      {
         this.buttonColor = new global::System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // buttonColor
         // 
         this.buttonColor.Location = new global::System.Drawing.Point(0, 0);
         this.buttonColor.Name = "buttonColor";
         this.buttonColor.Size = new global::System.Drawing.Size(25, 23);
         this.buttonColor.TabIndex = 0;
         this.buttonColor.Text = "...";
         this.buttonColor.UseVisualStyleBackColor = true;
         // 
         // ColorArgumentEditor
         // 
         this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.buttonColor);
         this.Name = "ColorArgumentEditor";
         this.Size = new global::System.Drawing.Size(170, 23);
         this.ResumeLayout(false);
      }
   }
}
