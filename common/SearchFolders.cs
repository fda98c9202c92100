using System;
using System.Collections.Generic;

namespace CleanerComponents
{
    /// <summary>
    /// The drives that a search may cover, each with its enable flag; all start enabled. Num is
    /// the cursor that chooses the drive that Path and Enable refer to.
    /// </summary>
    internal sealed class SearchFolders
    {
        private readonly string[] m_Paths = Environment.GetLogicalDrives();
        private readonly List<string> m_Disabled = new List<string>();

        public uint Num;

        public uint Count { get { return (uint)m_Paths.Length; } }

        public string Path { get { return m_Paths[Num]; } }

        public bool Enable
        {
            get { return !m_Disabled.Contains(Path); }
            set { m_Disabled.Remove(Path); if (!value) m_Disabled.Add(Path); }
        }

        public IEnumerable<string> Enabled()
        {
            foreach (string path in m_Paths)
                if (!m_Disabled.Contains(path)) yield return path;
        }
    }
}
