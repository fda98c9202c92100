/*
 * Finds Internet Explorer toolbar registrations in the registry and deletes them, as a COM object
 * that reports its work through events. ScaningStart hands Scan to Run, and Scan rebuilds
 * m_Toolbars from the registry. CleaningStart hands Clean to Run, and Clean deletes only what is
 * still in m_Toolbars, so a scan has to come first. Both loops check the one m_Abort flag, and
 * their Raise calls use the names of the events declared at the end of the class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace ToolbarCleaner
{
	/// <summary>
	/// The component's coclass, the toolbar cleaner itself.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("ToolbarCleaner._IToolbarCleanerEvents\0\0")]
	[Guid("AAEEC235-3E42-4FE3-A1BD-9E71B07E1BFF")]
	public class CToolbarCleanerClass : CleanerComponents.Component<_IToolbarCleanerEvents>, IToolbarCleaner, CToolbarCleaner, _IToolbarCleanerEvents_Event
	{
		[DispId(1)]
		public virtual void ScaningStart()
		{
			Run(Scan);
		}

		[DispId(2)]
		public virtual void ScaningAbort()
		{
			// The scan and the clean share this flag, and each loop tests it before its next
			// entry, so the entry in progress still finishes.
			m_Abort = true;
		}

		[DispId(3)]
		public virtual void CleaningStart()
		{
			Run(Clean);
		}

		[DispId(4)]
		public virtual void CleaningAbort()
		{
			m_Abort = true;
		}

		/// <summary>
		/// A toolbar entry: a value named by the toolbar's class id under one of the toolbar keys.
		/// </summary>
		private sealed class Toolbar
		{
			public RegistryKey Root;
			public string Key;
			public string Id;
			public string Name;
		}

		private readonly List<Toolbar> m_Toolbars = new List<Toolbar>();

		/// <summary>
		/// Yields every value name under the per-user and the machine toolbar key that parses as a
		/// GUID. The display name is the default value of the matching CLSID key, and it falls back
		/// to the id when that key or value is missing. The iterator is lazy, so registry keys are
		/// opened while the caller enumerates.
		/// </summary>
		private static IEnumerable<Toolbar> Entries()
		{
			Toolbar[] keys =
			{
				new Toolbar { Root = Registry.CurrentUser, Key = @"Software\Microsoft\Internet Explorer\Toolbar\WebBrowser" },
				new Toolbar { Root = Registry.LocalMachine, Key = @"SOFTWARE\Microsoft\Internet Explorer\Toolbar" },
			};
			foreach (Toolbar place in keys)
			{
				using (RegistryKey key = place.Root.OpenSubKey(place.Key))
				{
					// A toolbar key that does not exist is skipped, not treated as an error.
					if (key == null) continue;
					foreach (string id in key.GetValueNames())
					{
						Guid clsid;
						if (!Guid.TryParse(id, out clsid)) continue;
						using (RegistryKey cls = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + id))
						{
							string name = cls == null ? null : cls.GetValue("") as string;
							yield return new Toolbar { Root = place.Root, Key = place.Key, Id = id, Name = name ?? id };
						}
					}
				}
			}
		}

		private void Scan()
		{
			Raise("OnScaningStart");
			m_Toolbars.Clear();
			// The entries are copied into a list first because the count is needed for
			// percentages; with 4 entries, progress runs 25, 50, 75, 100.
			List<Toolbar> found = new List<Toolbar>(Entries());
			for (int i = 0; i < found.Count && !m_Abort; i++)
			{
				m_Toolbars.Add(found[i]);
				Raise("OnItemChanged", (uint)i);
				Raise("OnProgress", found[i].Name, (i + 1) * 100 / found.Count);
			}
			Raise("OnScaningFinish", m_Abort);
		}

		/// <summary>
		/// Removes the entries that the scan found.
		/// </summary>
		private void Clean()
		{
			Raise("OnCleaningStart");
			// A snapshot is needed because successful deletions remove entries from m_Toolbars
			// during the loop.
			Toolbar[] toolbars = m_Toolbars.ToArray();
			bool failed = false;
			for (int i = 0; i < toolbars.Length && !m_Abort; i++)
			{
				try
				{
					// A value already gone makes DeleteValue throw ArgumentException, which counts
					// as a failure and keeps the entry in m_Toolbars.
					using (RegistryKey key = toolbars[i].Root.OpenSubKey(toolbars[i].Key, true))
						key.DeleteValue(toolbars[i].Id);
					m_Toolbars.Remove(toolbars[i]);
				}
				catch (Exception e) when (e is ArgumentException || e is UnauthorizedAccessException || e is SecurityException || e is IOException)
				{
					failed = true;
				}
				// Progress is raised for failed entries too, so it still reaches 100 when nothing
				// is aborted.
				Raise("OnProgress", toolbars[i].Name, (i + 1) * 100 / toolbars.Length);
			}
			// A single error is raised after the loop, however many entries failed.
			if (failed) Raise("OnError", 4);
			Raise("OnCleaningFinish", m_Abort);
		}

		private _IToolbarCleanerEvents_Event m_Events;

		/// <summary>
		/// Every event goes through the provider, built on this object as its connection point
		/// container, so the sink helpers carry them.
		/// </summary>
		private _IToolbarCleanerEvents_Event Events
		{
			// The provider is built on the first add or remove and is then shared by every event
			// accessor below.
			get { return m_Events ?? (m_Events = new _IToolbarCleanerEvents_EventProvider(this)); }
		}

		public event _IToolbarCleanerEvents_OnErrorEventHandler OnError
		{
			add { Events.OnError += value; }
			remove { Events.OnError -= value; }
		}

		public event _IToolbarCleanerEvents_OnProgressEventHandler OnProgress
		{
			add { Events.OnProgress += value; }
			remove { Events.OnProgress -= value; }
		}

		public event _IToolbarCleanerEvents_OnItemChangedEventHandler OnItemChanged
		{
			add { Events.OnItemChanged += value; }
			remove { Events.OnItemChanged -= value; }
		}

		public event _IToolbarCleanerEvents_OnScaningStartEventHandler OnScaningStart
		{
			add { Events.OnScaningStart += value; }
			remove { Events.OnScaningStart -= value; }
		}

		public event _IToolbarCleanerEvents_OnScaningFinishEventHandler OnScaningFinish
		{
			add { Events.OnScaningFinish += value; }
			remove { Events.OnScaningFinish -= value; }
		}

		public event _IToolbarCleanerEvents_OnCleaningStartEventHandler OnCleaningStart
		{
			add { Events.OnCleaningStart += value; }
			remove { Events.OnCleaningStart -= value; }
		}

		public event _IToolbarCleanerEvents_OnCleaningFinishEventHandler OnCleaningFinish
		{
			add { Events.OnCleaningFinish += value; }
			remove { Events.OnCleaningFinish -= value; }
		}
	}
}
