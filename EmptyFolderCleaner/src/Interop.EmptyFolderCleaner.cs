/*
 * A COM component that finds empty folders under a set of search folders and deletes the ones a
 * client leaves selected. A client starts and aborts the work through the dispatch interface. It
 * reads results by setting an index property and then reading the path or select property at that
 * index. It receives progress through the event interface. Scan fills a shared list of empty
 * folders with children before their parents, and Clean walks that list and drops each entry it
 * deletes, so a scan has to run before cleaning. Both set the operation code while they run and
 * stop when the shared abort flag is set.
 */
#pragma warning disable CS1591

namespace EmptyFolderCleaner
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Dual interface whose DispIds are the numbers late-bound clients call by, so changing one
    /// breaks those clients; the class repeats ids 1 to 4 on its methods.
    /// </summary>
    [GuidAttribute("931A1177-61F5-4E94-92DE-B6E2A9A7617B")]
    [ComImportAttribute()]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IEmptyFolder
    {
        
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ScaningStart();
        
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ScaningAbort();
        
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void CleaningStart();
        
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void CleaningAbort();

        [DispIdAttribute(5)]
        int operation { get; }

        [DispIdAttribute(6)]
        uint searchFoldersCount { get; }

        [DispIdAttribute(7)]
        uint searchFolderNum { get; set; }

        [DispIdAttribute(8)]
        string searchFolderPath { get; }

        [DispIdAttribute(9)]
        bool searchFolderEnable { get; set; }

        [DispIdAttribute(10)]
        uint emptyFoldersCount { get; }

        /// <summary>
        /// Cursor for emptyFolderPath and emptyFolderSelect: set it first, then read or write those
        /// at that position.
        /// </summary>
        [DispIdAttribute(11)]
        uint emptyFolderNum { get; set; }

        [DispIdAttribute(12)]
        string emptyFolderPath { get; }

        [DispIdAttribute(13)]
        bool emptyFolderSelect { get; set; }
    }
    
    /// <summary>
    /// Pure dispatch event interface; its ids 10 to 70 are numbered apart from IEmptyFolder's.
    /// </summary>
    [GuidAttribute("DB1FF145-0E4C-4B9A-8C9F-97CC6632DF1E")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IEmptyFolderEvents
    {
        
        [DispIdAttribute(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnError([InAttribute()] int error);
        
        /// <summary>
        /// Progress is computed as (i + 1) * 100 / count, so it runs from 1 up to 100.
        /// </summary>
        [DispIdAttribute(20)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnProgress([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string itemName, [InAttribute()] int Progress);
        
        /// <summary>
        /// During a scan index is the new entry's position in the list; during cleaning it is the
        /// position in the snapshot taken at the start.
        /// </summary>
        [DispIdAttribute(30)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnItemChanged([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string itemName, [InAttribute()] int index);
        
        [DispIdAttribute(40)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnScaningStart();
        
        /// <summary>
        /// Abort is the abort flag at the moment the operation ended, so true means it stopped
        /// early.
        /// </summary>
        [DispIdAttribute(50)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnScaningFinish([InAttribute()] bool Abort);
        
        [DispIdAttribute(60)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnCleaningStart();
        
        [DispIdAttribute(70)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnCleaningFinish([InAttribute()] bool Abort);
    }
    
    /// <summary>
    /// The source interface list is null-separated and ends with two nulls.
    /// </summary>
    [ComSourceInterfacesAttribute("EmptyFolderCleaner._IEmptyFolderEvents\0\0")]
    [GuidAttribute("4B62B8C9-3E42-4FE3-A1BD-9E71B07E1B07")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class CEmptyFolderClass : CleanerComponents.Component<_IEmptyFolderEvents>, IEmptyFolder, CEmptyFolder, _IEmptyFolderEvents_Event
    {
        
        [DispIdAttribute(1)]
        public virtual void ScaningStart()
        {
            Run(Scan);
        }
        
        [DispIdAttribute(2)]
        public virtual void ScaningAbort()
        {
            // Both abort methods set the same flag, so either one stops whichever of scan or clean
            // is running.
            m_Abort = true;
        }
        
        [DispIdAttribute(3)]
        public virtual void CleaningStart()
        {
            Run(Clean);
        }
        
        [DispIdAttribute(4)]
        public virtual void CleaningAbort()
        {
            m_Abort = true;
        }

        /// <summary>
        /// An empty folder found by the scan; cleaning removes it while Select is set.
        /// </summary>
        private sealed class EmptyFolder
        {
            public string Path;
            /// <summary>
            /// Defaults to true, so after a scan every found folder is marked for removal until a
            /// client clears it.
            /// </summary>
            public bool Select = true;
        }

        private readonly CleanerComponents.SearchFolders m_SearchFolders = new CleanerComponents.SearchFolders();
        private readonly List<EmptyFolder> m_EmptyFolders = new List<EmptyFolder>();

        /// <summary>
        /// 1 while scanning, 2 while cleaning, else 0.
        /// </summary>
        public int operation { get; private set; }

        public uint searchFoldersCount { get { return m_SearchFolders.Count; } }

        public uint searchFolderNum
        {
            get { return m_SearchFolders.Num; }
            set { m_SearchFolders.Num = value; }
        }

        public string searchFolderPath { get { return m_SearchFolders.Path; } }

        public bool searchFolderEnable
        {
            get { return m_SearchFolders.Enable; }
            set { m_SearchFolders.Enable = value; }
        }

        public uint emptyFoldersCount { get { return (uint)m_EmptyFolders.Count; } }

        /// <summary>
        /// Not checked when set; reading emptyFolderPath or emptyFolderSelect with a value at or
        /// past emptyFoldersCount makes the list indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public uint emptyFolderNum { get; set; }

        public string emptyFolderPath { get { return m_EmptyFolders[(int)emptyFolderNum].Path; } }

        public bool emptyFolderSelect
        {
            get { return m_EmptyFolders[(int)emptyFolderNum].Select; }
            set { m_EmptyFolders[(int)emptyFolderNum].Select = value; }
        }

        /// <summary>
        /// Lists every folder under the enabled search folders that holds no file at any depth,
        /// deepest first; the progress counts the folders at the top of each drive.
        /// </summary>
        private void Scan()
        {
            operation = 1;
            Raise("OnScaningStart");
            // Clearing drops the results of an earlier scan so a rescan does not keep stale
            // entries.
            m_EmptyFolders.Clear();
            List<DirectoryInfo> tops = new List<DirectoryInfo>();
            // Only the subfolders of each enabled search folder become top entries, so a search
            // folder itself is never listed even when empty.
            foreach (string drive in m_SearchFolders.Enabled())
                tops.AddRange(Folders(new DirectoryInfo(drive)));
            for (int i = 0; i < tops.Count && !m_Abort; i++)
            {
                // With three top folders the progress values are 33, 66 and 100 by integer
                // division; with none, no progress event is raised at all.
                Raise("OnProgress", tops[i].FullName, (i + 1) * 100 / tops.Count);
                ListIfEmpty(tops[i]);
            }
            operation = 0;
            Raise("OnScaningFinish", m_Abort);
        }

        /// <summary>
        /// Lists the empty folders under folder, then folder itself if it is empty, and tells
        /// whether it is. A link, or a folder that cannot be read, counts as not empty.
        /// </summary>
        private bool ListIfEmpty(DirectoryInfo folder)
        {
            // A reparse point such as a junction or symbolic link is never entered, and returning
            // false keeps every folder above it out of the list.
            if (m_Abort || (folder.Attributes & FileAttributes.ReparsePoint) != 0) return false;
            bool empty;
            // An unreadable folder returns false before its subfolders are walked, so nothing
            // below it is listed.
            try { empty = folder.GetFiles().Length == 0; }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { return false; }
            // &= rather than && keeps walking every subfolder after a non-empty one. For example,
            // if A holds B with a file and an empty C, C is still listed while A and B are not.
            foreach (DirectoryInfo sub in Folders(folder))
                empty &= ListIfEmpty(sub);
            // An abort set during the walk keeps a partly checked folder out of the list.
            if (!empty || m_Abort) return false;
            // A folder is added only after all its subfolders, which gives the deepest-first order
            // Clean depends on.
            m_EmptyFolders.Add(new EmptyFolder { Path = folder.FullName });
            Raise("OnItemChanged", folder.FullName, m_EmptyFolders.Count - 1);
            return true;
        }

        private static DirectoryInfo[] Folders(DirectoryInfo folder)
        {
            // A folder that cannot be listed is treated as having no subfolders.
            try { return folder.GetDirectories(); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { return new DirectoryInfo[0]; }
        }

        /// <summary>
        /// Removes the selected folders in the order the scan listed them, deepest first.
        /// </summary>
        private void Clean()
        {
            operation = 2;
            Raise("OnCleaningStart");
            // The loop walks a snapshot because successful deletions remove entries from
            // m_EmptyFolders, which would shift the indices of the list being walked.
            EmptyFolder[] folders = m_EmptyFolders.ToArray();
            bool failed = false;
            for (int i = 0; i < folders.Length && !m_Abort; i++)
            {
                if (folders[i].Select)
                {
                    Raise("OnItemChanged", folders[i].Path, i);
                    try
                    {
                        // Without the recursive flag Directory.Delete removes only an empty
                        // directory. A parent whose deselected child still exists, or that has
                        // gained a file, throws here and stays in the list.
                        Directory.Delete(folders[i].Path);
                        // Removal happens only after a successful delete, so failed entries remain
                        // for a later attempt. Remove matches by reference because EmptyFolder
                        // does not override Equals.
                        m_EmptyFolders.Remove(folders[i]);
                    }
                    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                    {
                        failed = true;
                    }
                }
                // Progress counts every entry, selected or not; four entries give 25, 50, 75 and
                // 100.
                Raise("OnProgress", folders[i].Path, (i + 1) * 100 / folders.Length);
            }
            // Raised once after the loop, however many deletions failed.
            if (failed) Raise("OnError", 4);
            operation = 0;
            Raise("OnCleaningFinish", m_Abort);
        }

        private _IEmptyFolderEvents_Event m_Events;

        /// <summary>
        /// Every event goes through the provider, built on this object as its connection point
        /// container, so the sink helpers carry them.
        /// </summary>
        private _IEmptyFolderEvents_Event Events
        {
            // The provider is built on first use and reused for every later subscription.
            get { return m_Events ?? (m_Events = new _IEmptyFolderEvents_EventProvider(this)); }
        }

        /// <summary>
        /// Each event accessor forwards to the provider, so the subscriber lists live there and not
        /// in this class.
        /// </summary>
        public event _IEmptyFolderEvents_OnErrorEventHandler OnError
        {
            add { Events.OnError += value; }
            remove { Events.OnError -= value; }
        }

        public event _IEmptyFolderEvents_OnProgressEventHandler OnProgress
        {
            add { Events.OnProgress += value; }
            remove { Events.OnProgress -= value; }
        }

        public event _IEmptyFolderEvents_OnItemChangedEventHandler OnItemChanged
        {
            add { Events.OnItemChanged += value; }
            remove { Events.OnItemChanged -= value; }
        }

        public event _IEmptyFolderEvents_OnScaningStartEventHandler OnScaningStart
        {
            add { Events.OnScaningStart += value; }
            remove { Events.OnScaningStart -= value; }
        }

        public event _IEmptyFolderEvents_OnScaningFinishEventHandler OnScaningFinish
        {
            add { Events.OnScaningFinish += value; }
            remove { Events.OnScaningFinish -= value; }
        }

        public event _IEmptyFolderEvents_OnCleaningStartEventHandler OnCleaningStart
        {
            add { Events.OnCleaningStart += value; }
            remove { Events.OnCleaningStart -= value; }
        }

        public event _IEmptyFolderEvents_OnCleaningFinishEventHandler OnCleaningFinish
        {
            add { Events.OnCleaningFinish += value; }
            remove { Events.OnCleaningFinish -= value; }
        }
    }
    
    /// <summary>
    /// Each event method calls its delegate when one is set and does nothing otherwise.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class _IEmptyFolderEvents_SinkHelper : _IEmptyFolderEvents
    {
        public _IEmptyFolderEvents_OnErrorEventHandler m_OnErrorDelegate;
        public _IEmptyFolderEvents_OnProgressEventHandler m_OnProgressDelegate;
        public _IEmptyFolderEvents_OnItemChangedEventHandler m_OnItemChangedDelegate;
        public _IEmptyFolderEvents_OnScaningStartEventHandler m_OnScaningStartDelegate;
        public _IEmptyFolderEvents_OnScaningFinishEventHandler m_OnScaningFinishDelegate;
        public _IEmptyFolderEvents_OnCleaningStartEventHandler m_OnCleaningStartDelegate;
        public _IEmptyFolderEvents_OnCleaningFinishEventHandler m_OnCleaningFinishDelegate;
        /// <summary>
        /// Starts at 0 in the constructor.
        /// </summary>
        public int m_dwCookie;
        
        public void OnError(int error)
        {
            if ((this.m_OnErrorDelegate != null))
            {
                this.m_OnErrorDelegate(error);
                return;
            }
        }
        
        public void OnProgress(string itemName, int progress)
        {
            if ((this.m_OnProgressDelegate != null))
            {
                this.m_OnProgressDelegate(itemName, progress);
                return;
            }
        }
        
        public void OnItemChanged(string itemName, int index)
        {
            if ((this.m_OnItemChangedDelegate != null))
            {
                this.m_OnItemChangedDelegate(itemName, index);
                return;
            }
        }
        
        public void OnScaningStart()
        {
            if ((this.m_OnScaningStartDelegate != null))
            {
                this.m_OnScaningStartDelegate();
                return;
            }
        }
        
        public void OnScaningFinish(bool abort)
        {
            if ((this.m_OnScaningFinishDelegate != null))
            {
                this.m_OnScaningFinishDelegate(abort);
                return;
            }
        }
        
        public void OnCleaningStart()
        {
            if ((this.m_OnCleaningStartDelegate != null))
            {
                this.m_OnCleaningStartDelegate();
                return;
            }
        }
        
        public void OnCleaningFinish(bool abort)
        {
            if ((this.m_OnCleaningFinishDelegate != null))
            {
                this.m_OnCleaningFinishDelegate(abort);
                return;
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly creates sink helpers.
        /// </summary>
        internal _IEmptyFolderEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnErrorDelegate = null;
            this.m_OnProgressDelegate = null;
            this.m_OnItemChangedDelegate = null;
            this.m_OnScaningStartDelegate = null;
            this.m_OnScaningFinishDelegate = null;
            this.m_OnCleaningStartDelegate = null;
            this.m_OnCleaningFinishDelegate = null;
        }
    }
    
    /// <summary>
    /// Not exported to COM; each delegate's parameters match one event method of
    /// _IEmptyFolderEvents so the sink helper can forward the call unchanged.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IEmptyFolderEvents_OnErrorEventHandler([InAttribute()] int error);
    
    [ComVisibleAttribute(false)]
    public delegate void _IEmptyFolderEvents_OnProgressEventHandler([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string itemName, [InAttribute()] int Progress);
    
    [ComVisibleAttribute(false)]
    public delegate void _IEmptyFolderEvents_OnItemChangedEventHandler([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string itemName, [InAttribute()] int index);
    
    [ComVisibleAttribute(false)]
    public delegate void _IEmptyFolderEvents_OnScaningStartEventHandler();
    
    [ComVisibleAttribute(false)]
    public delegate void _IEmptyFolderEvents_OnScaningFinishEventHandler([InAttribute()] bool Abort);
    
    [ComVisibleAttribute(false)]
    public delegate void _IEmptyFolderEvents_OnCleaningStartEventHandler();
    
    [ComVisibleAttribute(false)]
    public delegate void _IEmptyFolderEvents_OnCleaningFinishEventHandler([InAttribute()] bool Abort);
}
#pragma warning restore CS1591
