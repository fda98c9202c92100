/*
 * Checks CJunkFileClass, the system junk component. It works against files placed in the temp,
 * Recent, crash dump, WER, log, shortcut, restore point and thumbnail cache folders, and on the D
 * folder of WINHOST, which the constructor leaves as the only enabled search folder. Scan clears
 * the parameters, adds each filename pattern, sets the clean and search masks, clears m_Listed and
 * waits for the finish event; Clean waits the same way. m_Listed maps each listed path to the
 * category reported with it, so each test compares paths and categories against the files it made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SystemJunkCleaner;
using Xunit;

namespace CleanerTests
{
    /// <summary>
    /// CJunkFileClass with handlers subscribed the way SystemJunkCleanerTest's Form1 subscribes
    /// them, on the stand-in's folders and its D drive.
    /// </summary>
    public class SystemJunkCleanerTests
    {
        private readonly CJunkFileClass m_Junk = new CJunkFileClass();
        /// <summary>
        /// Category of each listed file, by path.
        /// </summary>
        private readonly Dictionary<string, int> m_Listed = new Dictionary<string, int>();
        private readonly List<int> m_Errors = new List<int>();
        private readonly ManualResetEvent m_Finished = new ManualResetEvent(false);
        private readonly string m_Drive = Host.Folder("WINHOST", "D", "SystemJunkCleanerTests");
        private bool m_Aborted;

        public SystemJunkCleanerTests()
        {
            m_Junk.OnError += error => m_Errors.Add(error);
            // Keyed by the component's current FilePath, so a path listed twice keeps the last
            // category.
            m_Junk.OnScaningItemChanged += (name, category) => m_Listed[m_Junk.FilePath] = category;
            m_Junk.OnScanFinish += isAbort => { m_Aborted = isAbort; m_Finished.Set(); };
            m_Junk.OnCleanFinish += isAbort => { m_Aborted = isAbort; m_Finished.Set(); };
            // Only the search folder whose path is exactly WINHOST/D stays enabled, so pattern
            // scans walk no other drive.
            string drive = Path.Combine(Environment.GetEnvironmentVariable("WINHOST"), "D");
            for (uint i = 0; i < m_Junk.searchFoldersCount; i++)
            {
                m_Junk.searchFolderNum = i;
                m_Junk.searchFolderEnable = m_Junk.searchFolderPath == drive;
            }
        }

        private void Scan(int cleanModeMask, int searchModeMask = 0, params string[] patterns)
        {
            m_Junk.ClearParams();
            // Each assignment adds a pattern: with "*.tmp" and "~*.*", both build.tmp and
            // ~lock.docx are listed.
            foreach (string pattern in patterns) m_Junk.searchFileExtentionPath = pattern;
            m_Junk.cleanModeMask = cleanModeMask;
            m_Junk.searchModeMask = searchModeMask;
            m_Listed.Clear();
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

        /// <summary>
        /// A junk file of each category that the designer's defaults tick, by its mask bit.
        /// </summary>
        private Dictionary<string, int> JunkOfEachDefaultCategory()
        {
            string restore = Host.Folder("windir", "..", "System Volume Information");
            Dictionary<string, int> junk = new Dictionary<string, int>
            {
                { Host.File(Path.Combine(Path.GetTempPath(), "SystemJunkCleanerTests"), "user.tmp"), 8 },
                { Host.File(Host.Folder("windir", "Temp", "SystemJunkCleanerTests"), "windows.tmp"), 8 },
                { Host.File(Host.Folder("APPDATA", "Microsoft", "Windows", "Recent"), "doc.lnk"), 16 },
                { Host.File(Host.Folder("LOCALAPPDATA", "CrashDumps"), "app.dmp"), 32 },
                { Host.File(Host.Folder("LOCALAPPDATA", "Microsoft", "Windows", "WER"), "ReportQueue/report.wer"), 32 },
                { Host.File(Host.Folder("windir", "Logs"), "CBS/CBS.log"), 64 },
                { Host.File(Host.Folder("APPDATA", "Microsoft", "Windows", "Network Shortcuts"), "share.lnk"), 256 },
                { Host.File(Host.Folder("APPDATA", "Microsoft", "Windows", "Printer Shortcuts"), "printer.lnk"), 512 },
                { Host.File(restore, "RP1/change.log"), 2048 },
            };
            Host.File(restore, "RP2/change.log");
            // Set after RP1's file is written, since writing into a folder moves its last-write
            // time. The scan must list RP1's file under 2048 and nothing from the newer RP2.
            Directory.SetLastWriteTimeUtc(Path.Combine(restore, "RP1"), DateTime.UtcNow.AddDays(-1));
            return junk;
        }

        [Fact]
        public void ScanWithTheDesignerDefaultsListsEveryTickedCategory()
        {
            Dictionary<string, int> junk = JunkOfEachDefaultCategory();
            // The category bits of every default entry plus 1, with search mode 8; every file made
            // must be listed under its own bit.
            Scan(8 + 16 + 32 + 256 + 512 + 64 + 2048 + 1, 8);
            Assert.False(m_Aborted);
            foreach (KeyValuePair<string, int> file in junk)
                Assert.Equal(file.Value, m_Listed[file.Key]);
            Assert.DoesNotContain(m_Listed.Keys, path => path.Contains("RP2"));
            Assert.Equal((uint)m_Listed.Count, m_Junk.FilesCount);
        }

        [Fact]
        public void EachMaskBitSearchesItsOwnLocationsOnly()
        {
            Dictionary<string, int> junk = JunkOfEachDefaultCategory();
            foreach (int bit in new[] { 8, 16, 32, 64, 256, 512, 2048 })
            {
                Scan(bit + 1);
                foreach (KeyValuePair<string, int> file in junk)
                    Assert.Equal(file.Value == bit, m_Listed.ContainsKey(file.Key));
            }
        }

        [Fact]
        public void FiltersListThePatternsOnTheTickedDrivesAndThumbnailCacheListsTheCaches()
        {
            string tmp = Host.File(m_Drive, "project/build.tmp");
            string lockFile = Host.File(m_Drive, "project/~lock.docx");
            string kept = Host.File(m_Drive, "project/source.cs");
            string thumbs = Host.File(m_Drive, "pictures/Thumbs.db");
            string cache = Host.File(Host.Folder("LOCALAPPDATA", "Microsoft", "Windows", "Explorer"), "thumbcache_256.db");
            Scan(128 + 1, 0, "*.tmp", "~*.*");
            Assert.Equal(Host.Sorted(new[] { lockFile, tmp }), Host.Sorted(m_Listed.Keys));
            Assert.DoesNotContain(kept, m_Listed.Keys);
            // Bit 1024 lists Thumbs.db on the drive and the thumbcache file in the Explorer
            // folder, though that folder isn't a search folder.
            Scan(1024 + 1);
            Assert.Equal(Host.Sorted(new[] { cache, thumbs }), Host.Sorted(m_Listed.Keys));
            for (uint i = 0; i < m_Junk.searchFoldersCount; i++)
            {
                m_Junk.searchFolderNum = i;
                m_Junk.searchFolderEnable = false;
            }
            // With every search folder disabled, the pattern scan finds nothing.
            Scan(128 + 1, 0, "*.tmp");
            Assert.Empty(m_Listed);
        }

        [Fact]
        public void SearchOptionsSkipReadOnlyAndHiddenFilesAndFindZeroSizeFiles()
        {
            string plain = Host.File(m_Drive, "plain.tmp");
            string readOnly = Host.File(m_Drive, "readonly.tmp");
            File.SetAttributes(readOnly, FileAttributes.ReadOnly);
            string hidden = Host.File(m_Drive, ".hidden.tmp");
            string empty = Host.File(m_Drive, "empty.txt", 0);
            // With search mode 0, readonly.tmp and .hidden.tmp (named with a leading dot) are
            // listed, and with 1 + 2 both are skipped. empty.txt matches no pattern, yet mode 8
            // lists it for its zero size.
            Scan(128 + 1, 0, "*.tmp");
            Assert.Equal(Host.Sorted(new[] { hidden, plain, readOnly }), Host.Sorted(m_Listed.Keys));
            Scan(128 + 1, 1 + 2, "*.tmp");
            Assert.Equal(Host.Sorted(new[] { plain }), Host.Sorted(m_Listed.Keys));
            Scan(128 + 1, 8, "*.tmp");
            Assert.Contains(empty, m_Listed.Keys);
        }

        [Fact]
        public void CleanRemovesTheTickedFilesAndKeepsTheOthers()
        {
            string recent = Host.Folder("APPDATA", "Microsoft", "Windows", "Recent");
            string kept = Host.File(recent, "kept.lnk");
            string removed = Host.File(recent, "removed.lnk");
            Scan(16 + 1);
            // FileNum is set to kept's position among the listed keys and used as its index in the
            // component's list; unticking it leaves one entry after the clean.
            m_Junk.FileNum = (uint)new List<string>(m_Listed.Keys).IndexOf(kept);
            m_Junk.IsDelete = false;
            Clean();
            Assert.False(m_Aborted);
            Assert.True(File.Exists(kept));
            Assert.False(File.Exists(removed));
            Assert.Equal(1u, m_Junk.FilesCount);
        }

        [Fact]
        public void TickingTheSelectedEntryInTheFormSetsItsDeleteFlag()
        {
            string kept = Host.File(Host.Folder("APPDATA", "Microsoft", "Windows", "Recent"), "kept.lnk");
            using (SystemJunkCleanerTest.Form1 form = new SystemJunkCleanerTest.Form1())
            {
                // Form1 owns its component in m_Junk, so that instance's finish events must set
                // the test's event.
                form.m_Junk.OnScanFinish += isAbort => m_Finished.Set();
                form.m_Junk.OnCleanFinish += isAbort => m_Finished.Set();
                Host.UntickTheSelectedEntryAndFix(form, m_Finished, kept);
            }
            Assert.True(File.Exists(kept));
        }

        [Fact]
        public void StopEndsAScanAsAborted()
        {
            string recent = Host.Folder("APPDATA", "Microsoft", "Windows", "Recent");
            Host.File(recent, "1.lnk");
            Host.File(recent, "2.lnk");
            // Aborting at the first listed file ends the scan with one of the two .lnk files
            // counted.
            m_Junk.OnScaningItemChanged += (name, category) => m_Junk.ScaningAbort();
            Scan(16 + 1);
            Assert.True(m_Aborted);
            Assert.Equal(1u, m_Junk.FilesCount);
        }

        [Fact]
        public void AFileThatCannotBeRemovedRaisesTheDeleteError()
        {
            string file = Host.File(Host.Folder("APPDATA", "Microsoft", "Windows", "Recent"), "1.lnk");
            Scan(16 + 1);
            // After the scan, the file is swapped for a folder at the same path, so removing it
            // fails and the test expects error 4 once.
            File.Delete(file);
            Directory.CreateDirectory(file);
            Clean();
            Assert.Equal(new[] { 4 }, m_Errors);
        }
    }
}
