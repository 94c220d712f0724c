/*
 * Maintains a managed dictionary of device controls that is bound to a native counterpart through
 * a proxy pointer held in a lazily created handle. The constructor allocates and builds the native
 * object, stores its pointer in the handle, and then creates a read-only Values view that reads
 * items back through the dictionary. Each event keeps its handlers in a lazily created weak
 * multicast list. The native side is told to start or stop forwarding an event only when that list
 * turns non-empty or empty. XML writing walks the items in order, and XML reading only updates
 * items whose keys already exist.
 */
using Jaltevio.Interop.Template;
using Jaltevio.System.Collections;
using Jaltevio_.System.Template;
using System.Collections.Generic;
using System.Collections;
namespace Jaltevio.System
{
	public partial class DeviceControlDictionary : IDeviceControlDictionary, IExtendedPropertiesContainer, Jaltevio.Interop.IProxyContainer, Jaltevio.System.Collections.ICollectionEvents, IPropertyChangeEvents, Jaltevio.System.Serialization.Xml.ISerializable, Jaltevio.System.Collections.ICloneable
	{
		/// <summary>
		/// Reads the raw native pointer from m_proxy, which the constructor has already created
		/// through ProxyHandle, so callers get the address the native constructor returned.
		/// </summary>
		internal unsafe PageDescriptor* GetProxy()
		{
			PageDescriptor* proxy = m_proxy.Proxy();
			// Keeps this object reachable until the pointer has been read, so it cannot be
			// collected while its handle is still being dereferenced.
			global::System.GC.KeepAlive(this);
			return proxy;
		}

		/// <summary>
		/// Exposes the proxy handle and creates an empty one on first access; the constructor
		/// relies on this to set the native pointer before anything reads m_proxy directly.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle {
			[global::System.ComponentModel.ReadOnly(true)]
			[global::System.ComponentModel.Browsable(false)]
			get {
				if (m_proxy == null) {
					m_proxy = new DefaultProxyHandle5();
				}
				return m_proxy;
			}
		}

		/// <summary>
		/// Creates the ItemAdding handler list on first use, so an event that is never subscribed
		/// to or raised never allocates one.
		/// </summary>
		private WeakMulticastDelegate GetItemAdding()
		{
			if (m_ItemAdding == null) {
				m_ItemAdding = new WeakMulticastDelegate();
			}
			return m_ItemAdding;
		}

