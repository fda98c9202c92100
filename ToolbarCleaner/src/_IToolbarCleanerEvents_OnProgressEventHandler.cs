/*
 * Handler type receiving the item name string and integer progress value from OnProgress.
 */
using System;
using System.Runtime.InteropServices;

namespace ToolbarCleaner
{
	[ComVisible(false)]
	public delegate void _IToolbarCleanerEvents_OnProgressEventHandler([In][MarshalAs(UnmanagedType.BStr)] string itemName, [In] int Progress);
}
