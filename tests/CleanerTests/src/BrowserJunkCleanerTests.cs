/*
 * Checks CIFileClass, the browser junk component, by making files in the cache, cookie and history
 * folders under LOCALAPPDATA, scanning with a category mask and cleaning. Every test goes through
 * Scan or Clean, which reset the shared ManualResetEvent, start the operation and wait. Both
 * finish handlers set that event and record whether the run ended aborted. Between a scan and a
 * clean, a test can pick an entry with FileNum and untick it with IsDelete. Afterwards FilesCount,
 * FilePath and CommonSize describe the entries that are left.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BrowserJunkCleaner;
using Xunit;

namespace CleanerTests
{
    /// <summary>
    /// CIFileClass with handlers subscribed the way BrowserJunkCleanerTest's Form1 subscribes them.
    /// </summary>
    public class BrowserJunkCleanerTests
    {
        private readonly CIFile m_Junk = new CIFileClass();
        private readonly List<string> m_Listed = new List<string>();
        private readonly List<int> m_Errors = new List<int>();
        private readonly List<int> m_Progress = new List<int>();
        private readonly ManualResetEvent m_Finished = new ManualResetEvent(false);
        /// <summary>
        /// Written by whichever finish event fired last, and read only after the wait.
        /// </summary>
        private bool m_Aborted;
        private string m_Cache, m_Cookies, m_History;

        public BrowserJunkCleanerTests()
        {
            m_Cache = Host.Folder("LOCALAPPDATA", "Microsoft", "Windows", "INetCache");
            m_Cookies = Host.Folder("LOCALAPPDATA", "Microsoft", "Windows", "INetCookies");
            m_History = Host.Folder("LOCALAPPDATA", "Microsoft", "Windows", "History");
            m_Junk.OnError += error => m_Errors.Add(error);
            // The handler reads FileNum, FilePath and FileSize while the event is raised, so each
            // line describes the entry just found, as in "0*path, 3".
            m_Junk.OnScaningItemChanged += (name, category) => m_Listed.Add(m_Junk.FileNum + "*" + m_Junk.FilePath + ", " + m_Junk.FileSize);
            m_Junk.OnScanFinish += isAbort => { m_Aborted = isAbort; m_Finished.Set(); };
            m_Junk.OnCleanProgress += progress => m_Progress.Add(progress);
            m_Junk.OnCleanFinish += isAbort => { m_Aborted = isAbort; m_Finished.Set(); };
        }

        private void Scan(int mask)
        {
            // Called before every scan; the second scan in MaskChoosesTheCategoriesSearched
            // expects FilesCount 0, with nothing carried over from the first scan.
            m_Junk.ClearParams();
            m_Junk.cleanModeMask = mask;
            // A ManualResetEvent stays signalled until it is reset, so without this a later run in
            // the same test would start with the earlier run's signal already set.
            m_Finished.Reset();
            m_Junk.ScaningStart();
            Host.Wait(m_Finished);
        }

        private void Clean()
        {
            m_Finished.Reset();
            m_Junk.CleaningStart();
            Host.Wait(m_Finished);
        }

        [Fact]
        public void ScanListsEachFileOfTheTickedCategories()
        {
            string cache = Host.File(m_Cache, "sub/page.htm", 3);
            string cookie = Host.File(m_Cookies, "c.txt", 5);
            string history = Host.File(m_History, "h.dat", 7);
            // Bits 8, 16 and 32 pick the cache, cookie and history folders. With all three, the
            // files are listed in that order with indexes 0 to 2, each with the size given to
            // Host.File, and CommonSize is 3 + 5 + 7 = 15.
            Scan(8 + 16 + 32 + 1);
            Assert.False(m_Aborted);
            Assert.Equal(new[] { "0*" + cache + ", 3", "1*" + cookie + ", 5", "2*" + history + ", 7" }, m_Listed);
            Assert.Equal(3u, m_Junk.FilesCount);
            Assert.Equal(15ul, m_Junk.CommonSize);
        }

        [Fact]
        public void TickingTheSelectedEntryInTheFormSetsItsDeleteFlag()
        {
            string kept = Host.File(m_Cache, "kept.htm");
            using (BrowserJunkCleanerTest.Form1 form = new BrowserJunkCleanerTest.Form1())
            {
                // Form1 owns its own CIFile in m_Junk, so that instance's finish events must also
                // set the test's event before it goes to Host.UntickTheSelectedEntryAndFix.
                form.m_Junk.OnScanFinish += isAbort => m_Finished.Set();
                form.m_Junk.OnCleanFinish += isAbort => m_Finished.Set();
                Host.UntickTheSelectedEntryAndFix(form, m_Finished, kept);
            }
            Assert.True(File.Exists(kept));
        }

        [Fact]
        public void MaskChoosesTheCategoriesSearched()
        {
            Host.File(m_Cache, "a");
            string cookie = Host.File(m_Cookies, "b");
            Host.File(m_History, "c");
            // With 16 alone, only the cookie file is listed; its expected size is 1 because
            // Host.File got no size. With 1 and no category bit, nothing is listed.
            Scan(16 + 1);
            Assert.Equal(new[] { "0*" + cookie + ", 1" }, m_Listed);
            m_Listed.Clear();
            Scan(1);
            Assert.Empty(m_Listed);
            Assert.Equal(0u, m_Junk.FilesCount);
        }

        [Fact]
        public void CleanRemovesTheTickedFilesAndKeepsTheOthers()
        {
            string kept = Host.File(m_Cache, "kept", 10);
            string removed = Host.File(m_Cookies, "removed", 20);
            Scan(8 + 16 + 1);
            // Entry 0 is the cache file, since cache files are listed first. Clearing IsDelete
            // keeps it, and after the clean the list holds only that entry, so FilePath at 0 is
            // kept and CommonSize is 10.
            m_Junk.FileNum = 0;
            m_Junk.IsDelete = false;
            Clean();
            Assert.False(m_Aborted);
            Assert.True(File.Exists(kept));
            Assert.False(File.Exists(removed));
            // A clean that runs to the end reports 100 as its last progress value.
            Assert.Equal(100, m_Progress[m_Progress.Count - 1]);
            Assert.Equal(1u, m_Junk.FilesCount);
            m_Junk.FileNum = 0;
            Assert.Equal(kept, m_Junk.FilePath);
            Assert.Equal(10ul, m_Junk.CommonSize);
        }

        [Fact]
        public void RecycleBinOptionRemovesTheFiles()
        {
            string file = Host.File(m_History, "h");
            // The low bit is 2 here instead of 1; the history file still ends up gone and the list
            // empty.
            Scan(32 + 2);
            Clean();
            Assert.False(File.Exists(file));
            Assert.Equal(0u, m_Junk.FilesCount);
        }

        [Fact]
        public void StopEndsAScanAsAborted()
        {
            Host.File(m_Cache, "1");
            Host.File(m_Cache, "2");
            // Aborting from inside the first item event stops the scan after one of the two cache
            // files, so FilesCount is 1.
            m_Junk.OnScaningItemChanged += (name, category) => m_Junk.ScaningAbort();
            Scan(8 + 1);
            Assert.True(m_Aborted);
            Assert.Equal(1u, m_Junk.FilesCount);
        }

        [Fact]
        public void StopEndsACleanAsAbortedAndLeavesWhatWasNotReached()
        {
            Host.File(m_Cache, "1");
            Host.File(m_Cache, "2");
            Scan(8 + 1);
            // Subscribed only after the scan, so only the clean aborts; one of the two files is
            // reached and one entry stays listed.
            m_Junk.OnCleaningItemChanged += (name, category) => m_Junk.CleaningAbort();
            Clean();
            Assert.True(m_Aborted);
            Assert.Equal(1u, m_Junk.FilesCount);
        }

        [Fact]
        public void FilesThatCannotBeRemovedRaiseOneDeleteErrorAndTheRestAreRemoved()
        {
            string first = Host.File(m_Cache, "1");
            string removable = Host.File(m_Cache, "2");
            string second = Host.File(m_Cache, "3");
            Scan(8 + 1);
            // After the scan, files 1 and 3 are replaced by folders at the same paths, so deleting
            // them as files fails. The test expects a single error 4 for both, file 2 still
            // removed, and the two failed entries left in the list.
            foreach (string path in new[] { first, second })
            {
                File.Delete(path);
                Directory.CreateDirectory(path);
            }
            Clean();
            Assert.Equal(new[] { 4 }, m_Errors);
            Assert.False(File.Exists(removable));
            Assert.Equal(2u, m_Junk.FilesCount);
        }
    }
}