		/// <summary>
		/// The native notification hook is switched on only for the first handler and switched off
		/// only when the last handler leaves.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemAdding {
			add {
				// The list's bool conversion is read before the change, and in remove again after
				// it. Notify runs only on a false-to-true change and Unnotify only on a
				// true-to-false change; for example, adding two handlers calls Notify once.
				bool hadHandlers = (bool)GetItemAdding();
				GetItemAdding().Add(value);
				if (!hadHandlers) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					// The collection events pass the proxy as a FrameDescriptor pointer, whereas
					// the property events further down pass it uncast.
					Module1.deviceControlDictionary__Notify_ItemAdding((FrameDescriptor*)proxy);
				}
				// Keeps this alive until the accessor returns, after the weak list and the native
				// call are done.
				global::System.GC.KeepAlive(this);
			}
			remove {
				bool hadHandlers = (bool)GetItemAdding();
				GetItemAdding().Remove(value);
				// Removing a handler that was never added leaves the list as it was, so Unnotify
				// runs only if the list really became empty.
				if (hadHandlers && !(bool)GetItemAdding()) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Unnotify_ItemAdding((FrameDescriptor*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Packs sender and event arguments into a two-element array, the form the weak list's
		/// Invoke takes, and invokes the list with it.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2];

			args[0] = sender;
			args[1] = e;
			GetItemAdding().Invoke(args);
			global::System.GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetItemAdded()
		{
			if (m_ItemAdded == null) {
				m_ItemAdded = new WeakMulticastDelegate();
			}
			return m_ItemAdded;
		}

		/// <summary>
		/// Follows the same first-handler and last-handler rule as ItemAdding, driving the native
		/// ItemAdded hook.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemAdded {
			add {
				bool hadHandlers = (bool)GetItemAdded();
				GetItemAdded().Add(value);
				if (!hadHandlers) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Notify_ItemAdded((FrameDescriptor*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove {
				bool hadHandlers = (bool)GetItemAdded();
				GetItemAdded().Remove(value);
				if (hadHandlers && !(bool)GetItemAdded()) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Unnotify_ItemAdded((FrameDescriptor*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Raises ItemAdded through its weak list; because the list is created here if needed,
		/// raising with no subscribers still goes through Invoke.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2];

			args[0] = sender;
			args[1] = e;
			GetItemAdded().Invoke(args);
			global::System.GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetItemChanging()
		{
			if (m_ItemChanging == null) {
				m_ItemChanging = new WeakMulticastDelegate();
			}
			return m_ItemChanging;
		}

		/// <summary>
		/// Follows the same subscription rule, driving the native ItemChanging hook.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemChanging {
			add {
				bool hadHandlers = (bool)GetItemChanging();
				GetItemChanging().Add(value);
				if (!hadHandlers) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Notify_ItemChanging((FrameDescriptor*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove {
				bool hadHandlers = (bool)GetItemChanging();
				GetItemChanging().Remove(value);
				if (hadHandlers && !(bool)GetItemChanging()) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Unnotify_ItemChanging((FrameDescriptor*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Raises ItemChanging with sender and arguments packed the way Invoke expects.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2];

			args[0] = sender;
			args[1] = e;
			GetItemChanging().Invoke(args);
			global::System.GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetItemChanged()
		{
			if (m_ItemChanged == null) {
				m_ItemChanged = new WeakMulticastDelegate();
			}
			return m_ItemChanged;
		}

		/// <summary>
		/// Follows the same subscription rule, driving the native ItemChanged hook.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemChanged {
			add {
				bool hadHandlers = (bool)GetItemChanged();
				GetItemChanged().Add(value);
				if (!hadHandlers) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Notify_ItemChanged((FrameDescriptor*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove {
				bool hadHandlers = (bool)GetItemChanged();
				GetItemChanged().Remove(value);
				if (hadHandlers && !(bool)GetItemChanged()) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Unnotify_ItemChanged((FrameDescriptor*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2];

			args[0] = sender;
			args[1] = e;
			GetItemChanged().Invoke(args);
			global::System.GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetItemRemoving()
		{
			if (m_ItemRemoving == null) {
				m_ItemRemoving = new WeakMulticastDelegate();
			}
			return m_ItemRemoving;
		}

		/// <summary>
		/// Follows the same subscription rule, driving the native ItemRemoving hook.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemRemoving {
			add {
				bool hadHandlers = (bool)GetItemRemoving();
				GetItemRemoving().Add(value);
				if (!hadHandlers) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Notify_ItemRemoving((FrameDescriptor*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove {
				bool hadHandlers = (bool)GetItemRemoving();
				GetItemRemoving().Remove(value);
				if (hadHandlers && !(bool)GetItemRemoving()) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Unnotify_ItemRemoving((FrameDescriptor*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2];

			args[0] = sender;
			args[1] = e;
			GetItemRemoving().Invoke(args);
			global::System.GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetItemRemoved()
		{
			if (m_ItemRemoved == null) {
				m_ItemRemoved = new WeakMulticastDelegate();
			}
			return m_ItemRemoved;
		}

		/// <summary>
		/// Follows the same subscription rule, driving the native ItemRemoved hook.
		/// </summary>
		public virtual unsafe event CollectionEventHandler ItemRemoved {
			add {
				bool hadHandlers = (bool)GetItemRemoved();
				GetItemRemoved().Add(value);
				if (!hadHandlers) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Notify_ItemRemoved((FrameDescriptor*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove {
				bool hadHandlers = (bool)GetItemRemoved();
				GetItemRemoved().Remove(value);
				if (hadHandlers && !(bool)GetItemRemoved()) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Unnotify_ItemRemoved((FrameDescriptor*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2];

			args[0] = sender;
			args[1] = e;
			GetItemRemoved().Invoke(args);
			global::System.GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetClearing()
		{
			if (m_Clearing == null) {
				m_Clearing = new WeakMulticastDelegate();
			}
			return m_Clearing;
		}

		/// <summary>
		/// Follows the same subscription rule, driving the native Clearing hook.
		/// </summary>
		public virtual unsafe event CollectionEventHandler Clearing {
			add {
				bool hadHandlers = (bool)GetClearing();
				GetClearing().Add(value);
				if (!hadHandlers) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Notify_Clearing((FrameDescriptor*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove {
				bool hadHandlers = (bool)GetClearing();
				GetClearing().Remove(value);
				if (hadHandlers && !(bool)GetClearing()) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Unnotify_Clearing((FrameDescriptor*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2];

			args[0] = sender;
			args[1] = e;
			GetClearing().Invoke(args);
			global::System.GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetCleared()
		{
			if (m_Cleared == null) {
				m_Cleared = new WeakMulticastDelegate();
			}
			return m_Cleared;
		}

		/// <summary>
		/// Follows the same subscription rule, driving the native Cleared hook.
		/// </summary>
		public virtual unsafe event CollectionEventHandler Cleared {
			add {
				bool hadHandlers = (bool)GetCleared();
				GetCleared().Add(value);
				if (!hadHandlers) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Notify_Cleared((FrameDescriptor*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove {
				bool hadHandlers = (bool)GetCleared();
				GetCleared().Remove(value);
				if (hadHandlers && !(bool)GetCleared()) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Unnotify_Cleared((FrameDescriptor*)proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Raises Cleared the same way; the raise methods do not check the native hook state before
		/// invoking.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
		{
			object[] args = new object[2];

			args[0] = sender;
			args[1] = e;
			GetCleared().Invoke(args);
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Returns the read-only view built in the constructor; it holds no items of its own and
		/// reads each one from this dictionary.
		/// </summary>
		public virtual IList<IDeviceControl> Values {
			get {
				return m_values;
			}
		}

		/// <summary>
		/// Runs a linear search by reference identity over Values, so a different object with equal
		/// content is not found. An empty dictionary returns false.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		internal bool Contains(IDeviceControl item)
		{
			// Enumeration goes through ValuesCollection's enumerator, which fetches each item by
			// index from this dictionary.
			foreach (IDeviceControl control in (IEnumerable<IDeviceControl>)m_values) {
				if ((object)control == (object)item) {
					global::System.GC.KeepAlive(this);
					return true;
				}
			}
			global::System.GC.KeepAlive(this);
			return false;
		}

		private WeakMulticastDelegate GetPropertyChanging()
		{
			if (m_PropertyChanging == null) {
				m_PropertyChanging = new WeakMulticastDelegate();
			}
			return m_PropertyChanging;
		}

		/// <summary>
		/// Follows the same first-handler and last-handler rule as the collection events, but the
		/// native hook takes the PageDescriptor pointer directly.
		/// </summary>
		public virtual unsafe event PropertyChangingEventHandler PropertyChanging {
			add {
				bool hadHandlers = (bool)GetPropertyChanging();
				GetPropertyChanging().Add(value);
				if (!hadHandlers) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Notify_PropertyChanging(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove {
				bool hadHandlers = (bool)GetPropertyChanging();
				GetPropertyChanging().Remove(value);
				if (hadHandlers && !(bool)GetPropertyChanging()) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Unnotify_PropertyChanging(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_PropertyChanging(object sender, IPropertyChangingEventArgs e)
		{
			object[] args = new object[2];

			args[0] = sender;
			args[1] = e;
			GetPropertyChanging().Invoke(args);
			global::System.GC.KeepAlive(this);
		}

		private WeakMulticastDelegate GetPropertyChanged()
		{
			if (m_PropertyChanged == null) {
				m_PropertyChanged = new WeakMulticastDelegate();
			}
			return m_PropertyChanged;
		}

		/// <summary>
		/// Follows the same rule, driving the native PropertyChanged hook.
		/// </summary>
		public virtual unsafe event PropertyChangedEventHandler PropertyChanged {
			add {
				bool hadHandlers = (bool)GetPropertyChanged();
				GetPropertyChanged().Add(value);
				if (!hadHandlers) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Notify_PropertyChanged(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
			remove {
				bool hadHandlers = (bool)GetPropertyChanged();
				GetPropertyChanged().Remove(value);
				if (hadHandlers && !(bool)GetPropertyChanged()) {
					PageDescriptor* proxy = m_proxy.Proxy();
					global::System.GC.KeepAlive(this);
					Module1.deviceControlDictionary__Unnotify_PropertyChanged(proxy);
				}
				global::System.GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName()]
		public virtual void raise_PropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			object[] args = new object[2];

			args[0] = sender;
			args[1] = e;
			GetPropertyChanged().Invoke(args);
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Writes one ItemsName element that holds a child element for each eligible item. Each
		/// child carries its key as an attribute and the item's own serialized content.
		/// </summary>
		public virtual void WriteXml(global::System.Xml.XmlWriter w)
		{
			w.WriteStartElement(ItemsName);
			global::System.Type lastType = null;
			// Count is read once, so the loop covers the items present when writing starts.
			int count = Count;
			for (int index = 0; index < count; index++) {
				IDeviceControl item = this[index];
				LIString key = item.Name;
				// Only items whose ExtendedPropertyFeatures value has the 4 bit set are written;
				// other items produce no element.
				if (((ushort)item.ExtendedPropertyFeatures & 4) != 0) {
					// Read-only items are written only when WriteReadOnlyControls is true.
					if (m_writeReadOnlyControls || !item.IsReadOnly) {
						w.WriteStartElement(m_itemName);
						Jaltevio.System.Xml.Helper.WriteAttributeLIString(w, m_keyName, key);
						// The Type attribute is written only when the item's type differs from the
						// previous written item's type. For items of types A, A, B, the first and
						// third get it, and ReadXml relies on this by carrying the last type
						// forward.
						if (item.GetType() != lastType) {
							w.WriteAttributeString("Type", item.GetType().FullName);
							lastType = item.GetType();
						}
						((Jaltevio.System.Serialization.Xml.ISerializable)item).WriteXml(w);
						// A full end element is written even for empty content, so the element
						// never takes self-closing form.
						w.WriteFullEndElement();
					}
				}
			}
			w.WriteFullEndElement();
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Reads the element written by WriteXml and updates existing, writable items in place. It
		/// never adds items, and elements whose keys have no match do nothing.
		/// </summary>
		public virtual void ReadXml(global::System.Xml.XmlReader r)
		{
			// Any outer element name is accepted here, because ItemsName is not checked on read.
			r.ReadStartElement();
			global::System.Type itemType = null;
			// An element with no children goes straight to the closing read.
			if (r.NodeType != global::System.Xml.XmlNodeType.EndElement) {
				while (true) {
					// The Type and key attributes are read from r before the item's outer XML is
					// handed to a separate reader.
					string typeName = r.GetAttribute("Type");
					LIString key = Jaltevio.System.Xml.Helper.ReadAttributeLIString(r, m_keyName);
					// The item is deserialized from its own reader, and ReadStartElement there
					// requires the element to be named after ItemName.
					global::System.Xml.XmlTextReader itemReader = Jaltevio.System.Xml.Helper.GetOuterXmlReader(r);
					itemReader.ReadStartElement(m_itemName);
					// A missing Type keeps the type of the previous element; a type name that
					// cannot be resolved throws, with that name in the message.
					if (!string.IsNullOrEmpty(typeName)) {
						global::System.Type foundType = Helper.GetType(typeName);
						if (foundType == null) {
							throw new Exception(string.Format(Library.LocalizedString("Dictionary item type is unknown ({0})"), typeName));
						}
						itemType = foundType;
					}
					// The first element must carry Type, because no earlier type exists to fall
					// back on.
					if (itemType == null) {
						throw new Exception(Library.LocalizedString("Dictionary item type is unknown"));
					}
					// Keys that are not already in the dictionary are skipped, and read-only items
					// are left unchanged.
					if (ContainsKey(key)) {
						IDeviceControl item = this[key];
						if (!item.IsReadOnly) {
							// The resolved type must equal the existing item's exact runtime type;
							// a derived or base type also throws.
							if (!itemType.Equals(item.GetType())) {
								throw new Exception(string.Format(Library.LocalizedString("DeviceControl '{0}' type mismatch ('{1}' was found where '{2}' was expected)"), item.Name, itemType.FullName, item.GetType().FullName));
							}
							((Jaltevio.System.Serialization.Xml.ISerializable)item).ReadXml(itemReader);
						}
					}
					// The loop stops when r reaches the closing tag of the list.
					if (r.NodeType == global::System.Xml.XmlNodeType.EndElement) {
						break;
					}
				}
			}

			r.ReadEndElement();
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// Returns "Items" when the stored name is null or empty; otherwise returns the stored
		/// name, which starts as "DeviceControls".
		/// </summary>
		public virtual string ItemsName {
			get {
				if (string.IsNullOrEmpty(m_itemsName)) {
					return "Items";
				} else {
					return m_itemsName;
				}

			}
			set {
				m_itemsName = value;
			}
		}

		/// <summary>
		/// Setting ItemName also fills in ItemsName, but only while ItemsName is null. After
		/// ItemsName = null, setting ItemName to "Knob" makes ItemsName "Knobs"; a non-null
		/// ItemsName is left as it is.
		/// </summary>
		public virtual string ItemName {
			get {
				return m_itemName;
			}
			set {
				m_itemName = value;
				if (m_itemsName == null && value != null) {
					m_itemsName = (m_itemName + "s");
				}

				global::System.GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Controls whether WriteXml includes read-only items; it defaults to false.
		/// </summary>
		public bool WriteReadOnlyControls {
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get {
				return m_writeReadOnlyControls;
			}

			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			set {
				m_writeReadOnlyControls = value;
			}

		}

		/// <summary>
		/// Allocates 160 bytes of native memory and builds the native dictionary in it, bound to
		/// this object and the given unmanaged object. The resulting pointer is stored in the proxy
		/// handle.
		/// </summary>
		internal unsafe DeviceControlDictionary(Jaltevio.System.Template.NativeStub17* unmanagedObject)
		{
			PageDescriptor* memory = (PageDescriptor*)Module1.@new(160ul);
			PageDescriptor* proxy;
			bool constructed = false;
			try {
				// A failed allocation leaves proxy null, and that null is then stored in the
				// handle as is.
				if (memory != null) {
					proxy = Module1.deviceControlDictionary__new(memory, this, unmanagedObject, 1);
				} else {
					proxy = null;
				}
				// The flag is set only after the native constructor returns, so if that
				// constructor throws, the finally block frees the 160 bytes with the matching
				// size.
				constructed = true;
			} finally {
				if (!constructed) {
					Module1.@delete((void*)memory, 160ul);
				}
			}
			// Going through ProxyHandle creates m_proxy here, and the event accessors and GetProxy
			// later read it directly.
			ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
			// Values is created last and stays null until this line runs.
			m_values = new ValuesCollection(this);
		}

		/// <summary>
		/// Uses the localized Name extended property when one is set; otherwise it falls back to
		/// the default object text.
		/// </summary>
		public override string ToString()
		{
			LIString value;
			string result;
			{
				value = ExtendedPropertiesHelper.Name[this];
				if ((value != null)) {
					result = value.LocalizedString;
				} else {
					result = base.ToString();
				}
			}
			return result;
		}

		/// <summary>
		/// Created by the constructor through ProxyHandle; holds the native pointer.
		/// </summary>
		private DefaultProxyHandle5 m_proxy;

		/// <summary>
		/// Handler lists for each event; each stays null until its first subscription, removal or
		/// raise.
		/// </summary>
		private WeakMulticastDelegate m_ItemAdding;

		private WeakMulticastDelegate m_ItemAdded;

		private WeakMulticastDelegate m_ItemChanging;

		private WeakMulticastDelegate m_ItemChanged;

		private WeakMulticastDelegate m_ItemRemoving;

		private WeakMulticastDelegate m_ItemRemoved;

		private WeakMulticastDelegate m_Clearing;

		private WeakMulticastDelegate m_Cleared;

		/// <summary>
		/// Read-only view over this dictionary, created in the constructor.
		/// </summary>
		internal ValuesCollection m_values;

		private string m_itemsName = "DeviceControls";

		private string m_itemName = "DeviceControl";

		/// <summary>
		/// Attribute name under which each item's key is written and read.
		/// </summary>
		private string m_keyName = "Name";

		private bool m_writeReadOnlyControls = false;

		private WeakMulticastDelegate m_PropertyChanging;

		private WeakMulticastDelegate m_PropertyChanged;

		/// <summary>
		/// Read-only list view over the dictionary's items. Reads delegate to the dictionary, and
		/// every mutating member throws.
		/// </summary>
		public class ValuesCollection : IList<IDeviceControl>, global::System.IDisposable
		{
			public virtual int Count {
				get {
					int count = m_dictionary.Count;
					global::System.GC.KeepAlive(this);
					return count;
				}
			}

			public virtual void Add(IDeviceControl item)
			{
				// Add, Clear, Remove, Insert, RemoveAt and the indexer setter all throw the same
				// read-only exception, and IsReadOnly reports true to match.
				throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
			}

			public virtual void Clear()
			{
				throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
			}

			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			public virtual bool Contains(IDeviceControl item)
			{
				bool result = m_dictionary.Contains(item);
				global::System.GC.KeepAlive(this);
				return result;
			}

			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			public virtual bool Remove(IDeviceControl item)
			{
				throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
			}

			/// <summary>
			/// Copies items in enumeration order starting at index. For example, 3 items copied
			/// into an array of length 5 at index 2 fill positions 2 to 4, while index 3 would need
			/// length 6 and throws.
			/// </summary>
			public virtual void CopyTo(IDeviceControl[] _array, int index)
			{
				int end = (Count + index);
				if (_array.Length < end) {
					throw new global::System.Exception(Library.LocalizedString("Array is too small"));
				}

				int position = index;
				foreach (IDeviceControl item in (IEnumerable<IDeviceControl>)this) {
					_array[position] = item;
					position = (position + 1);
				}
				global::System.GC.KeepAlive(this);
			}

			public virtual bool IsReadOnly {
				[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
				get {
					return true;
				}

			}

			/// <summary>
			/// Reads by position through the dictionary's GetItem; setting a value throws.
			/// </summary>
			public virtual IDeviceControl this[int index] {
				get {
					IDeviceControl result = m_dictionary.GetItem(index);
					global::System.GC.KeepAlive(this);
					return result;
				}

				set {
					throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
				}

			}

			/// <summary>
			/// Both enumerator methods return a new Enumerator that reads items by index.
			/// </summary>
			public virtual IEnumerator<IDeviceControl> GetEnumerator()
			{
				return new Enumerator(this);
			}

			public virtual IEnumerator GetUntypedEnumerator()
			{
				return new Enumerator(this);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetUntypedEnumerator();
			}

			public virtual void Insert(int index, IDeviceControl item)
			{
				throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
			}

			public virtual int IndexOf(IDeviceControl item)
			{
				int result = m_dictionary.IndexOf(item);
				global::System.GC.KeepAlive(this);
				return result;
			}

			public virtual void RemoveAt(int index)
			{
				throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
			}

			/// <summary>
			/// The dictionary this view reads from, set once in the constructor.
			/// </summary>
			private DeviceControlDictionary m_dictionary;

			internal ValuesCollection(DeviceControlDictionary dictionary)
			{
				m_dictionary = dictionary;
			}

			internal void ThrowReadOnly()
			{
				throw new global::System.Exception(Library.LocalizedString("'Values' collection is read-only"));
			}

			/// <summary>
			/// Releases nothing; Dispose only suppresses finalization.
			/// </summary>
			protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
			{
			}

			public void Dispose()
			{
				Dispose(true);
				global::System.GC.SuppressFinalize(this);
				global::System.GC.KeepAlive(this);
			}

			/// <summary>
			/// Index-based enumerator whose item count is fixed when it is created.
			/// </summary>
			internal class Enumerator : IEnumerator<IDeviceControl>
			{
				private int m_index;

				private int m_count;

				private ValuesCollection m_collection;

				public Enumerator(ValuesCollection collection)
				{
					m_index = -1;
					// Count is captured here, so items added or removed afterwards do not change
					// how far the enumeration runs.
					m_count = collection.Count;
					m_collection = collection;
				}

				IDeviceControl IEnumerator<IDeviceControl>.Current {
					get {
						return GetCurrent();
					}

				}

				public virtual object Current {
					get {
						return GetCurrent();
					}

				}

				[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
				public virtual bool MoveNext()
				{
					// The index is advanced before the comparison. With 2 items, successive calls
					// return true, true, then false, leaving the index at 2.
					int next = (m_index = (m_index + 1));
					return (next < m_count);
				}

				public virtual void Reset()
				{
					// Returns to before the first item, so MoveNext must be called again before
					// Current is read.
					m_index = -1;
				}

				private IDeviceControl GetCurrent()
				{
					int index = m_index;
					// Current is valid only after a successful MoveNext; before the first call or
					// past the end it throws InvalidOperationException.
					if (index >= 0 && index < m_count) {
						IDeviceControl result = m_collection[index];
						global::System.GC.KeepAlive(this);
						return result;
					}

					throw new global::System.InvalidOperationException();
				}

				protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
				{
				}

				public void Dispose()
				{
					Dispose(true);
					global::System.GC.SuppressFinalize(this);
					global::System.GC.KeepAlive(this);
				}
			}

		}

	}

}
