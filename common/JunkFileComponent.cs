using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic.FileIO;

namespace CleanerComponents
{
    /// <summary>
    /// The junk file list that the browser and system junk cleaners share: a scan fills it, the
    /// FileNum cursor chooses the item that the other properties read or set, and a clean removes
    /// the selected files.
    /// </summary>
    public abstract class JunkFileComponent<TSink> : Component<TSink> where TSink : class
    {
        private sealed class JunkFile
        {
            public string Path;
            public ulong Size;
            public int Category;
            public bool Delete = true;
        }

        private readonly List<JunkFile> m_Files = new List<JunkFile>();
        private readonly HashSet<string> m_Listed = new HashSet<string>();

        /// <summary>
        /// Bits 1 (delete from disk) and 2 (to the Recycle Bin), and the categories to search.
        /// </summary>
        public int cleanModeMask { get; set; }

        public uint FileNum { get; set; }

        public string FilePath { get { return m_Files[(int)FileNum].Path; } }

        public ulong FileSize { get { return m_Files[(int)FileNum].Size; } }

        public bool IsDelete
        {
            get { return m_Files[(int)FileNum].Delete; }
            set { m_Files[(int)FileNum].Delete = value; }
        }

        public uint FilesCount { get { return (uint)m_Files.Count; } }

        /// <summary>
        /// Bytes in all the listed files.
        /// </summary>
        public ulong CommonSize { get; private set; }

        /// <summary>
        /// Lists the files of the categories that cleanModeMask asks for.
        /// </summary>
        protected abstract void Search();

        /// <summary>
        /// Whether the search options leave this file out.
        /// </summary>
        protected virtual bool Skip(FileInfo file) { return false; }

        protected void StartScan() { Run(Scan); }

        protected void StartClean() { Run(Clean); }

        private void Scan()
        {
            Raise("OnScanStart");
            m_Files.Clear();
            m_Listed.Clear();
            CommonSize = 0;
            Search();
            Raise("OnScanFinish", m_Abort);
        }

        /// <summary>
        /// Lists each file under dir to which category gives a category bit; 0 leaves it out.
        /// </summary>
        protected void AddFiles(string dir, Func<FileInfo, int> category)
        {
            foreach (FileInfo file in FilesUnder(dir))
            {
                Raise("OnScanProgress", file.FullName);
                int bit = category(file);
                if (bit == 0 || Skip(file) || !m_Listed.Add(file.FullName)) continue;
                m_Files.Add(new JunkFile { Path = file.FullName, Size = (ulong)file.Length, Category = bit });
                FileNum = (uint)m_Files.Count - 1;
                CommonSize += (ulong)file.Length;
                Raise("OnScaningItemChanged", file.FullName, bit);
            }
        }

        private void Clean()
        {
            Raise("OnCleanStart");
            JunkFile[] files = m_Files.ToArray();
            bool failed = false;
            for (int i = 0; i < files.Length && !m_Abort; i++)
            {
                if (files[i].Delete)
                {
                    Raise("OnCleaningItemChanged", files[i].Path, files[i].Category);
                    try
                    {
                        if ((cleanModeMask & 2) != 0)
                            FileSystem.DeleteFile(files[i].Path, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                        else
                            File.Delete(files[i].Path);
                        m_Files.Remove(files[i]);
                        CommonSize -= files[i].Size;
                    }
                    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                    {
                        failed = true;
                    }
                }
                Raise("OnCleanProgress", (i + 1) * 100 / files.Length);
            }
            if (failed) Raise("OnError", 4);
            Raise("OnCleanFinish", m_Abort);
        }

        /// <summary>
        /// Whether a file name fits a pattern such as "*.tmp", as Windows matches names: * stands
        /// for any run of characters, ? for one, and case does not count.
        /// </summary>
        protected static bool Fits(string name, string pattern)
        {
            string expression = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return Regex.IsMatch(name, expression, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// A location under one of Windows' variables, or null when the variable is not set.
        /// </summary>
        protected static string Location(string variable, params string[] parts)
        {
            string root = Environment.GetEnvironmentVariable(variable);
            return root == null ? null : Path.Combine(root, Path.Combine(parts));
        }
    }
}
