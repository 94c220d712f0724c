using Jaltevio.System;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
	/// <summary>
	/// Provides settings for application behaviour.
	/// </summary>
	public interface ISettingsCollectionItem : ISerializable
	{
		LIString Description
		{
			get;
		}
		LIString Category
		{
			get;
		}
		bool Visible
		{
			get;
		}
		/// <summary>
		/// Step is the stage of application for the setting; its meaning is left to each
		/// implementation.
		/// </summary>
		void Apply(int step);
	}
}
