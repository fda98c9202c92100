/*
 * Runs a toolbar scan and then a clean, printing each event, with one reset event that blocks Main
 * until each phase's finish handler sets it.
 */
using System;
using System.Threading;
using ToolbarCleaner;

namespace ToolbarCleanerExample
{
    /// <summary>
    /// Scans for browser toolbars, printing every event, then cleans what the scan found.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            CToolbarCleaner cleaner = new CToolbarCleanerClass();
            ManualResetEvent finished = new ManualResetEvent(false);
            cleaner.OnError += error => Console.WriteLine("OnError " + error);
            cleaner.OnProgress += (itemName, progress) => Console.WriteLine("OnProgress " + itemName + " " + progress + "%");
            cleaner.OnItemChanged += index => Console.WriteLine("OnItemChanged " + index);
            cleaner.OnScaningStart += () => Console.WriteLine("OnScaningStart");
            cleaner.OnScaningFinish += abort => { Console.WriteLine("OnScaningFinish " + abort); finished.Set(); };
            cleaner.OnCleaningStart += () => Console.WriteLine("OnCleaningStart");
            cleaner.OnCleaningFinish += abort => { Console.WriteLine("OnCleaningFinish " + abort); finished.Set(); };
            cleaner.ScaningStart();
            finished.WaitOne();
            // The scan's finish handler has already set the shared event, so without this reset
            // the next WaitOne would return before cleaning finished.
            finished.Reset();
            cleaner.CleaningStart();
            finished.WaitOne();
        }
    }
}
