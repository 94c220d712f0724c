/*
 * Shows a function's output value as read-only text, and defines the event arguments that carry a
 * method, its arguments and its result around an invocation. Setting Value first registers image
 * arrays with the application's images. It then asks the static StringConversionRequested handlers
 * for text and falls back to ToString. A ToString that only returns the full type name is replaced
 * by a localized notice naming the class. The box grows with its content up to five text box
 * heights, and double-clicking toggles word wrap.
 */
using Jaltevio.Images;
using Jaltevio.System.Functions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Jaltevio.System.Functions
{
    /// <summary>
    /// Carries a method, its argument array and its result. Handlers can replace Args, Result is
    /// set only inside this assembly, and Successful starts as true.
    /// </summary>
    public class InvokeEventArgs : EventArgs
    {
        private FunctionView.Method m_method;
        private object[] m_args;
        internal object m_result;

        public FunctionView.Method Method { get { return m_method; } }
        public global::System.Reflection.MethodInfo MethodInfo { get { return m_method.MethodInfo; } }
        public object[] Args 
        { 
            get 
            { 
                return m_args; 
            }
            set
            {
                m_args = value;;
            }

        }
        public object Result { get { return m_result; } }

        private bool m_successful = true;
        public bool Successful 
        {
            get { return m_successful; }
            set { m_successful = value; }
        }
        public InvokeEventArgs(FunctionView.Method method, object[] args, object result)
        {
            m_method = method;
            m_args = args;
            m_result = result;
        }

        /// <summary>
        /// Overload for calls made before a result exists; Result is null.
        /// </summary>
        public InvokeEventArgs(FunctionView.Method method, object[] args)
            : this(method, args, null)
        {

        }
    }

    public class OutputArgumentEditor : RichTextBox, IArgumentEditor
    {
        /// <summary>
        /// One instance shared by all editors and reused on every Value set, which resets its Text
        /// to null before asking handlers.
        /// </summary>
        private static StringConversionRequestedEventArgs m_args = new StringConversionRequestedEventArgs(null);
        private int m_maximumHeight;

        public OutputArgumentEditor()
            : base()
        {
            ReadOnly = true;
            WordWrap = false;
            ScrollBars = RichTextBoxScrollBars.Vertical;

            TextBox textBox = new TextBox();
            // The height cap is five default text box heights; for a 20-pixel text box that is 100
            // pixels.
            m_maximumHeight = 5 * textBox.Height;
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
            set 
            {
                // Reference comparison, so the identical object skips all work, while a newly
                // boxed equal value is converted again.
                if (value == m_value)
                    return;

                m_value = value;

                m_args.Value = m_value;
                m_args.Text = null;

                // Images not yet in the application's collection are added, so the images of an
                // array output also appear there.
                if (m_value is IImage[] && Library.ScriptableApplication!=null && Library.ScriptableApplication.Images!=null)
                {
                    IImageCollection images = Library.ScriptableApplication.Images;
                    foreach (IImage image in (IImage[])m_value)
                    {
                        if (!images.Contains(image))
                        {
                            images.Add(image);
                        }
                    }
                }


                // Handlers may fill m_args.Text; a handler that leaves it null lets the ToString
                // fallback run.
                if (m_value != null && StringConversionRequested != null)
                {
                    StringConversionRequested(this, m_args);
                }

                if (m_value != null && m_args.Text == null)
                {
                    m_args.Text = m_value.ToString();
                    
                    // Bonus message for people who don't provide ToString overrides
                    if (m_args.Text == m_value.GetType().FullName)
                    {
                        m_args.Text = string.Format(Library.LocalizedString("No text conversion available (class {0})"), m_value.GetType().Name);
                    }
                }

                // A null value leaves m_args.Text null, which empties the box.
                Text = m_args.Text;

                if (m_valueChanged != null)
                    m_valueChanged.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Displaying output needs nothing from the method, so this does nothing.
        /// </summary>
        public void SetMethod(FunctionView.Method method, int argIndex)
        {
        }

        public static event StringConversionRequestedEventHandler StringConversionRequested;

        private WeakMulticastDelegate m_valueChanged;
		private object m_value;

        protected override void OnContentsResized(ContentsResizedEventArgs e)
        {
            base.OnContentsResized(e);

            // Content height plus 5, capped: content 40 pixels high gives 45, and content 300
            // pixels high gives the cap.
            Height = global::System.Math.Min(e.NewRectangle.Height + 5, m_maximumHeight);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // Lets long lines be read without horizontal scrolling, since only a vertical scroll
            // bar is shown.
            WordWrap = !WordWrap;
        }
    }
}
