/*
 * Groups PropertyRestore instances so that several members can be changed together and restored by
 * one Clear call. Each Add overload builds a PropertyRestore, which saves the current value, and
 * assigns newValue when one is given, at the moment of the Add. Clear disposes every entry before
 * emptying the collection. Clear(true) first marks every entry as cancelled, so the new values
 * stay.
 */
using System;
using System.Windows.Forms;

using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
	public class PropertyRestoreCollection : StrongCollection<PropertyRestore>
	{
		public void Add (object obj, string propertyName)
		{
			Add (new PropertyRestore (obj, propertyName) );
		}
		
		public void Add (object obj, string propertyName, object newValue)
		{
			Add (new PropertyRestore (obj, propertyName, newValue) );
		}
		
		public void Add (Type type, string propertyName)
		{
			Add (new PropertyRestore (type, propertyName) );
		}
		
		public void Add (Type type, string propertyName, object newValue)
		{
			Add (new PropertyRestore (type, propertyName, newValue) );
		}

        public override void Clear()
        {
            // An exception from one restore leaves the loop before base.Clear, so the later
            // entries are neither restored nor removed.
            foreach (PropertyRestore p in this)
            {
                ((IDisposable) p).Dispose();
            }

			base.Clear();
		}

        public void Clear(bool cancelRestore)
        {
            CancelRestore = cancelRestore;
            Clear();
        }

        public bool CancelRestore
        {
            // Write-only; it reaches only the entries present when it is set.
            set
            {
                foreach (PropertyRestore p in this)
                {
                    p.CancelRestore = value;
                }
            }
        }
	}
}
