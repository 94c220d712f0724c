using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Jaltevio;
using Jaltevio.Interop;

namespace Jaltevio.System
{
    public partial class DeviceCollection : IDeviceCollection, Jaltevio.System.Collections.ICollectionEvents, Jaltevio.Interop.IProxyContainer, global::System.IDisposable
    {
        private Jaltevio.Interop.Template.DeviceCollectionHandle m_proxy;
        private WeakMulticastDelegate m_ItemAdding;
        private WeakMulticastDelegate GetItemAdding()
        {
            if (this.m_ItemAdding == null)
            {
                this.m_ItemAdding = new WeakMulticastDelegate();
            }
            return this.m_ItemAdding;
        }
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemAdding
        {
            add
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetItemAdding();
                    this.GetItemAdding().Add(value);
                    if (!hadHandlers)
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blof(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetItemAdding();
                    this.GetItemAdding().Remove(value);
                    if (hadHandlers && !(bool)this.GetItemAdding())
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.bloe(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
        }
        [SpecialName]
        public virtual void raise_ItemAdding(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] arguments = new object[]
            {
                sender,
                e
            };
            
            this.GetItemAdding().Invoke(arguments);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate m_ItemChanging;
        private WeakMulticastDelegate GetItemChanging()
        {
            if (this.m_ItemChanging == null)
            {
                this.m_ItemChanging = new WeakMulticastDelegate();
            }
            return this.m_ItemChanging;
        }
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemChanging
        {
            add
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetItemChanging();
                    this.GetItemChanging().Add(value);
                    if (!hadHandlers)
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blnx(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetItemChanging();
                    this.GetItemChanging().Remove(value);
                    if (hadHandlers && !(bool)this.GetItemChanging())
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blnw(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
        }
        [SpecialName]
        public virtual void raise_ItemChanging(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] arguments = new object[]
            {
                sender,
                e
            };
            
            this.GetItemChanging().Invoke(arguments);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate m_ItemRemoving;
        private WeakMulticastDelegate GetItemRemoving()
        {
            if (this.m_ItemRemoving == null)
            {
                this.m_ItemRemoving = new WeakMulticastDelegate();
            }
            return this.m_ItemRemoving;
        }
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
        {
            add
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetItemRemoving();
                    this.GetItemRemoving().Add(value);
                    if (!hadHandlers)
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blob(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetItemRemoving();
                    this.GetItemRemoving().Remove(value);
                    if (hadHandlers && !(bool)this.GetItemRemoving())
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.bloa(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
        }
        [SpecialName]
        public virtual void raise_ItemRemoving(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] arguments = new object[]
            {
                sender,
                e
            };
            
            this.GetItemRemoving().Invoke(arguments);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate m_Clearing;
        private WeakMulticastDelegate GetClearing()
        {
            if (this.m_Clearing == null)
            {
                this.m_Clearing = new WeakMulticastDelegate();
            }
            return this.m_Clearing;
        }
        public virtual event Jaltevio.System.Collections.CollectionEventHandler Clearing
        {
            add
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetClearing();
                    this.GetClearing().Add(value);
                    if (!hadHandlers)
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blnt(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetClearing();
                    this.GetClearing().Remove(value);
                    if (hadHandlers && !(bool)this.GetClearing())
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blns(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
        }
        [SpecialName]
        public virtual void raise_Clearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] arguments = new object[]
            {
                sender,
                e
            };
            
            this.GetClearing().Invoke(arguments);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate m_ItemAdded;
        private WeakMulticastDelegate GetItemAdded()
        {
            if (this.m_ItemAdded == null)
            {
                this.m_ItemAdded = new WeakMulticastDelegate();
            }
            return this.m_ItemAdded;
        }
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemAdded
        {
            add
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetItemAdded();
                    this.GetItemAdded().Add(value);
                    if (!hadHandlers)
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blod(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetItemAdded();
                    this.GetItemAdded().Remove(value);
                    if (hadHandlers && !(bool)this.GetItemAdded())
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.bloc(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
        }
        [SpecialName]
        public virtual void raise_ItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] arguments = new object[]
            {
                sender,
                e
            };
            
            this.GetItemAdded().Invoke(arguments);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate m_ItemChanged;
        private WeakMulticastDelegate GetItemChanged()
        {
            if (this.m_ItemChanged == null)
            {
                this.m_ItemChanged = new WeakMulticastDelegate();
            }
            return this.m_ItemChanged;
        }
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemChanged
        {
            add
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetItemChanged();
                    this.GetItemChanged().Add(value);
                    if (!hadHandlers)
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blnv(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetItemChanged();
                    this.GetItemChanged().Remove(value);
                    if (hadHandlers && !(bool)this.GetItemChanged())
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blnu(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
        }
        [SpecialName]
        public virtual void raise_ItemChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] arguments = new object[]
            {
                sender,
                e
            };
            
            this.GetItemChanged().Invoke(arguments);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate m_ItemRemoved;
        private WeakMulticastDelegate GetItemRemoved()
        {
            if (this.m_ItemRemoved == null)
            {
                this.m_ItemRemoved = new WeakMulticastDelegate();
            }
            return this.m_ItemRemoved;
        }
        public virtual event Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
        {
            add
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetItemRemoved();
                    this.GetItemRemoved().Add(value);
                    if (!hadHandlers)
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blnz(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetItemRemoved();
                    this.GetItemRemoved().Remove(value);
                    if (hadHandlers && !(bool)this.GetItemRemoved())
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blny(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
        }
        [SpecialName]
        public virtual void raise_ItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] arguments = new object[]
            {
                sender,
                e
            };
            
            this.GetItemRemoved().Invoke(arguments);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate m_Cleared;
        private WeakMulticastDelegate GetCleared()
        {
            if (this.m_Cleared == null)
            {
                this.m_Cleared = new WeakMulticastDelegate();
            }
            return this.m_Cleared;
        }
        public virtual event Jaltevio.System.Collections.CollectionEventHandler Cleared
        {
            add
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetCleared();
                    this.GetCleared().Add(value);
                    if (!hadHandlers)
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blnr(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
            remove
            {
                bool hadHandlers;
                unsafe
                {
                    hadHandlers = (bool)this.GetCleared();
                    this.GetCleared().Remove(value);
                    if (hadHandlers && !(bool)this.GetCleared())
                    {
                        Jaltevio.Interop.Template.NativeTemplateRecord40* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.blnq(proxy);
                    }
                    GC.KeepAlive(this);
                }
            }
        }
        [SpecialName]
        public virtual void raise_Cleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            object[] arguments = new object[]
            {
                sender,
                e
            };
            
            this.GetCleared().Invoke(arguments);
            GC.KeepAlive(this);
        }
        public virtual void CopyTo(Jaltevio.System.IDevice[] array, int index)
        {
            int counter;
            int count = this.Count;
            counter = 0;
            if (counter < count)
            {
                int toAdd = index;
                do
                {
                    array[toAdd + counter] = this[counter];
                    counter = counter + 1;
                }
                while (counter < count);
            }
        }
        static DeviceCollection()
        {
            Library.Initialize();
        }
        public virtual bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        public virtual global::System.Collections.Generic.IEnumerator<global::Jaltevio.System.IDevice> GetEnumerator()
        {
            if (this.m_dirty)
                this.m_generation++;
            this.m_dirty = false;
            return new DeviceCollection.Enumerator(this);
        }
        public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
        {
            if (this.m_dirty)
                this.m_generation++;
            this.m_dirty = false;
            return new DeviceCollection.Enumerator(this);
        }
        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetUntypedEnumerator();
        }
        internal unsafe Jaltevio.Interop.Template.NativeTemplateRecord40* GetProxy()
        {
            Jaltevio.Interop.Template.NativeTemplateRecord40* result = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return result;
        }
        [global::System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.ReadOnly(true)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                if (this.m_proxy == null)
                {
                    this.m_proxy = new Jaltevio.Interop.Template.DeviceCollectionHandle();
                }
                return this.m_proxy;
            }
        }
        private unsafe void ___rundown()
        {
            this.ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }
        internal unsafe DeviceCollection(Jaltevio_.System.Template.NativeHandle043* unmanagedObject)
        {
            this.m_dirty = false;
            Jaltevio.Interop.Template.NativeTemplateRecord40* newUnmanagedObject = (Jaltevio.Interop.Template.NativeTemplateRecord40*)Module1.@new(160ul);
            bool suppressRelease = false;
            Jaltevio.Interop.Template.NativeTemplateRecord40* proxy;
            try
            {
                if (newUnmanagedObject != null)
                {
                    proxy = Module1.blog(newUnmanagedObject, this, unmanagedObject, true);
                    suppressRelease = true;
                }
                else
                {
                    proxy = null;
                    suppressRelease = true;
                }
            }
            finally
            {
                if (!suppressRelease)
                {
                    Module1.delete((void*)newUnmanagedObject, 160ul);
                }
            }
            this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
            this.m_collection = new global::System.Collections.Generic.List<Jaltevio.System.IDevice>();
            int index;
            index = 0;
            int count = this.Count;
            if (index < count)
            {
                do
                {
                    this.m_collection.Add(this[index]);
                    index = index + 1;
                }
                while (index < count);
            }
            GC.KeepAlive(this);
        }
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ProxyHandle.Handle = null;
                GC.KeepAlive(this);
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        internal class Enumerator : global::System.Collections.Generic.IEnumerator<IDevice>
        {
            private int m_index;
            private int m_count;
            private int m_generation;
            private DeviceCollection m_collection;
            public Enumerator(DeviceCollection collection)
            {
                this.m_index = -1;
                this.m_count = collection.Count;
                this.m_generation = collection.m_generation;
                this.m_collection = collection;
            }
            private void ___rundown()
            {
            }
            IDevice global::System.Collections.Generic.IEnumerator<IDevice>.Current
            {
                get
                {
                    return this.GetCurrent();
                }
            }
            public virtual object Current
            {
                get
                {
                    return this.GetCurrent();
                }
            }
            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                if (this.m_collection.m_dirty || this.m_collection.m_generation != m_generation)
                {
                    throw new global::System.InvalidOperationException();
                }
                int index;
                index = this.m_index + 1;
                this.m_index = index;
                return index < this.m_count;
            }
            public virtual void Reset()
            {
                this.m_index = -1;
            }
            private IDevice GetCurrent()
            {
                int index = this.m_index;
                if (index >= 0 && index < this.m_count)
                {
                    DeviceCollection coll = this.m_collection;
                    if (!coll.m_dirty && coll.m_generation == m_generation)
                    {
                        IDevice result = coll[index];
                        GC.KeepAlive(this);
                        return result;
                    }
                }
                throw new global::System.InvalidOperationException();
            }
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }
            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }
        }
        public global::System.Collections.Generic.List<IDevice> m_collection;
        private bool m_dirty;
        private int m_generation;
    }
}
