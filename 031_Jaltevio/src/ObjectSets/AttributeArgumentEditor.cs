/*
 * Lets a user pick an attribute from the application's object sets as a function argument, through
 * a drop-down whose Item entries hold attributes weakly. SetMethod reads the method's
 * AttributeAttribute marks to learn the required data type, dimension, spatial or scalar kind and
 * owner object set. It also subscribes to the editors of the other arguments that supply the type,
 * dimension or owner, and their changes feed Keep, which filters the list, and UpdateEnabled. The
 * list is rebuilt when the drop-down opens, when the object set collection changes and when events
 * are switched on. For output arguments a first entry offers to create a new attribute through a
 * shared dialog, and the editor switches to the real attribute once it is added to its object set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jaltevio.Geometry;
using Jaltevio.Geometry.ThreeD;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Functions;
using Jaltevio.Windows;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace Jaltevio.ObjectSets
{
    [Jaltevio.System.Editor(typeof(IAttribute))]
    public class AttributeArgumentEditor : UserControl, IArgumentEditor
    {
        /// <summary>
        /// One drop-down entry. It holds its attribute only weakly, so the list does not keep
        /// attributes alive, and Attribute turns null once the target is collected or reset. Two
        /// items are equal when they refer to the same attribute object, and they sort by their
        /// display text.
        /// </summary>
        class Item : IComparable
        {
            WeakReference m_attribute;
            /// <summary>
            /// Strong hold on the attribute built by SetNewAttribute, so the weak reference in
            /// m_attribute cannot lose it while nothing else holds it.
            /// </summary>
            object m_strongReference;

            /// <summary>
            /// Indicates whether this item refers to an attribute on an object set, or
            /// to a new attribute which has not yet been created.
            /// </summary>
            public bool IsNewAttribute { get; } = false;

            public IAttribute Attribute
            {
                get { return m_attribute == null ? null : m_attribute.Target as IAttribute; }
            }

            public Item(IAttribute attribute)
            {
                m_attribute = new WeakReference(attribute);
            }
            public Item()
            {
                IsNewAttribute = true;
            }

            /// <summary>
            /// Display text, also used for sorting. The new-attribute entry shows the localized
            /// placeholder; any other entry joins the object set name and the attribute name with a
            /// dot, so attribute Area in set Cells shows as Cells.Area. Returns null when the
            /// attribute is gone or has no object set.
            /// </summary>
            public override string ToString()
            {
                if (IsNewAttribute)
                {
                    return Library.LocalizedString("AttributeArgumentEditor.<New Attribute>");
                }
                else
                {
                    IAttribute attribute = Attribute;
                    if (attribute == null) return null;
                    if (attribute.ObjectSet == null) return null;

                    return string.Format("{0}.{1}", attribute.ObjectSet.Name().LocalizedString, attribute.Name.LocalizedString);
                }
            }

            /// <summary>
            /// Compares by attribute reference, so a fresh Item built for an attribute matches the
            /// one already in the list; two entries whose attributes are both null also compare
            /// equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj as Item == null) return false;
                return (Attribute == (obj as Item).Attribute);

            }

            /// <summary>
            /// Builds the pending attribute through the non-public Attribute constructor that takes
            /// an LIString name, a data type and an object set, reading the name from the shared
            /// dialog; the result is then held strongly here.
            /// </summary>
            internal void SetNewAttribute(string name, Type dataType, IObjectSet os)
            {
                LIString LIName = new LIString(m_newAttributeOptionsDialog.AttributeName, false);
                global::System.Reflection.ConstructorInfo ctor = typeof(Attribute).GetConstructor(
                                    global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance,
                                    null, new Type[] { typeof(LIString), typeof(Type), typeof(IObjectSet) }, null);
                m_strongReference = ctor.Invoke(new object[] { LIName, dataType, os });
                m_attribute = new WeakReference(m_strongReference);
            }

            /// <summary>
            /// Drops the weak reference so Attribute returns null, leaving the entry as the plain
            /// new-attribute placeholder.
            /// </summary>
            internal void ResetNewAttribute()
            {
                m_attribute = null;
            }

            /// <summary>
            /// Constant hash, so all items share one bucket and hash lookups fall back to Equals,
            /// which keeps hashing consistent with an Equals whose attribute can vanish.
            /// </summary>
            public override int GetHashCode()
            {
                return 0;
            }

            /// <summary>
            /// Orders entries alphabetically by ToString, as used by items.Sort in UpdateComboBox.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.ToString().CompareTo(obj.ToString());
            }
        }

        /// <summary>
        /// Combo box that asks its owner to rebuild the list each time it opens, so the entries
        /// reflect the current object sets and filters.
        /// </summary>
        class InternalComboBox : AutoSizeComboBox
        {
            /// <summary>
            /// Set by the AttributeArgumentEditor constructor; OnDropDown needs it before the first
            /// drop-down.
            /// </summary>
            internal AttributeArgumentEditor m_owner;

            protected override void OnDropDown(EventArgs e)
            {
                m_owner.UpdateComboBox();
                base.OnDropDown(e);
            }
        }

        /// <summary>
        /// Handlers go into a WeakMulticastDelegate created on the first subscription; removing a
        /// handler before any add does nothing.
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

        /// <summary>
        /// Current attribute, held weakly; Value reads its target, so it turns null once the
        /// attribute is collected.
        /// </summary>
        private WeakReference m_value = new WeakReference(null);

        /// <summary>
        /// Object set of the current value, kept so the Value setter can unhook that set's
        /// attribute events when the value changes.
        /// </summary>
        private WeakReference m_objectSet = new WeakReference(null);
        /// <summary>
        /// Object set that listed attributes must belong to, taken from the owner argument's
        /// editor; null means no owner filter.
        /// </summary>
        private WeakReference m_ownerObjectSet = new WeakReference(null);
        /// <summary>
        /// Shared by every instance and filled once by the static constructor.
        /// </summary>
        private static IObjectSetCollection m_objectSets;
        private bool m_isOutput = false;
        private Type m_dataType = null;
        /// <summary>
        /// Data type derived from the type provider argument; when set it takes precedence over
        /// m_dataType in Keep and in the new-attribute dialog.
        /// </summary>
        private Type m_typeProviderDataType = null;
        /// <summary>
        /// Argument indexes of the type, dimension and owner providers; -1 means none.
        /// </summary>
        private int m_typeProviderIndex = -1;
        private int m_dimensionProviderIndex = -1;
        private int m_ownerObjectSetIndex = -1;
        private int? m_dimension;
        /// <summary>
        /// SetMethod only ever sets these to true; false and null both leave the spatial or scalar
        /// filter off in Keep.
        /// </summary>
        private bool? m_spatial = false;
        private bool? m_scalar = false;
        private FunctionView.Method m_method;

        /// <summary>
        /// One dialog shared by every editor, created lazily on the first new-attribute request.
        /// </summary>
        private static NewAttributeOptionsDialog m_newAttributeOptionsDialog;

        public object Value
        {
            get { return m_value == null ? null : m_value.Target; }
            // Order matters: the old object set's events are unhooked before the weak references
            // change, and the new set is hooked after. Selecting a fresh Item works because the
            // combo box finds the existing entry via Equals. That selection re-enters this setter
            // through OnComboBoxSelectedValueChanged with the same attribute and stops at the
            // equality check.
            set
            {
                IAttribute newValue = value as IAttribute;
                IAttribute oldValue = (m_value.Target as IAttribute);
                IObjectSet oldObjectSet = (m_objectSet.Target as IObjectSet);

                if (newValue == oldValue) return;

                HandleEvents(oldObjectSet, false);
                m_value.Target = newValue;
                m_objectSet.Target = newValue == null ? null : newValue.ObjectSet;
                HandleEvents(m_objectSet.Target as IObjectSet, true);

                m_comboBox.SelectedItem = newValue == null ? null : new Item(newValue);
                if (m_valueChanged != null)
                    m_valueChanged.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// While true, combo selection changes are ignored; OnAttributeAdded passes this field's
        /// name with true to a PropertyRestore around its refresh.
        /// </summary>
        private bool m_skipSelection = false;

        /// <summary>
        /// Reads the argument's constraints from the method and wires up the editors of the
        /// provider arguments. Dispose unhooks events only if this has run.
        /// </summary>
        public void SetMethod(FunctionView.Method method, int argIndex)
        {
            m_method = method;
            method.PropertyChanged += OnMethodPropertyChanged;
            HandleEvents(m_method.Selected);

            object[] attributes;

            string argName = method.Parameters[argIndex].Name;
            // An argument is an output when its name starts with out. Math.Min keeps Substring
            // within names shorter than three characters, so a name like ou is read whole and is
            // not an output.
            m_isOutput = argName.Substring(0, global::System.Math.Min(3, argName.Length)) == "out";

            attributes = m_method.MethodInfo.GetCustomAttributes(typeof(AttributeAttribute), false);

            // Only marks whose ArgumentIndex equals argIndex apply. If several match, later ones
            // overwrite the indexes and any non-empty DataType, while Spatial and Scalar can only
            // be switched on.
            foreach (global::System.Attribute attribute in attributes)
            {
                AttributeAttribute jaltevioAttribute = (AttributeAttribute)attribute;
                if (jaltevioAttribute.ArgumentIndex == argIndex)
                {
                    if (!string.IsNullOrEmpty(jaltevioAttribute.DataType))
                    {
                        // A type name that cannot be resolved leaves m_dataType null, as if no
                        // type were given.
                        m_dataType = Type.GetType(jaltevioAttribute.DataType);
                    }
                    m_typeProviderIndex = jaltevioAttribute.TypeProviderIndex;
                    m_dimensionProviderIndex = jaltevioAttribute.DimensionProviderIndex;
					m_ownerObjectSetIndex = jaltevioAttribute.OwnerObjectSetIndex;

                    if(jaltevioAttribute.Spatial) m_spatial = true;
                    if(jaltevioAttribute.Scalar) m_scalar = true;
                }
            }

            // With no declared constraint, the type comes from an earlier input argument: the last
            // parameter before argIndex that is an IImage or IAttribute and whose name starts with
            // in. For example, with IImage parameters inImage and inMask before outShape, index 1
            // wins.
            if (m_dataType == null && m_typeProviderIndex<0 && m_spatial != true && m_scalar != true)
            {
                for (int i = 0; i < argIndex; i++)
                {
                    string name = method.Parameters[i].Name;
                    Type type = method.Parameters[i].ParameterType;
                    if ((type == typeof(IImage) || type == typeof(IAttribute)) && name.Substring(0, global::System.Math.Min(2, name.Length)) == "in")
                    {
                        m_typeProviderIndex = i;
                    }
                }
            }

            // Provider editors raise ValueChanged into the handlers below, which update the
            // derived type, dimension or owner and the enabled state.
            if (m_typeProviderIndex != -1)
            {
                method.Editor(m_typeProviderIndex).ValueChanged += OnTypeProviderValueChanged;
            }
            if (m_dimensionProviderIndex != -1)
            {
                method.Editor(m_dimensionProviderIndex).ValueChanged += OnDimensionProviderValueChanged;
            }
            if (m_ownerObjectSetIndex != -1)
            {
                method.Editor(m_ownerObjectSetIndex).ValueChanged += OnOwnerObjectSetValueChanged;
            }

            UpdateEnabled();
        }

        /// <summary>
        /// Events are switched on and off with the method's Selected state, so only a selected
        /// method's editor tracks collection changes.
        /// </summary>
        void OnMethodPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Selected")
            {
                HandleEvents(m_method.Selected);
            }
        }

        private void OnObjectSetsChanged(object sender, ICollectionEventArgs e)
        {
            UpdateComboBox();
        }

        /// <summary>
        /// Touches the current value's object set. If any step throws, for example because Value is
        /// null or has lost its object set, the value is treated as gone and cleared.
        /// </summary>
        private void OnObjectSetAttributesChanged(object sender, ICollectionEventArgs e)
        {
            try
            {
                IAttributeDictionary attributes = (Value as IAttribute).ObjectSet.Attributes;
            }
            catch
            {
                // If we can't access the Value, then it appears to be gone.
                Value = null;
            }
        }

        /// <summary>
        /// An image yields the 3D bitmap shape type when its spatial dimension is 3 and the 2D type
        /// otherwise, and an attribute yields its own DataType. Anything else clears the type,
        /// which disables the editor when a type provider is configured.
        /// </summary>
        private void OnTypeProviderValueChanged(object sender, EventArgs e)
        {
            object value = (sender as IArgumentEditor).Value;
            if (value is IImage)
            {
                m_typeProviderDataType = Jaltevio.Geometry.Helper.SpatialDimension((value as IImage).Size) == 3 ? typeof(Geometry.ThreeD.IBitmapShape) : typeof(Geometry.TwoD.IBitmapShape);
            }
            else if (value is IAttribute)
            {
                m_typeProviderDataType = (value as IAttribute).DataType;
            }
            else m_typeProviderDataType = null;

            UpdateEnabled();
        }

        /// <summary>
        /// Values that are neither images nor spatial attributes leave the last dimension in place.
        /// For IBitmapShapeND arguments the dimension also picks the concrete bitmap shape type: 3
        /// gives the 3D one and any other value the 2D one.
        /// </summary>
        private void OnDimensionProviderValueChanged(object sender, EventArgs e)
        {
            object value = (sender as IArgumentEditor).Value;
            if (value is IImage)
            {
                m_dimension = Jaltevio.Geometry.Helper.SpatialDimension((value as IImage).Size);
            }
            else if (value is ISpatialAttribute)
            {
                m_dimension = (value as ISpatialAttribute).Dimension;
            }
            else return;

            if (m_dataType == typeof(IBitmapShapeND))
            {
                m_typeProviderDataType = m_dimension == 3 ? typeof(Geometry.ThreeD.IBitmapShape) : typeof(Geometry.TwoD.IBitmapShape);
            }
        }

        /// <summary>
        /// An attribute supplies its object set, an object set supplies itself, and anything else
        /// clears the owner.
        /// </summary>
        private void OnOwnerObjectSetValueChanged(object sender, EventArgs e)
        {
			IAttribute attribute = (sender as IArgumentEditor).Value as IAttribute;
			IObjectSet objectSet = (sender as IArgumentEditor).Value as IObjectSet;
            m_ownerObjectSet.Target = attribute != null? attribute.ObjectSet : (objectSet != null ? objectSet : null);

            UpdateEnabled();
        }

        /// <summary>
        /// Binds the shared collection to the scripting application's object sets, or to a local
        /// collection when that application is not available yet.
        /// </summary>
        static AttributeArgumentEditor()
        {
            if (Library.ScriptableApplication != null)
            {
                m_objectSets = Library.ScriptableApplication.ObjectSets;
            }
            else
            {
                // For some scenarios, namely inside Avizo, it seems that the
                // scriptable application is not initialized at the time this
                // constructor is called.  In cases like this, we just silently
                // create a strongly referenced object set collection, for local use.
                m_objectSets = new ObjectSetCollection();
            }
        }

        /// <summary>
        /// Hooks or unhooks both the shared collection and the current object set; hooking also
        /// rebuilds the list to catch up with the current state.
        /// </summary>
        private void HandleEvents(bool handle)
        {
            HandleEvents(m_objectSets, handle);
            HandleEvents(m_objectSet.Target as IObjectSet, handle);
            if (handle) UpdateComboBox();
        }

        private void HandleEvents(IObjectSetCollection objectSets,
            bool handle)
        {
            // Collections that do not raise ICollectionEvents are left unwatched, so the list then
            // refreshes only when the drop-down opens.
            if (objectSets is ICollectionEvents)
            {
                if (handle)
                {
                    (objectSets as ICollectionEvents).ItemAdded += OnObjectSetsChanged;
                    (objectSets as ICollectionEvents).ItemRemoved += OnObjectSetsChanged;
                    (objectSets as ICollectionEvents).ItemChanged += OnObjectSetsChanged;
                    (objectSets as ICollectionEvents).Cleared += OnObjectSetsChanged;
                }
                else
                {
                    (objectSets as ICollectionEvents).ItemAdded -= OnObjectSetsChanged;
                    (objectSets as ICollectionEvents).ItemRemoved -= OnObjectSetsChanged;
                    (objectSets as ICollectionEvents).ItemChanged -= OnObjectSetsChanged;
                    (objectSets as ICollectionEvents).Cleared -= OnObjectSetsChanged;
                }
            }
        }

        private void HandleEvents(IObjectSet objectSet,
            bool handle)
        {
            if (objectSet == null) return;

            // After objectSets.Synchronize() has happened, the locally
            // cached object wont change.  Hence, its safe to just watch
            // the attributes property, since its never going to change.

            if (handle)
            {
                (objectSet.Attributes as ICollectionEvents).ItemRemoved += OnObjectSetAttributesChanged;
                (objectSet.Attributes as ICollectionEvents).Cleared += OnObjectSetAttributesChanged;
            }
            else
            {
                (objectSet.Attributes as ICollectionEvents).ItemRemoved -= OnObjectSetAttributesChanged;
                (objectSet.Attributes as ICollectionEvents).Cleared -= OnObjectSetAttributesChanged;
            }
        }

        /// <summary>
        /// Filter for the list. A derived or declared type requires exactly the same DataType and
        /// skips every other check, owner included. Otherwise every enabled check must pass: with
        /// dimension 3 and Spatial set, a 2D spatial attribute fails the dimension check and a
        /// non-spatial one fails the spatial check.
        /// </summary>
        private bool Keep(IAttribute attribute)
        {
            if (m_typeProviderDataType != null)
                return attribute.DataType == m_typeProviderDataType;
            else if (m_dataType != null)
                return attribute.DataType == m_dataType;
            else
            {
                bool keep = true; // Issues with older (early 3.7) avizo files, where SSC1 and SSA1 appear to not have been added to the default group.
                if (attribute is ISpatialAttribute && m_dimension.HasValue)
                    keep &= m_dimension == (attribute as ISpatialAttribute).Dimension;
                if (m_spatial.HasValue && m_spatial.Value)
                    keep &= attribute is ISpatialAttribute;
                if (m_scalar.HasValue && m_scalar.Value)
                    keep &= attribute is IScalarAttribute;
                if (OwnerObjectSet != null)
                    keep &= (attribute.ObjectSet == OwnerObjectSet);
                return keep;
            }
        }

        /// <summary>
        /// Outputs need a known type before anything can be created, and any configured provider
        /// with no value yet also disables the control.
        /// </summary>
        private void UpdateEnabled()
        {
            bool enabled = true;

            if (m_isOutput)
            {
                enabled = (m_dataType != null || m_typeProviderDataType != null);
            }

            if (m_typeProviderIndex >= 0 && m_typeProviderDataType == null) enabled = false;
            if (m_ownerObjectSetIndex >= 0 && OwnerObjectSet == null) enabled = false;

            Enabled = enabled;
        }

        private IObjectSet OwnerObjectSet
        {
            get { return m_ownerObjectSet.Target as IObjectSet; }
        }

        /// <summary>
        /// Rebuilds the list. For outputs the new-attribute placeholder comes first, and
        /// OnAttributeAdded relies on it at index 0. Then, for each object set in collection order,
        /// come its kept attributes, sub-attributes included, sorted by display text within that
        /// set only. The previous selection is restored by attribute reference, and if its
        /// attribute is no longer listed the value is cleared.
        /// </summary>
        private void UpdateComboBox()
        {
            Item oldItem = m_comboBox.SelectedItem as Item;

            m_comboBox.Items.Clear();
            if (m_isOutput)
                m_comboBox.Items.Add(new Item());

            List<Item> items = new List<Item>();
            foreach (IObjectSet objectSet in m_objectSets)
            {
                foreach (IAttribute attribute in objectSet.Attributes.Values)
                {
                    // Sub-attributes are considered alongside their parent, each passing Keep on
                    // its own.
                    if (attribute.SubAttributes != null)
                    {
                        foreach (IAttribute subAttribute in attribute.SubAttributes.Values)
                        {
                            if (Keep(subAttribute))
                            {
                                items.Add(new Item(subAttribute));
                            }
                        }
                    }
                    if (Keep(attribute))
                    {
                        items.Add(new Item(attribute));
                    }
                }

                items.Sort();
                foreach (Item item in items)
                {
                    m_comboBox.Items.Add(item);
                }
                // Emptied for each object set so sorting never mixes sets.
                items.Clear();
            }

            if (oldItem != null)
            {
                Item newItem = FindItem(oldItem);
                if (newItem != null)
                {
                    m_comboBox.SelectedItem = newItem;
                }
                else
                {
                    Value = null;
                }
            }
        }

        /// <summary>
        /// Plain entries set Value directly. The placeholder opens the shared dialog, preset to the
        /// owner object set and one requested type: the derived type, else the declared type, else
        /// the 2D bitmap shape. On OK the pending attribute is built and the chosen set's ItemAdded
        /// is watched so OnAttributeAdded can swap in the real attribute. On cancel the selection
        /// is cleared, which re-enters here with no item and sets Value to null.
        /// </summary>
        private void OnComboBoxSelectedValueChanged(object sender, EventArgs e)
        {
            if (m_skipSelection) return;

            Item selectedItem = m_comboBox.SelectedItem as Item;
            if (selectedItem == null) Value = null;
            else if (selectedItem.IsNewAttribute)
            {
                if (m_newAttributeOptionsDialog == null)
                    m_newAttributeOptionsDialog = new NewAttributeOptionsDialog(m_objectSets);
                m_newAttributeOptionsDialog.ObjectSet = OwnerObjectSet;
                Type requestedType = m_typeProviderDataType != null ? m_typeProviderDataType : m_dataType;
                if (requestedType == null) requestedType = typeof(Geometry.TwoD.IBitmapShape);
                m_newAttributeOptionsDialog.DataTypes = new Type[] { requestedType };
                 
                if (m_newAttributeOptionsDialog.ShowDialog(this) == DialogResult.OK)
                {
                    selectedItem.SetNewAttribute(
                        m_newAttributeOptionsDialog.AttributeName,
                        m_newAttributeOptionsDialog.SelectedDataType, m_newAttributeOptionsDialog.ObjectSet);
                    (m_newAttributeOptionsDialog.ObjectSet.Attributes as ICollectionEvents).ItemAdded += OnAttributeAdded;
                    Value = selectedItem.Attribute;
                }
                else
                {
                    m_comboBox.SelectedIndex = -1;
                }
                m_newAttributeOptionsDialog.StartPosition = FormStartPosition.Manual; //Is Manual so that the dialog window doesn't get centered on the creator tab everytime its used.
            }
            else Value = selectedItem.Attribute;
        }

        /// <summary>
        /// Matches the added attribute by name against the pending one in the placeholder at index
        /// 0. On a match the placeholder is reset and the subscription removed. The list is then
        /// rebuilt and the value set while m_skipSelection makes OnComboBoxSelectedValueChanged
        /// ignore the selection changes this causes.
        /// </summary>
        private void OnAttributeAdded(object sender, ICollectionEventArgs e)
        {
            IAttribute attribute = e.Item as IAttribute;
            Item newItem = m_comboBox.Items[0] as Item;

            if ((newItem.Attribute != null) && (attribute.Name == newItem.Attribute.Name))
            {
                newItem.ResetNewAttribute();
                (attribute.ObjectSet.Attributes as ICollectionEvents).ItemAdded -= OnAttributeAdded;
                using (PropertyRestore skipSelection = new PropertyRestore(this, "m_skipSelection", true))
                {
                    UpdateComboBox();
                    Value = attribute;
                }
            }
        }

        private void OnComboBoxObjectSetKeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears the argument, since the drop-down list itself offers no empty entry.
            if (e.KeyCode == Keys.Delete) Value = null;
        }

        /// <summary>
        /// Linear search using Item.Equals, so it finds the entry for the same attribute object;
        /// returns null when there is none.
        /// </summary>
        private Item FindItem(Item oldItem)
        {
            foreach (Item newItem in m_comboBox.Items)
            {
                if (newItem.Equals(oldItem)) return newItem;
            }
            return null;
        }

        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The combo box needs its owner before its first drop-down, and both handlers are attached
        /// after InitializeComponent creates it.
        /// </summary>
        public AttributeArgumentEditor()
        {
            InitializeComponent();
            m_comboBox.m_owner = this;
            m_comboBox.SelectedValueChanged += OnComboBoxSelectedValueChanged;
            m_comboBox.KeyDown += OnComboBoxObjectSetKeyDown;
        }

        /// <summary>
        /// Method and collection events are unhooked only if SetMethod ran.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && m_method != null)
            {
                m_method.PropertyChanged -= OnMethodPropertyChanged;
                HandleEvents(false);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DropDownList style limits the choice to listed entries.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_comboBox = new AttributeArgumentEditor.InternalComboBox();
            this.SuspendLayout();
            // 
            // m_comboBoxObjectSet
            // 
            this.m_comboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.m_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_comboBox.FormattingEnabled = true;
            this.m_comboBox.Location = new Point(0, 0);
            this.m_comboBox.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_comboBox.Name = "m_comboBoxObjectSet";
            this.m_comboBox.Size = new Size(193, 21);
            this.m_comboBox.TabIndex = 0;
            // 
            // AttributeArgumentEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_comboBox);
            this.Name = "AttributeArgumentEditor";
            this.Size = new Size(195, 23);
            this.ResumeLayout(false);
        }

        private WeakMulticastDelegate m_valueChanged;
        private InternalComboBox m_comboBox;
    }
}
