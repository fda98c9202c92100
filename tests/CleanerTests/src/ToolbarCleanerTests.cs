/*
 * Tests a toolbar cleaner by writing known registry entries, running its scan, clean and abort
 * calls, and checking what its events report and what entries remain. The constructor subscribes
 * handlers that record progress lines, item indexes and the abort flag. It then writes two toolbar
 * ids, a layout value and a CLSID name. Dispose deletes these keys again. Run clears the records
 * and resets the finish event before each call, so every assertion sees one run's output only.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32;
using ToolbarCleaner;
using Xunit;

namespace CleanerTests
{
    /// <summary>
    /// CToolbarCleanerClass with subscribed handlers, on toolbar entries that the tests make in
    /// the stand-in's registry and remove.
    /// </summary>
    public class ToolbarCleanerTests : IDisposable
    {
        private const string UserKey = @"Software\Microsoft\Internet Explorer\Toolbar\WebBrowser";
        private const string MachineKey = @"SOFTWARE\Microsoft\Internet Explorer\Toolbar";
        private const string UserId = "{11111111-2222-3333-4444-555555555555}";
        private const string MachineId = "{66666666-7777-8888-9999-000000000000}";
        /// <summary>
        /// Handlers subscribed in the constructor stay attached for the whole test, so every run
        /// goes on adding to the same lists.
        /// </summary>
        private readonly CToolbarCleaner m_Cleaner = new CToolbarCleanerClass();
        private readonly List<string> m_Names = new List<string>();
        private readonly List<uint> m_Items = new List<uint>();
        private readonly ManualResetEvent m_Finished = new ManualResetEvent(false);
        /// <summary>
        /// Written by whichever finish handler ran last, for a scan or for a clean.
        /// </summary>
        private bool m_Aborted;

        public ToolbarCleanerTests()
        {
            m_Cleaner.OnProgress += (itemName, progress) => m_Names.Add(itemName + " " + progress);
            m_Cleaner.OnItemChanged += index => m_Items.Add(index);
            m_Cleaner.OnScaningFinish += abort => { m_Aborted = abort; m_Finished.Set(); };
            m_Cleaner.OnCleaningFinish += abort => { m_Aborted = abort; m_Finished.Set(); };
            // Removes entries left over from an earlier run, so only the values written below
            // exist. The false argument in Dispose means a missing key is not an error.
            Dispose();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(UserKey))
            {
                key.SetValue(UserId, new byte[] { 1 });
                // This value is not a toolbar id: the tests expect it to go unreported and to
                // survive cleaning.
                key.SetValue("ITBar7Layout", new byte[] { 1 });
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(MachineKey))
                key.SetValue(MachineId, "");
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + UserId))
                key.SetValue("", "Search Toolbar");
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(UserKey, false);
            Registry.LocalMachine.DeleteSubKeyTree(MachineKey, false);
            Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + UserId, false);
        }

        private void Run(Action start)
        {
            m_Names.Clear();
            m_Items.Clear();
            // The reset must come before start, or a finish signalled by the previous run could be
            // taken as this one's.
            m_Finished.Reset();
            start();
            Host.Wait(m_Finished);
        }

        [Fact]
        public void ScanReportsEachToolbarWithItsName()
        {
            Run(m_Cleaner.ScaningStart);
            Assert.False(m_Aborted);
            Assert.Equal(new uint[] { 0, 1 }, m_Items);
            // With two entries, progress reads 50 and then 100. The user entry is named by its
            // CLSID default value.
            Assert.Equal(new[] { "Search Toolbar 50", MachineId + " 100" }, m_Names);
            Dispose();
            Run(m_Cleaner.ScaningStart);
            Assert.Empty(m_Items);
        }

        [Fact]
        public void CleanRemovesTheEntriesFoundAndLeavesTheRest()
        {
            Run(m_Cleaner.ScaningStart);
            Run(m_Cleaner.CleaningStart);
            Assert.False(m_Aborted);
            Assert.Equal(new[] { "Search Toolbar 50", MachineId + " 100" }, m_Names);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(UserKey))
                Assert.Equal(new[] { "ITBar7Layout" }, key.GetValueNames());
            Run(m_Cleaner.ScaningStart);
            Assert.Empty(m_Items);
        }

        [Fact]
        public void AbortEndsAScanOrACleanAsAborted()
        {
            // This handler is still attached during cleaning, so cleaning also aborts at its first
            // progress. That leaves the machine value in place.
            m_Cleaner.OnProgress += (itemName, progress) => { m_Cleaner.ScaningAbort(); };
            Run(m_Cleaner.ScaningStart);
            Assert.True(m_Aborted);
            Assert.Single(m_Items);
            Run(m_Cleaner.CleaningStart);
            Assert.True(m_Aborted);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(MachineKey))
                Assert.Equal(new[] { MachineId }, key.GetValueNames());
        }
    }
}
