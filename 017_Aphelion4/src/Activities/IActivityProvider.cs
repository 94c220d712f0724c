namespace Aphelion4.Activities
{
	public interface IActivityProvider
	{
		/// <summary>
		/// Adds the provider's activities to the application.
		/// </summary>
		void InsertActivities();
	} // interface IActivityProvider
} // namespace Aphelion4.Activities
