using System;
using System.Collections.Generic;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System.Functions.Rules
{
    /// <summary>
    /// The list half of the rule collection: the rules are held here, each change raising the
    /// collection's "ing" event (a handler may deny it by clearing AllowChange) and then its "ed"
    /// event; Apply applies the rules in order.
    /// </summary>
    public partial class RuleCollection
    {
        /// <summary>
        /// Each change sets m_dirty after the list is changed and before the "ed" event. A denied
        /// change leaves the flag as it was.
        /// </summary>
        private List<IRule> m_items = new List<IRule>();

        public virtual int Count
        {
            get { return m_items.Count; }
        }

        public virtual IRule this[int index]
        {
            get
            {
                return m_items[index];
            }
            set
            {
                // The previous rule is read first, so a bad index throws before any event.
                IRule previous = m_items[index];
                CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, (long)index, value, previous);
                raise_ItemChanging(this, e);
                if (e.AllowChange == false)
                {
                    throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item modification denied: {0}"), e.DenialDescription));
                }
                m_items[index] = value;
                m_dirty = true;
                e.EventType = CollectionEventTypeEnum.cetItemChanged;
                raise_ItemChanged(this, e);
            }
        }

        public virtual int IndexOf(IRule item)
        {
            return m_items.IndexOf(item);
        }

        public virtual bool Contains(IRule item)
        {
            return m_items.Contains(item);
        }

        public virtual void Add(IRule item)
        {
            // Add inserts at Count, so the events carry the new last position.
            Insert(m_items.Count, item);
        }

        public virtual void Insert(int index, IRule item)
        {
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, (long)index, item);
            raise_ItemAdding(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item insertion denied: {0}"), e.DenialDescription));
            }
            m_items.Insert(index, item);
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetItemAdded;
            raise_ItemAdded(this, e);
        }

        public virtual bool Remove(IRule item)
        {
            int index = m_items.IndexOf(item);
            if (index < 0)
            {
                return false;
            }
            RemoveAt(index);
            return true;
        }

        public virtual void RemoveAt(int index)
        {
            IRule item = m_items[index];
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, (long)index, item);
            raise_ItemRemoving(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item removal denied: {0}"), e.DenialDescription));
            }
            m_items.RemoveAt(index);
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetItemRemoved;
            raise_ItemRemoved(this, e);
        }

        public virtual void Clear()
        {
            // An empty collection returns without events and without marking itself dirty.
            if (m_items.Count == 0)
            {
                return;
            }
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetClearing);
            raise_Clearing(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection clearing denied: {0}"), e.DenialDescription));
            }
            m_items.Clear();
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetCleared;
            raise_Cleared(this, e);
        }

        /// <summary>
        /// Applies the rules in order and gathers the errors they report; without checkAll it stops
        /// at the first rule that fails.
        /// </summary>
        public virtual bool Apply(object[] args, ref Pair<int, string>[] errors, bool checkAll)
        {
            // Gathers the errors of every rule that runs, in rule order.
            List<Pair<int, string>> all = new List<Pair<int, string>>();
            bool passed = true;
            // With no rules, Apply returns true and an empty errors array.
            foreach (IRule rule in m_items)
            {
                // Each rule starts from null, so a rule that reports nothing adds nothing.
                Pair<int, string>[] ruleErrors = null;
                // Errors are gathered whether the rule passed or failed. Once one rule fails, the
                // result stays false.
                if (!rule.Apply(args, ref ruleErrors))
                {
                    passed = false;
                }
                if (ruleErrors != null)
                {
                    all.AddRange(ruleErrors);
                }
                // Without checkAll the loop stops after the first failing rule, but that rule's
                // errors are already gathered. If rule A passes and B fails with 2 errors, C never
                // runs, errors holds A's and B's, and the result is false.
                if (!passed && !checkAll)
                {
                    break;
                }
            }
            // Whatever errors held on entry is replaced, with an empty array when no rule reported
            // anything.
            errors = all.ToArray();
            return passed;
        }
    }
}
