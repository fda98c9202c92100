/*
 * Checks CEmptyFolderClass by building a folder tree under the D folder of the WINHOST directory
 * and scanning only that search folder. The constructor routes OnItemChanged by the operation
 * property: while it is 1, each item goes to m_Listed as "index*path"; otherwise it goes to
 * m_Cleaned. Run resets the shared ManualResetEvent, starts a scan or a clean and waits; both
 * finish handlers set that event and record the abort flag. Because the whole search folder is
 * scanned, Mine keeps only the entries inside the test's own tree before comparing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using EmptyFolderCleaner;
using Xunit;

namespace CleanerTests
{
    /// <summary>
    /// CEmptyFolderClass with handlers subscribed the way EmptyFolderCleanerTest's Form1 subscribes
    /// them, searching the stand-in's D drive and no other.
    /// </summary>
    public class EmptyFolderCleanerTests
    {
        private readonly CEmptyFolder m_Cleaner = new CEmptyFolderClass();
        private readonly string m_Drive = Path.Combine(Environment.GetEnvironmentVariable("WINHOST"), "D");
        private readonly string m_Tree = Host.Folder("WINHOST", "D", "EmptyFolderCleanerTests");
        private readonly List<string> m_Listed = new List<string>();
        private readonly List<string> m_Cleaned = new List<string>();
        private readonly List<int> m_Progress = new List<int>();
        private readonly ManualResetEvent m_Finished = new ManualResetEvent(false);
        private bool m_Aborted;

        public EmptyFolderCleanerTests()
        {
            m_Cleaner.OnItemChanged += (name, index) =>
            {
                if (m_Cleaner.operation == 1) m_Listed.Add(index + "*" + name);
                else m_Cleaned.Add(name);
            };
            m_Cleaner.OnProgress += (name, progress) => m_Progress.Add(progress);
            m_Cleaner.OnScaningFinish += abort => { m_Aborted = abort; m_Finished.Set(); };
            m_Cleaner.OnCleaningFinish += abort => { m_Aborted = abort; m_Finished.Set(); };
            SearchOnly(m_Cleaner, m_Drive);
            // The tree holds empty, onlyFolders/a/b with nothing in it, and withFile with x
            // holding file.txt and y left empty; only withFile and withFile/x hold a file at some
            // depth.
            foreach (string folder in new[] { "empty", "onlyFolders/a/b", "withFile/x", "withFile/y" })
                Directory.CreateDirectory(Path.Combine(m_Tree, folder));
            Host.File(m_Tree, "withFile/x/file.txt");
        }

        /// <summary>
        /// Enables each search folder whose path equals drive exactly and disables the rest; a path
        /// that matches none, such as "no such drive", leaves every folder disabled.
        /// </summary>
        private static void SearchOnly(CEmptyFolder cleaner, string drive)
        {
            for (uint i = 0; i < cleaner.searchFoldersCount; i++)
            {
                cleaner.searchFolderNum = i;
                cleaner.searchFolderEnable = cleaner.searchFolderPath == drive;
            }
        }

        private void Run(Action start)
        {
            m_Finished.Reset();
            start();
            Host.Wait(m_Finished);
        }

        private List<string> Mine(List<string> items)
        {
            // Entries from elsewhere in the search folder are dropped by a substring match on the
            // tree's path.
            return items.FindAll(item => item.Contains(m_Tree));
        }

        private string InTree(string folder)
        {
            return Path.Combine(m_Tree, folder);
        }

        [Fact]
        public void SearchFoldersAreTheDrivesAndUntickingOneLeavesItUnsearched()
        {
            Assert.Contains(m_Drive, new List<string>(Drives()));
            SearchOnly(m_Cleaner, "no such drive");
            Run(m_Cleaner.ScaningStart);
            Assert.Empty(m_Listed);
        }

        private IEnumerable<string> Drives()
        {
            for (uint i = 0; i < m_Cleaner.searchFoldersCount; i++)
            {
                m_Cleaner.searchFolderNum = i;
                yield return m_Cleaner.searchFolderPath;
            }
        }

        [Fact]
        public void ScanListsEveryFolderThatHoldsNoFileAtAnyDepthDeepestFirst()
        {
            Run(m_Cleaner.ScaningStart);
            Assert.False(m_Aborted);
            // Strips everything up to the tree path and one separator, so a listed
            // "3*...EmptyFolderCleanerTests/onlyFolders/a" becomes "onlyFolders/a".
            List<string> mine = Mine(m_Listed).ConvertAll(item => item.Substring(item.IndexOf(m_Tree) + m_Tree.Length + 1));
            Assert.Equal(new[] { "empty", "onlyFolders", "onlyFolders/a", "onlyFolders/a/b", "withFile/y" }, Host.Sorted(mine));
            // Deepest first: b is listed before a, and a before onlyFolders.
            Assert.True(mine.IndexOf("onlyFolders/a/b") < mine.IndexOf("onlyFolders/a"));
            Assert.True(mine.IndexOf("onlyFolders/a") < mine.IndexOf("onlyFolders"));
            // Every listing counts toward emptyFoldersCount, whether it is inside the tree or not.
            Assert.Equal(m_Cleaner.emptyFoldersCount, (uint)m_Listed.Count);
            // The last entry's index must be Count - 1; with five entries, the last reads
            // "4*path".
            Assert.Equal(m_Listed.Count - 1 + "*" + m_Listed[m_Listed.Count - 1].Split('*')[1], m_Listed[m_Listed.Count - 1]);
            Assert.NotEmpty(m_Progress);
        }

        [Fact]
        public void CleanRemovesTheSelectedFoldersDeepestFirstAndKeepsTheOthers()
        {
            Run(m_Cleaner.ScaningStart);
            // Select is set for every entry and is true only under onlyFolders, so the other empty
            // folders are kept.
            for (uint i = 0; i < m_Cleaner.emptyFoldersCount; i++)
            {
                m_Cleaner.emptyFolderNum = i;
                m_Cleaner.emptyFolderSelect = m_Cleaner.emptyFolderPath.StartsWith(InTree("onlyFolders"));
            }
            Run(m_Cleaner.CleaningStart);
            Assert.False(m_Aborted);
            // Children are removed before their parent: b, then a, then onlyFolders.
            Assert.Equal(new[] { InTree("onlyFolders/a/b"), InTree("onlyFolders/a"), InTree("onlyFolders") }, m_Cleaned);
            Assert.False(Directory.Exists(InTree("onlyFolders")));
            Assert.True(Directory.Exists(InTree("empty")));
            Assert.Equal(100, m_Progress[m_Progress.Count - 1]);
            List<string> left = new List<string>();
            for (uint i = 0; i < m_Cleaner.emptyFoldersCount; i++)
            {
                m_Cleaner.emptyFolderNum = i;
                left.Add(m_Cleaner.emptyFolderPath);
            }
            // After cleaning, the list keeps only the unselected entries; inside the tree these
            // are empty and withFile/y.
            Assert.Equal(new[] { InTree("empty"), InTree("withFile/y") }, Host.Sorted(Mine(left)));
        }

        [Fact]
        public void TickingTheSelectedEntryInTheFormSetsItsSelectFlag()
        {
            using (EmptyFolderCleanerTest.Form1 form = new EmptyFolderCleanerTest.Form1())
            {
                // Form1's own component, m_SystemSolution, gets the same single search folder and
                // the finish handlers before the helper runs.
                SearchOnly(form.m_SystemSolution, m_Drive);
                form.m_SystemSolution.OnScaningFinish += abort => m_Finished.Set();
                form.m_SystemSolution.OnCleaningFinish += abort => m_Finished.Set();
                Host.UntickTheSelectedEntryAndFix(form, m_Finished, InTree("empty"));
            }
            Assert.True(Directory.Exists(InTree("empty")));
        }

        [Fact]
        public void StopEndsAScanOrACleanAsAborted()
        {
            // Guarded by operation 1, so this handler stops only the scan, after its first item.
            m_Cleaner.OnItemChanged += (name, index) => { if (m_Cleaner.operation == 1) m_Cleaner.ScaningAbort(); };
            Run(m_Cleaner.ScaningStart);
            Assert.True(m_Aborted);
            Assert.Single(m_Listed);
            // Nothing was selected, yet the one listed folder is cleaned, so scanned entries start
            // out selected. Aborting after that folder leaves emptyFoldersCount at 0.
            m_Cleaner.OnItemChanged += (name, index) => m_Cleaner.CleaningAbort();
            Run(m_Cleaner.CleaningStart);
            Assert.True(m_Aborted);
            Assert.Single(m_Cleaned);
            Assert.Equal(0u, m_Cleaner.emptyFoldersCount);
        }
    }
}
