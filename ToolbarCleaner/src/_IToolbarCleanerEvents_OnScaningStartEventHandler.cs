/*
 * Handler type the sink invokes, without arguments, when scanning starts.
 */
using System.Runtime.InteropServices;

namespace ToolbarCleaner
{
	[ComVisible(false)]
	public delegate void _IToolbarCleanerEvents_OnScaningStartEventHandler();
}
