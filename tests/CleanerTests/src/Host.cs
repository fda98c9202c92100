using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CleanerTests
{
    /// <summary>
    /// The stand-in Windows host that the tests run in (stubs/windows-host.sh), waiting for a
    /// component's finish event, and a program's form run as its user runs it.
    /// </summary>
    internal static class Host
    {
        /// <summary>
        /// A new empty folder under the location that a Windows variable names.
        /// </summary>
        public static string Folder(string variable, params string[] parts)
        {
            string root = Environment.GetEnvironmentVariable(variable);
            if (root == null) throw new InvalidOperationException("run the tests under stubs/windows-host.sh");
            string dir = Path.GetFullPath(Path.Combine(root, Path.Combine(parts)));
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string File(string dir, string name, int size = 1)
        {
            string path = Path.Combine(dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            System.IO.File.WriteAllBytes(path, new byte[size]);
            return path;
        }

        public static List<string> Sorted(IEnumerable<string> items)
        {
            List<string> sorted = new List<string>(items);
            sorted.Sort(StringComparer.Ordinal);
            return sorted;
        }

        public static void Wait(ManualResetEvent finished)
        {
            Xunit.Assert.True(finished.WaitOne(TimeSpan.FromSeconds(60)), "the finish event did not come");
        }

        /// <summary>
        /// Shows a program's form and scans with its Start button; the user then selects the
        /// entry that names path and unticks it, and cleans with the Fix button.
        /// </summary>
        public static void UntickTheSelectedEntryAndFix(Form form, ManualResetEvent finished, string path)
        {
            form.Show();
            Click(form, "bStart", finished);
            CheckedListBox list = (CheckedListBox)form.Controls.Find("CLB", true)[0];
            int entry = 0;
            while (!list.Items[entry].ToString().Contains(path)) entry++;
            list.SelectedIndex = entry;
            list.SetItemChecked(entry, false);
            Click(form, "bFix", finished);
        }

        /// <summary>
        /// Clicks the button and runs the form's messages, as its program's loop does, until the
        /// finish event comes.
        /// </summary>
        private static void Click(Form form, string button, ManualResetEvent finished)
        {
            finished.Reset();
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
            DateTime deadline = DateTime.UtcNow.AddSeconds(60);
            while (!finished.WaitOne(0))
            {
                Xunit.Assert.True(DateTime.UtcNow < deadline, "the finish event did not come");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
