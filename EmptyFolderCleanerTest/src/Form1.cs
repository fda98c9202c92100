/*
 * Drives a CEmptyFolder object from a WinForms window. The object is read and written through
 * cursor properties: setting searchFolderNum or emptyFolderNum picks the entry that the path,
 * enable and select properties then read or write. The constructor fills CLBDisk with the search
 * folders. Scan and Fix start the object's operations, and its events switch the buttons and fill
 * CLB with "index*path" rows. Ticking a row sends the selection back to the object, using the
 * index parsed from the row text.
 */
using System;
using System.Windows.Forms;
using EmptyFolderCleaner;

namespace EmptyFolderCleanerTest
{
    public partial class Form1 : Form
    {
        public CEmptyFolder m_SystemSolution;
        /// <summary>
        /// Holds 1 after a scan starts, 2 after a clean starts and 0 after Stop. bAbort_Click uses
        /// it to pick which abort to call.
        /// </summary>
        public int FLAG;

        /// <summary>
        /// Compared as an int with m_SystemSolution.operation; only SC_SCANING_START is tested
        /// here.
        /// </summary>
        enum EmptyFolderOperation
        {
            SC_WAIT = 0,
            SC_SCANING_START,
            SC_CLEANING_START
        }

        public Form1()
        {
            InitializeComponent();
            m_SystemSolution = new CEmptyFolderClass();
            m_SystemSolution.OnError += OnError;
            m_SystemSolution.OnProgress += OnProgress;
            m_SystemSolution.OnItemChanged += OnItemChanged;
            m_SystemSolution.OnScaningStart += OnScaningStart;
            m_SystemSolution.OnScaningFinish += OnScaningFinish;
            m_SystemSolution.OnCleaningStart += OnCleaningStart;
            m_SystemSolution.OnCleaningFinish += OnCleaningFinish;
            // Each pass sets searchFolderNum first, so that searchFolderPath and
            // searchFolderEnable read entry i.
            for (uint i = 0; i < m_SystemSolution.searchFoldersCount; i++)
            {
                m_SystemSolution.searchFolderNum = i;
                CLBDisk.Items.Add(m_SystemSolution.searchFolderPath, m_SystemSolution.searchFolderEnable);
            }
        }

        //SCAN
        private void bStart_Click(object sender, EventArgs e)
        {
            CLB.Items.Clear();
            lInfo.Text = "";
            lIntProgress.Text = "";
            lStrProgress.Text = "";
            m_SystemSolution.ScaningStart();
            FLAG = 1;
        }

        //调用类中的信息函数，用来输出信息
        public void OnItemChanged(string strN, int itemIndex)
        {
            // Rows are added only during a scan. Each row reads "index*path", and CLB_ItemCheck
            // parses the index back out of that prefix.
            if (m_SystemSolution.operation == (int)EmptyFolderOperation.SC_SCANING_START)
            {
                // For itemIndex 3 and path "D:\a", the row text is "3*D:\a".
                string str1 = itemIndex.ToString();
                str1 += "*";
                str1 += strN;
                CLB.Items.Add(str1, true);
            }
            // Runs in every operation, so during a clean only this label changes and no row is
            // added.
            lStrProgress.Text = strN;
        }

        public void OnScaningStart()
        {
            bStart.Enabled = false;
            bFix.Enabled = false;
            bAbort.Enabled = true;
        }

        public void OnError(int error)
        {
        }

        //FIX

        public void OnCleaningStart()
        {
            bStart.Enabled = false;
            bFix.Enabled = false;
            bAbort.Enabled = true;
        }

        //完成扫描
        public void OnScaningFinish(bool Abort)          
        {
            //正常完成 允许clean
            if ( Abort==false )
            {
                bStart.Enabled = true;
                bFix.Enabled = true;
                bAbort.Enabled = false;
            }
            //中止后 禁止clean
            if (Abort == true)
            {
                bStart.Enabled = true;
                bFix.Enabled = false;
                bAbort.Enabled = false;
            } 
        }

        //clean文件夹结束 显示结果
        public void OnCleaningFinish(bool Abort)
        {
            // A completed clean disables Fix, while an aborted clean leaves it enabled so cleaning
            // can be started again.
            if (Abort == false)
            {
                bStart.Enabled = true;
                bFix.Enabled = false;
                bAbort.Enabled = false;
            }
            if (Abort == true)
            {
                bStart.Enabled = true;
                bFix.Enabled = true;
                bAbort.Enabled = false;
            }
            
            // The list is rebuilt from the object's empty-folder entries with indices 0 to
            // emptyFoldersCount-1, so a count of 2 gives rows "0*..." and "1*...".
            CLB.Items.Clear();//clear the check list
            lInfo.Text = "";
            lIntProgress.Text = "";
            lStrProgress.Text = "";
            string str1;
            for (uint i = 0; i < m_SystemSolution.emptyFoldersCount; i++)
            {
                m_SystemSolution.emptyFolderNum = i;
                str1 = i.ToString();
                str1 += "*";
                str1 += m_SystemSolution.emptyFolderPath;
                CLB.Items.Add(str1, true);
            }
        }
        //show scan progress
        public void OnProgress(string bstrProgress, int lProgress)
        {
            lStrProgress.Text = bstrProgress;
            string str = lProgress.ToString();
            str += "%";
            lIntProgress.Text = str;
        }

        //a folder's tick changed
        private void CLB_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Collects the characters before the first '*', so "12*C:\x" yields "12" and sets
            // emptyFolderNum to 12.
            string strN = CLB.Items[e.Index].ToString();
            string str1 = "";
            for (int j = 0; j < strN.Length; j++)
            {
                if (strN[j] == '*')
                    break;
                else
                    str1 += strN[j];
            }
            // The cursor must be set before emptyFolderSelect is written. NewValue is used because
            // ItemCheck is raised before the box's own state changes.
            m_SystemSolution.emptyFolderNum = Convert.ToUInt32(str1);
            //点击复选框  选中需要删除的文件夹
            if (e.NewValue == CheckState.Checked)
                m_SystemSolution.emptyFolderSelect = true;
            else
                m_SystemSolution.emptyFolderSelect = false;
        }

        private void bAbort_Click(object sender, EventArgs e)
        {
            // When FLAG is 0, for example after an earlier Stop, no abort is called.
            if (FLAG == 1)
                m_SystemSolution.ScaningAbort();//停止扫描
            if (FLAG == 2)
                m_SystemSolution.CleaningAbort();//停止修复
            FLAG = 0;
        }

        private void bFix_Click(object sender, EventArgs e)
        {
            m_SystemSolution.CleaningStart();
            FLAG = 2;
        }

        //选OR不选
        private void CLBDisk_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            string strN;
            // Each search folder's path is compared with the text of CLBDisk.SelectedItem, not
            // with the row at e.Index. When no item is selected, no entry is changed.
            uint t = m_SystemSolution.searchFoldersCount;

            for (uint i = 0; i < t; i++)
            {
                m_SystemSolution.searchFolderNum = i;
                strN = m_SystemSolution.searchFolderPath;
                if ((CLBDisk.SelectedItem != null) && (strN == CLBDisk.SelectedItem.ToString()))
                {
                    if (e.NewValue == CheckState.Unchecked)
                        m_SystemSolution.searchFolderEnable = false;
                    if (e.NewValue == CheckState.Checked)
                        m_SystemSolution.searchFolderEnable = true;
                }
            }
        }

        private void CLBDisk_SelectedIndexChanged(object sender, EventArgs e)
        {
        }



    }
}
