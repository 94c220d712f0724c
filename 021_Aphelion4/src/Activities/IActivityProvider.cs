using Aphelion4.Activities;

namespace Aphelion4.Activities
{
	/// <summary>
	/// 	Defines a container for <see cref="Activities"/> objects.
	/// 	Classes implementing <see cref="IActivityProvider"/> can add themselves (or other objects) in the <see cref="ActivityCollection"/>
	/// 	to extend the application.
	/// </summary>
	public
	interface IActivityProvider
	{
		/// <summary>
		/// Called so the provider can add its activities to the activity collection.
		/// </summary>
		void InsertActivities();
	}
}
