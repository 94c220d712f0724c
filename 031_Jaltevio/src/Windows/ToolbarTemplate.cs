/*
 * Command template whose items are grouped under a toolbar prefix.
 */
using Jaltevio.System;
using Jaltevio.Windows;
using Jaltevio.Commands;

namespace Jaltevio.Windows
{
public class ToolbarTemplate : CommandCenter.Template
{
	public ToolbarTemplate(LIString prefix, params Item[] items) : base(prefix, items) {}
}
}
