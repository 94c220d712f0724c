/*
 * Multicast event store that references handler targets weakly, so subscribing does not keep a
 * target alive. Two parallel lists hold one entry per handler at the same index: a WeakReference
 * to the target (or null for a static method) and the MethodInfo to call. Add and AddFirst first
 * remove an identical handler, then append it or insert it at the front. Remove and both Invoke
 * overloads drop entries whose target has been collected, and Invoke calls the handlers by
 * reflection in list order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Jaltevio.System;

public class WeakMulticastDelegate
{
    /// <summary>
    /// Kept index-aligned with m_weakMethodReferences; every insert and removal touches both lists.
    /// </summary>
    private List<WeakReference> m_weakTargetReferences;

    private List<MethodInfo> m_weakMethodReferences;

    private List<WeakReference> WeakTargetReferences
    {
        get
        {
            if (m_weakTargetReferences == null)
            {
                m_weakTargetReferences = new List<WeakReference>(1);
            }
            return m_weakTargetReferences;
        }
    }

    private List<MethodInfo> WeakMethodReferences
    {
        get
        {
            if (m_weakMethodReferences == null)
            {
                m_weakMethodReferences = new List<MethodInfo>(1);
            }
            return m_weakMethodReferences;
        }
    }

    public void Add(Delegate value)
    {
        Remove(value);
        // A static method has no target, so a null entry marks it and Invoke later calls it with a
        // null instance.
        WeakTargetReferences.Add((value.Target != null) ? new WeakReference(value.Target) : null);
        WeakMethodReferences.Add(value.Method);
        GC.KeepAlive(this);
    }

    public void AddFirst(Delegate value)
    {
        Remove(value);
        // Inserting at index 0 makes this handler run before the others, since Invoke walks from
        // the front.
        WeakTargetReferences.Insert(0, (value.Target != null) ? new WeakReference(value.Target) : null);
        WeakMethodReferences.Insert(0, value.Method);
        GC.KeepAlive(this);
    }

    public void Remove(Delegate value)
    {
        if (m_weakTargetReferences != null)
        {
            // Walks backward so RemoveAt does not shift entries still to be visited. A match needs
            // the same target reference and the same method. Only the first match found from the
            // end is removed, and dead entries met along the way are pruned.
            for (int index = m_weakTargetReferences.Count - 1; index >= 0; index--)
            {
                if (m_weakTargetReferences[index] == null)
                {
                    if (value.Target != null || value.Method != m_weakMethodReferences[index])
                    {
                        continue;
                    }
                }
                else
                {
                    object target = m_weakTargetReferences[index].Target;
                    if (target == null)
                    {
                        m_weakTargetReferences.RemoveAt(index);
                        m_weakMethodReferences.RemoveAt(index);
                        continue;
                    }
                    if (target != value.Target || value.Method != m_weakMethodReferences[index])
                    {
                        continue;
                    }
                }
                m_weakTargetReferences.RemoveAt(index);
                m_weakMethodReferences.RemoveAt(index);
                GC.KeepAlive(this);
                return;
            }
        }
        GC.KeepAlive(this);
    }

    public void Clear()
    {
        m_weakTargetReferences?.Clear();
        m_weakMethodReferences?.Clear();
        GC.KeepAlive(this);
    }

    public void Invoke(params object[] args)
    {
        if (m_weakTargetReferences != null)
        {
            for (int index = m_weakTargetReferences.Count - 1; index >= 0; index--)
            {
                // Static entries, stored as null, are never pruned.
                if (m_weakTargetReferences[index] != null)
                {
                    if (m_weakTargetReferences[index].Target == null)
                    {
                        m_weakTargetReferences.RemoveAt(index);
                        m_weakMethodReferences.RemoveAt(index);
                    }
                }
            }
            // Snapshots both lists so that handlers which add or remove subscriptions during the
            // call do not disturb this loop.
            WeakReference[] targets = m_weakTargetReferences.ToArray();
            MethodInfo[] methods = m_weakMethodReferences.ToArray();
            int count = targets.Length;
            for (int i = 0; i < count; i++)
            {
                WeakReference weakReference = targets[i];
                if (weakReference == null)
                {
                    methods[i].Invoke(null, args);
                    continue;
                }
                object target = weakReference.Target;
                if (target != null)
                {
                    // A target collected after pruning reads as null here, and its handler is
                    // skipped for this call.
                    methods[i].Invoke(target, args);
                }
            }
        }
        GC.KeepAlive(this);
    }

    public void Invoke(object sender, EventArgs args)
    {
        if (m_weakTargetReferences != null)
        {
            for (int index = m_weakTargetReferences.Count - 1; index >= 0; index--)
            {
                if (m_weakTargetReferences[index] != null)
                {
                    if (m_weakTargetReferences[index].Target == null)
                    {
                        m_weakTargetReferences.RemoveAt(index);
                        m_weakMethodReferences.RemoveAt(index);
                    }
                }
            }
            WeakReference[] targets = m_weakTargetReferences.ToArray();
            MethodInfo[] methods = m_weakMethodReferences.ToArray();
            int count = targets.Length;
            for (int i = 0; i < count; i++)
            {
                WeakReference weakReference = targets[i];
                if (weakReference == null)
                {
                    methods[i].Invoke(null, new object[2] { sender, args });
                    continue;
                }
                object target = weakReference.Target;
                // As in the params overload, a target collected after pruning is skipped for this
                // call.
                if (target != null)
                {
                    methods[i].Invoke(target, new object[2] { sender, args });
                }
            }
        }
        GC.KeepAlive(this);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static implicit operator bool(WeakMulticastDelegate wmd)
    {
        // True when at least one method is registered, counting collected targets not yet pruned;
        // false when no handler was ever added.
        return wmd.m_weakMethodReferences?.Count > 0;
    }
}
