/*
 * Checks CSecureEraserClass on files and folders made under the D folder of WINHOST. Handlers
 * write each event as a line into m_Events, except OnCleaningFinish, which records the abort flag
 * and sets the ManualResetEvent that Erase waits on. Items are queued with AddFile and AddFolder,
 * removed with DeleteItem or ClearAllList, and erased by CleaningStart with a pass count. The
 * tests then check which paths remain and which events came in what order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SecureEraser;
using Xunit;

namespace CleanerTests
{
    /// <summary>
    /// CSecureEraserClass with subscribed handlers, on files that the tests make.
    /// </summary>
    public class SecureEraserTests
    {
        private readonly CSecureEraser m_Eraser = new CSecureEraserClass();
        private readonly string m_Dir = Host.Folder("WINHOST", "D", "SecureEraserTests");
        private readonly List<string> m_Events = new List<string>();
        private readonly ManualResetEvent m_Finished = new ManualResetEvent(false);
        private bool m_Aborted;

        public SecureEraserTests()
        {
            m_Eraser.OnError += error => m_Events.Add("OnError " + error);
            m_Eraser.OnProgress += (itemName, progress) => m_Events.Add("OnProgress " + Path.GetFileName(itemName) + " " + progress);
            m_Eraser.OnAddItemFinished += index => m_Events.Add("OnAddItemFinished " + index);
            m_Eraser.OnDeleteItemFinished += () => m_Events.Add("OnDeleteItemFinished");
            m_Eraser.OnClearAll += () => m_Events.Add("OnClearAll");
            m_Eraser.OnCleaningFinish += abort => { m_Aborted = abort; m_Finished.Set(); };
        }

        private void Erase(uint passes)
        {
            m_Events.Clear();
            m_Finished.Reset();
            m_Eraser.CleaningStart(passes);
            Host.Wait(m_Finished);
        }

        /// <summary>
        /// A second name for the file, through which its blocks can still be read after the
        /// eraser has deleted it.
        /// </summary>
        private string HardLink(string file)
        {
            string link = Path.Combine(m_Dir, Path.GetFileName(file) + ".link");
            // Runs ln and waits for it to exit, so the link exists before the file is queued for
            // erasing.
            Process.Start("ln", "\"" + file + "\" \"" + link + "\"").WaitForExit();
            return link;
        }

        [Fact]
        public void AddingReportsTheIndexForTheCallThatEndsABatch()
        {
            // A true second argument raises nothing; false raises OnAddItemFinished with the index
            // of the item just added, which is 1 for the folder and 2 for b.
            m_Eraser.AddFile(Host.File(m_Dir, "a"), true);
            m_Eraser.AddFolder(Host.Folder("WINHOST", "D", "SecureEraserTests", "folder"), false);
            m_Eraser.AddFile(Host.File(m_Dir, "b"), false);
            Assert.Equal(new[] { "OnAddItemFinished 1", "OnAddItemFinished 2" }, m_Events);
        }

        [Fact]
        public void DeletedAndClearedItemsAreNotErased()
        {
            string kept = Host.File(m_Dir, "kept");
            string erased = Host.File(m_Dir, "erased");
            m_Eraser.AddFile(kept, true);
            m_Eraser.AddFile(erased, false);
            // Index 0 is kept, the first item added, so only erased is erased.
            m_Eraser.DeleteItem(0, false);
            Assert.Equal("OnDeleteItemFinished", m_Events[m_Events.Count - 1]);
            Erase(1);
            Assert.True(File.Exists(kept));
            Assert.False(File.Exists(erased));
            m_Eraser.AddFile(kept, false);
            // ClearAllList empties the queue, so the second erase leaves kept in place.
            m_Eraser.ClearAllList();
            Assert.Equal("OnClearAll", m_Events[m_Events.Count - 1]);
            Erase(1);
            Assert.True(File.Exists(kept));
        }

        [Fact]
        public void EraseOverwritesEachFileBeforeDeletingItThenTheFolders()
        {
            string folder = Host.Folder("WINHOST", "D", "SecureEraserTests", "folder");
            string inFolder = Host.File(folder, "sub/secret.txt", 100000);
            string file = Host.File(m_Dir, "secret.doc", 1000);
            string[] links = { HardLink(inFolder), HardLink(file) };
            m_Eraser.AddFolder(folder, true);
            m_Eraser.AddFile(file, false);
            // Zero passes. The folder was added first, but the file is erased first: with two
            // items, progress reads 50 after secret.doc and 100 after the folder.
            Erase(0);
            Assert.False(m_Aborted);
            Assert.Equal(new[] { "OnProgress secret.doc 50", "OnProgress folder 100" }, m_Events);
            Assert.False(File.Exists(file));
            Assert.False(Directory.Exists(folder));
            // Each link must still read a nonzero byte after the zero-pass erase.
            foreach (string link in links)
                Assert.Contains(File.ReadAllBytes(link), b => b != 0);
            // The queue is empty after the first run, so a second erase adds no line to m_Events.
            Erase(3);
            Assert.Empty(m_Events);
        }

        [Fact]
        public void AbortLeavesWhatWasNotReached()
        {
            string first = Host.File(m_Dir, "first");
            string second = Host.File(m_Dir, "second");
            m_Eraser.AddFile(first, true);
            m_Eraser.AddFile(second, false);
            // Aborting at the first progress event stops after first, leaving second on disk.
            m_Eraser.OnProgress += (itemName, progress) => m_Eraser.CleaningAbort();
            Erase(1);
            Assert.True(m_Aborted);
            Assert.False(File.Exists(first));
            Assert.True(File.Exists(second));
        }

        [Fact]
        public void MissingPathsAndFilesThatCannotBeErasedRaiseErrorsAndTheRestGoesOn()
        {
            // A missing path fails at once, while it is being added, with OnError 1.
            m_Eraser.AddFile(Path.Combine(m_Dir, "missing"), false);
            Assert.Equal(new[] { "OnError 1" }, m_Events);
            string gone = Host.File(m_Dir, "gone");
            string erased = Host.File(m_Dir, "erased");
            m_Eraser.AddFile(gone, true);
            m_Eraser.AddFile(erased, false);
            // gone is deleted after it was queued, so the erase itself raises OnError 4 and still
            // goes on to erase the next item.
            File.Delete(gone);
            Erase(1);
            Assert.Contains("OnError 4", m_Events);
            Assert.False(File.Exists(erased));
        }
    }
}
