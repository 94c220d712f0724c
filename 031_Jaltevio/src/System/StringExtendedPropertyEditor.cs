/*
 * A text box that edits the string value of an extended property. Assigning ExtendedProperty
 * passes the value and the name of SetExtendedProperty to PropertyChangeEventsHelper.Assign;
 * SetExtendedProperty moves the change subscription to the new property, shows its value and
 * copies its read-only state. When the box is validated its text is written back to the property,
 * and the property's own change notifications refresh the text. The box's own change events use
 * lazily created weak multicast delegates.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static Jaltevio.Library;
using Jaltevio.System;

namespace Jaltevio.System
{
	/// <summary>
	/// Summary description for StringExtendedPropertyEditor.
	/// </summary>
	public class StringExtendedPropertyEditor : global::System.Windows.Forms.TextBox, IExtendedPropertyEditor, IPropertyChangeEvents
	{
		#region Data members

        /// <summary>
        /// The delegate multicast of property changing
        /// </summary>
        private WeakMulticastDelegate m_propertyChanging;

        /// <summary>
        /// The delegate multicast of property changed
        /// </summary>
        private WeakMulticastDelegate m_propertyChanged;

		/// <summary>
		/// The source
		/// </summary>
		private IExtendedProperty m_extendedProperty;

		#endregion

		#region Public methods

        /// <summary>
        /// Executed before the value of a property changes.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // Created on the first subscription only; until then the field is null.
                if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }
            remove
            {
                // Removing a handler before any was added does nothing.
                if (m_propertyChanging == null) return;
                m_propertyChanging.Remove(value);
            }
        }

        /// <summary>
        /// Executed after the value of a property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }
            remove
            {
                if (m_propertyChanged == null) return;
                m_propertyChanged.Remove(value);
            }
        }

        /// <summary>
        /// Gets and sets the coded property
        /// </summary>
        public IExtendedProperty ExtendedProperty
        {
            get { return m_extendedProperty; }
            set
            {
                // These strings match this property and its private setter method, so renaming
                // either needs them changed too.
                PropertyChangeEventsHelper.Assign(
                    this,
                    "ExtendedProperty", "SetExtendedProperty",
                    value, m_propertyChanging, m_propertyChanged
                    );
            }
        }

        private void SetExtendedProperty(IExtendedProperty value)
        {
            // The old property's handler is detached first so a replaced property no longer
            // rewrites the text; the property must also implement IPropertyChangeEvents.
            if (m_extendedProperty != null)
            {
                (m_extendedProperty as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(this.OnStringExtendedPropertyEditor_PropertyChanged);
            }

            // Set before the new property is checked, so with a null property the box stays
            // read-only.
            ReadOnly = true;
            m_extendedProperty = value;

            if (m_extendedProperty != null)
            {
                (m_extendedProperty as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(this.OnStringExtendedPropertyEditor_PropertyChanged);
                // The property's value must be a string or null for this cast.
                Text = (string)m_extendedProperty.Value;
                ReadOnly = m_extendedProperty.IsReadOnly;
            }
        }

		#endregion

        #region Construction / Destruction

        public StringExtendedPropertyEditor()
        {
            // With no property assigned, OnValidated returns without writing anything.
            Validated += new EventHandler(this.OnValidated);
        }

        public StringExtendedPropertyEditor(IExtendedProperty value)
        {
            Validated += new EventHandler(this.OnValidated);
            // Calls the private setter directly, so no property change events are raised during
            // construction.
            SetExtendedProperty(value);
        }
        #endregion 

		#region Event handling
    
        /// <summary>
        /// Executed when control validated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnValidated(object sender, EventArgs e)
        {
            try
            {
                if (m_extendedProperty == null) return;
                // The whole text is written back on every validation, even when it did not change.
                m_extendedProperty.Value = Text;
            }
            catch (Exception exception)
            {
                // Errors from the property's setter, such as a rejected value, are passed to
                // ExceptionHandler instead of escaping the Validated event; the text is left as
                // typed.
                ExceptionHandler.HandleException(exception);
            }
        }

        /// <summary>
        /// Executed when the ExtendedProperty.PropertyChanged event fires
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStringExtendedPropertyEditor_PropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (m_extendedProperty == null) return;
            // Runs on any property change, including the one caused by this box's own write in
            // OnValidated.
            Text = (string)m_extendedProperty.Value;
        }

		#endregion
	}
}
