/*
 * Keeps a list of file and folder paths, overwrites each listed file with random bytes for a
 * chosen number of passes, deletes it, and reports each step through a COM event interface.
 * Callers add paths with AddFile or AddFolder, can remove entries by index or clear the list, and
 * then call CleaningStart, which hands Clean to the base component's Run. CleaningAbort sets the
 * shared m_Abort flag, which Clean and Erase check between steps. Events are raised by name
 * through Raise. .NET handlers attach through the class's event accessors, which forward to a
 * lazily built event provider. The sink helper turns each call on the events interface into a call
 * on its matching delegate field.
 */
namespace SecureEraser {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _ISecureEraserEvents_SinkHelper : _ISecureEraserEvents {
        
        public _ISecureEraserEvents_OnErrorEventHandler m_OnErrorDelegate;
        
        public _ISecureEraserEvents_OnProgressEventHandler m_OnProgressDelegate;
        
        public _ISecureEraserEvents_OnAddItemFinishedEventHandler m_OnAddItemFinishedDelegate;
        
        public _ISecureEraserEvents_OnDeleteItemFinishedEventHandler m_OnDeleteItemFinishedDelegate;
        
        public _ISecureEraserEvents_OnClearAllEventHandler m_OnClearAllDelegate;
        
        public _ISecureEraserEvents_OnCleaningStartEventHandler m_OnCleaningStartDelegate;
        
        public _ISecureEraserEvents_OnCleaningFinishEventHandler m_OnCleaningFinishDelegate;
        
        public int m_dwCookie;
        
        /// <summary>
        /// The constructor is internal, so only code in this assembly creates sink helpers, and
        /// every handler starts unset.
        /// </summary>
        internal _ISecureEraserEvents_SinkHelper() {
            m_dwCookie = 0;
            m_OnErrorDelegate = null;
            m_OnProgressDelegate = null;
            m_OnAddItemFinishedDelegate = null;
            m_OnDeleteItemFinishedDelegate = null;
            m_OnClearAllDelegate = null;
            m_OnCleaningStartDelegate = null;
            m_OnCleaningFinishDelegate = null;
        }
        
        /// <summary>
        /// Each handler forwards its arguments unchanged to its delegate and does nothing when no
        /// delegate is attached.
        /// </summary>
        public void OnError(int error) {
            if ((m_OnErrorDelegate != null)) {
                m_OnErrorDelegate(error);
            }
        }
        
        public void OnProgress(string itemName, int progress) {
            if ((m_OnProgressDelegate != null)) {
                m_OnProgressDelegate(itemName, progress);
            }
        }
        
        public void OnAddItemFinished(uint index) {
            if ((m_OnAddItemFinishedDelegate != null)) {
                m_OnAddItemFinishedDelegate(index);
            }
        }
        
        public void OnDeleteItemFinished() {
            if ((m_OnDeleteItemFinishedDelegate != null)) {
                m_OnDeleteItemFinishedDelegate();
            }
        }
        
        public void OnClearAll() {
            if ((m_OnClearAllDelegate != null)) {
                m_OnClearAllDelegate();
            }
        }
        
        public void OnCleaningStart() {
            if ((m_OnCleaningStartDelegate != null)) {
                m_OnCleaningStartDelegate();
            }
        }
        
