/*
 * Returns the first command in a container whose default localized name equals the given string by
 * ordinal comparison, or null when the container is null or nothing matches.
 */
using System;
using Jaltevio.Commands;

namespace Jaltevio.Images.Color.Segmentation
{
    public static class CommandHelper
    {
        public static ICommand GetCommand(ICommandContainer tool, string defaultLocalizedName)
        {
            if (tool == null)
                return null;
            foreach (ICommand command in tool.Commands)
            {
                if (string.Equals(command.Name.DefaultLocalizedString, defaultLocalizedName))
                {
                    return command;
                }
            }
            return null;
        }
    }
}
