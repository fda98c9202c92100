/*
 * Handler type receiving the integer error code passed to OnError.
 */
using System.Runtime.InteropServices;

namespace ToolbarCleaner
{
	[ComVisible(false)]
	public delegate void _IToolbarCleanerEvents_OnErrorEventHandler([In] int error);
}