        public void OnCleaningFinish(bool abort) {
            if ((m_OnCleaningFinishDelegate != null)) {
                m_OnCleaningFinishDelegate(abort);
            }
        }
    }
    
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated; callers
    /// reach the native object only through ISecureEraser and the events interface. The listed
    /// source interface lets the runtime wire the event delegates to the native connection point.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("SecureEraser._ISecureEraserEvents\0\0")]
    [Guid("AAEEC235-3E42-4FE3-A1BD-9E71B07E1BAA")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CSecureEraserClass : CleanerComponents.Component<_ISecureEraserEvents>, ISecureEraser, CSecureEraser, _ISecureEraserEvents_Event {
        
        // Methods
        
        [DispId(1)]
        public virtual void AddFile([MarshalAs(UnmanagedType.BStr)] [In()] string newVal, [In()] bool Multi) {
            // File.Exists is false for a folder, a missing path, an empty string or null, so any
            // of these raises OnError(1) instead of adding an item.
            Add(newVal, false, File.Exists(newVal), Multi);
        }
        
        [DispId(2)]
        public virtual void AddFolder([MarshalAs(UnmanagedType.BStr)] [In()] string newVal, [In()] bool Multi) {
            // Directory.Exists is false for a file path, so a file passed here is rejected the
            // same way.
            Add(newVal, true, Directory.Exists(newVal), Multi);
        }
        
        [DispId(3)]
        public virtual void DeleteItem([In()] uint newVal, [In()] bool Multi) {
            // The uint is cast to int, so an index past the end, or one above int.MaxValue that
            // turns negative, throws ArgumentOutOfRangeException before any event. Later items
            // shift down by one, so deleting a batch from the highest index down keeps the
            // remaining indices valid.
            m_Items.RemoveAt((int)newVal);
            if (!Multi) Raise("OnDeleteItemFinished");
        }
        
        [DispId(4)]
        public virtual void ClearAllList() {
            m_Items.Clear();
            // OnClearAll is raised even when the list was already empty.
            Raise("OnClearAll");
        }
        
        [DispId(5)]
        public virtual void CleaningStart([In()] uint newVal) {
            // A pass count of 0 becomes 1, so each file is overwritten at least once.
            m_Passes = Math.Max(newVal, 1);
            Run(Clean);
        }
        
        [DispId(6)]
        public virtual void CleaningAbort() {
            // This only sets the flag. Clean stops before its next item, so the file being
            // overwritten at that moment is still finished and deleted.
            m_Abort = true;
        }

        /// <summary>
        /// A file or a folder on the list to erase.
        /// </summary>
        private sealed class Item {
            public string Path;
            public bool Folder;
        }

        /// <summary>
        /// Add appends to this list and Clean removes erased items from it. The indices reported by
        /// OnAddItemFinished and taken by DeleteItem are positions in it.
        /// </summary>
        private readonly List<Item> m_Items = new List<Item>();
        private readonly RandomNumberGenerator m_Random = RandomNumberGenerator.Create();
        /// <summary>
        /// CleaningStart sets this and Overwrite reads it; once set it is at least 1.
        /// </summary>
        private uint m_Passes;

        /// <summary>
        /// A path that does not exist raises OnError(1); the call that ends a batch (Multi false)
        /// raises OnAddItemFinished with the index of its item.
        /// </summary>
        private void Add(string path, bool folder, bool exists, bool multi) {
            if (!exists) {
                Raise("OnError", 1);
                return;
            }
            m_Items.Add(new Item { Path = path, Folder = folder });
            // The index is the new last position, so adding to a list of two items reports 2. It
            // can become stale after later deletes or a clean.
            if (!multi) Raise("OnAddItemFinished", (uint)m_Items.Count - 1);
        }

        /// <summary>
        /// Erases the listed files, then the listed folders; what is erased leaves the list.
        /// </summary>
        private void Clean() {
            Raise("OnCleaningStart");
            // OrderBy is stable and sorts false before true, so files come first in list order,
            // followed by folders. Working on this copy lets m_Items shrink during the loop
            // without disturbing it.
            List<Item> items = m_Items.OrderBy(item => item.Folder).ToList();
            bool failed = false;
            for (int i = 0; i < items.Count && !m_Abort; i++) {
                // Progress is raised before the item is erased and counts it as done. With three
                // items the values are 33, 66 and 100, from integer division.
                Raise("OnProgress", items[i].Path, (i + 1) * 100 / items.Count);
                // Remove matches this exact Item instance. If the same file was added twice, the
                // second entry fails because the file is already gone, and that sets failed. A
                // failure after an abort is not counted as an error.
                if (Erase(items[i])) m_Items.Remove(items[i]);
                else if (!m_Abort) failed = true;
            }
            // One OnError(4) covers every failed item; those items stay on the list.
            if (failed) Raise("OnError", 4);
            // An empty list still raises OnCleaningStart and OnCleaningFinish, with no progress
            // events in between.
            Raise("OnCleaningFinish", m_Abort);
        }

        /// <summary>
        /// Returns true only when the item is gone. An IOException or UnauthorizedAccessException,
        /// such as from a missing, locked or read-only file, returns false; other exceptions
        /// propagate into Clean.
        /// </summary>
        private bool Erase(Item item) {
            try {
                if (!item.Folder) {
                    Overwrite(item.Path);
                    File.Delete(item.Path);
                    return true;
                }
                // Files under a folder are handled one at a time, so a failure partway leaves the
                // earlier ones deleted while the folder stays listed.
                foreach (FileInfo file in FilesUnder(item.Path)) {
                    Overwrite(file.FullName);
                    file.Delete();
                }
                // The abort flag is checked only after every file is done. The folder itself is
                // then kept and counts as not erased.
                if (m_Abort) return false;
                Directory.Delete(item.Path, true);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) {
                return false;
            }
        }

        /// <summary>
        /// Writes random bytes over the whole file, once for each pass.
        /// </summary>
        private void Overwrite(string path) {
            // FileMode.Open fails on a missing file instead of creating one. Opening for write
            // only, without truncating, keeps the file's length.
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Write)) {
                byte[] buffer = new byte[65536];
                // Length is read once and no write goes past it, so the file keeps its size.
                long length = stream.Length;
                for (uint pass = 0; pass < m_Passes; pass++) {
                    stream.Position = 0;
                    // For a 100000-byte file, each pass writes 65536 bytes and then 34464. A
                    // zero-length file gets no writes, only the flush.
                    for (long done = 0; done < length; done += buffer.Length) {
                        m_Random.GetBytes(buffer);
                        stream.Write(buffer, 0, (int)Math.Min(buffer.Length, length - done));
                    }
                    // Flush(true) pushes each pass through to the disk before the next pass
                    // rewrites from position 0.
                    stream.Flush(true);
                }
            }
        }

