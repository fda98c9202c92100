/*
 * Handler type the sink invokes when scanning finishes, receiving the Abort flag.
 */
using System.Runtime.InteropServices;

namespace ToolbarCleaner
{
	[ComVisible(false)]
	public delegate void _IToolbarCleanerEvents_OnScaningFinishEventHandler([In] bool Abort);
}
