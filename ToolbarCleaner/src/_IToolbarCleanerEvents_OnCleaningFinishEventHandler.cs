/*
 * Handler type the sink invokes when cleaning finishes, receiving the Abort flag.
 */
using System.Runtime.InteropServices;

namespace ToolbarCleaner
{
	[ComVisible(false)]
	public delegate void _IToolbarCleanerEvents_OnCleaningFinishEventHandler([In] bool Abort);
}
