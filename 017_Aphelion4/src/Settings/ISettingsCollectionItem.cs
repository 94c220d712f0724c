using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Serialization.Xml;

namespace Aphelion4.Settings
{
	public interface ISettingsCollectionItem: ISerializable
	{
		LIString Description
		{
			get;
		} // interface Description

		LIString Category
		{
			get;
		} // interface Category

		bool Visible
		{
			get;
			// no set since it is affected by the administrator or user mode (only visible if apply)... as well as even less priviledge user
			// should ignore the prohibited visualization of certain items (ie, we should filter out if something wrongly went through
		} // interface Visible

		/// <summary>
		/// Called once for each apply step; the meaning of step depends on the implementation.
		/// </summary>
		void Apply(int step);
		
	} // interface ISettingsCollectionItem
} // namespace Aphelion4.Settings