        private _ISecureEraserEvents_Event m_Events;

        /// <summary>
        /// Every event goes through the provider, built on this object as its connection point
        /// container, so the sink helpers carry them.
        /// </summary>
        private _ISecureEraserEvents_Event Events
        {
            get { return m_Events ?? (m_Events = new _ISecureEraserEvents_EventProvider(this)); }
        }

        public event _ISecureEraserEvents_OnErrorEventHandler OnError
        {
            // Each accessor adds or removes the handler on the shared provider, so attaching the
            // first handler builds it.
            add { Events.OnError += value; }
            remove { Events.OnError -= value; }
        }

        public event _ISecureEraserEvents_OnProgressEventHandler OnProgress
        {
            add { Events.OnProgress += value; }
            remove { Events.OnProgress -= value; }
        }

        public event _ISecureEraserEvents_OnAddItemFinishedEventHandler OnAddItemFinished
        {
            add { Events.OnAddItemFinished += value; }
            remove { Events.OnAddItemFinished -= value; }
        }

        public event _ISecureEraserEvents_OnDeleteItemFinishedEventHandler OnDeleteItemFinished
        {
            add { Events.OnDeleteItemFinished += value; }
            remove { Events.OnDeleteItemFinished -= value; }
        }

        public event _ISecureEraserEvents_OnClearAllEventHandler OnClearAll
        {
            add { Events.OnClearAll += value; }
            remove { Events.OnClearAll -= value; }
        }

        public event _ISecureEraserEvents_OnCleaningStartEventHandler OnCleaningStart
        {
            add { Events.OnCleaningStart += value; }
            remove { Events.OnCleaningStart -= value; }
        }

        public event _ISecureEraserEvents_OnCleaningFinishEventHandler OnCleaningFinish
        {
            add { Events.OnCleaningFinish += value; }
            remove { Events.OnCleaningFinish -= value; }
        }
    }
    
    /// <summary>
    /// The dual and dispatchable flags let these methods be reached through the vtable or by
    /// DispId.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    [Guid("AA5987BB-61F5-4E94-92DE-B6E2A9A761AA")]
    [ComImport()]
    public interface ISecureEraser {
        
        // Methods
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void AddFile([MarshalAs(UnmanagedType.BStr)] [In()] string newVal, [In()] bool Multi);
        
        /// <summary>
        /// These DispIds match the ones on the methods of the same names in CSecureEraserClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void AddFolder([MarshalAs(UnmanagedType.BStr)] [In()] string newVal, [In()] bool Multi);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void DeleteItem([In()] uint newVal, [In()] bool Multi);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void ClearAllList();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void CleaningStart([In()] uint newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void CleaningAbort();
    }
    
    /// <summary>
    /// InterfaceIsIDispatch: the native side raises these events by DISPID
    /// through IDispatch::Invoke; each DispId here must match what the component fires, or that
    /// event is silently dropped.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("AA02D3EF-0E4C-4B9A-8C9F-97CC6632DFAA")]
    [ComImport()]
    public interface _ISecureEraserEvents {
        
        // Methods
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void OnError([In()] int error);
        
        /// <summary>
        /// Progress is the 0 to 100 percentage computed in Clean.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void OnProgress([MarshalAs(UnmanagedType.BStr)] [In()] string itemName, [In()] int Progress);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        void OnAddItemFinished([In()] uint index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        void OnDeleteItemFinished();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        void OnClearAll();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        void OnCleaningStart();
        
        /// <summary>
        /// Abort carries the value of m_Abort at the end of Clean.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        void OnCleaningFinish([In()] bool Abort);
    }
    
    /// <summary>
    /// ComVisible(false) keeps the handler types out of COM. Each one mirrors the parameters of the
    /// events interface method of the same name, as the sink helper and event accessors require.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISecureEraserEvents_OnAddItemFinishedEventHandler([In()] uint index);
    
    [ComVisible(false)]
    public delegate void _ISecureEraserEvents_OnCleaningFinishEventHandler([In()] bool Abort);
    
    [ComVisible(false)]
    public delegate void _ISecureEraserEvents_OnCleaningStartEventHandler();
    
    [ComVisible(false)]
    public delegate void _ISecureEraserEvents_OnClearAllEventHandler();
    
    [ComVisible(false)]
    public delegate void _ISecureEraserEvents_OnDeleteItemFinishedEventHandler();
    
    /// <summary>
    /// This component raises 1 for a path that does not exist and 4 when any item failed to erase.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISecureEraserEvents_OnErrorEventHandler([In()] int error);
    
    [ComVisible(false)]
    public delegate void _ISecureEraserEvents_OnProgressEventHandler([MarshalAs(UnmanagedType.BStr)] [In()] string itemName, [In()] int Progress);
}
