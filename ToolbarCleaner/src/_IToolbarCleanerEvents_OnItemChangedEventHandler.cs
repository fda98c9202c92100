/*
 * Handler type receiving the unsigned index passed to OnItemChanged.
 */
using System.Runtime.InteropServices;

namespace ToolbarCleaner
{
	[ComVisible(false)]
	public delegate void _IToolbarCleanerEvents_OnItemChangedEventHandler([In] uint index);
}
