/*
 * Typed list of activities with three lookups: by localized name, by default localized string, and
 * by exact runtime type, so subclasses of T never match. Each lookup is a linear scan that returns
 * the first match or null.
 */
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Aphelion4.Activities
{
	public class ActivityCollection : StrongCollection<Activity>
	{
		public Activity this[LIString name]
		{
			get
			{
				foreach (Activity a in this)
				{
					if (a.Name == name)
						return a;
				}
				return null;
			}
		}

		public Activity this[string name]
		{
			get
			{
				foreach (Activity a in this)
				{
					if (a.Name.DefaultLocalizedString == name)
						return a;
				}
				return null;
			}
		}

		public T Find<T>() where T : class
		{
			foreach (Activity a in this)
			{
				if (a.GetType() == typeof(T))
					return a as T;
			}
			return null;
		}
	}
}
