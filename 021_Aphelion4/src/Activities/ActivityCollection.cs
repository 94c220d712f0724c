namespace Aphelion4.Activities
{
	/**
	*	Represents a collection of activities in Aphelion
	**/
	public class ActivityCollection : Jaltevio.System.Collections.Generic.StrongCollection<Activity>
	{
		/**
		*	Locate the activity with a given localized name.  This name must match
		* the activity name used for XML storage.
		**/
		public Activity this[ Jaltevio.System.LIString name ]
		{
			get
			{
				// Linear search that returns the first match; duplicate names make later
				// activities unreachable through this indexer, and null is returned when nothing
				// matches.
				foreach ( Activity activity in this )
					if ( activity.Name == name )
						return activity;
				return null;
			}
		}
		
		/**
		*	Locate the activity with a given localized name.  This name must match
		* the activity name used for XML storage.
		**/
		public Activity this[ string name ]
		{
			get
			{
				// Compares against the default localized text, so lookups by string are
				// independent of the current UI language.
				foreach ( Activity activity in this )
					if ( activity.Name.DefaultLocalizedString == name )
						return activity;
				return null;
			}
		}

		public T Find<T>() where T : class
		{
			// The exact runtime type must match; a subclass of T is not found, and null is
			// returned when no activity has that type.
			foreach( Activity activity in this )
				if ( activity.GetType() == typeof( T ) )
					return activity as T;

			return null;
		}
	}
}
