using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CleanerTests
{
    /// <summary>
    /// The stand-in Windows host that the tests run in (stubs/windows-host.sh), and waiting for a
    /// component's finish event.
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
    }
}
