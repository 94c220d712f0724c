using System;

namespace Jaltevio.Commands
{
	/// <summary>
	/// Specifies the commands that are excluded from shortcuts.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
	public class ExcludeFromShortcutsAttribute : Attribute
	{
		/// <summary>
		/// Stays null when the parameterless constructor is used.
		/// </summary>
		private string[] m_excludedCommands;

		public string[] ExcludedCommands
		{
			get
			{
				return m_excludedCommands;
			}
		}

		
		/// <include file='../doc/Scripting/Attributes.xml' path='Functions/ExcludeFromShortcutsDoc/ExcludeFromShortcutsConstructor' />
		public ExcludeFromShortcutsAttribute(string[] excludedCommands)
		{
			// Stored by reference.
			m_excludedCommands = excludedCommands;
		}

		/// <include file='../doc/Scripting/Attributes.xml' path='Functions/ExcludeFromShortcutsDoc/ExcludeFromShortcutsConstructor2' />
		public ExcludeFromShortcutsAttribute()
		{
		}
	}
}
