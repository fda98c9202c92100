/*
 * Drives a junk cleaner object through a scan-then-clean cycle from one form. A mode mask built
 * from the check boxes and radio buttons starts a scan, and each found file is listed as a ticked
 * item. The cleaner's events update the labels, buttons and list. Changing a tick writes the
 * choice back through FileNum and IsDelete, and after cleaning the list is rebuilt from the
 * cleaner's file data.
 */
using System;
using System.Windows.Forms;
using BrowserJunkCleaner;

namespace BrowserJunkCleanerTest
{
    public partial class Form1 : Form
    {
        public CIFile m_Junk = null;
        /// <summary>
        /// 0 when idle, 1 after a scan is started and 2 after cleaning is started; only
        /// bAbort_Click reads it, to pick which operation to stop.
        /// </summary>
        public int FLAG = 0;
       
        public Form1()
        {
            InitializeComponent();
            // All handlers are attached right after the cleaner is created, so the form is
            // subscribed before any Start button can begin a scan or clean.
            m_Junk = new CIFileClass();
            m_Junk.OnError += OnError;
            m_Junk.OnScanStart += OnScanStart;
            m_Junk.OnScaningItemChanged += OnScaningItemChanged;
            m_Junk.OnScanFinish += OnScanFinish;
            m_Junk.OnScanProgress += OnScanProgress;
            m_Junk.OnCleanStart += OnCleanStart;
            m_Junk.OnCleaningItemChanged += OnCleaningItemChanged;
            m_Junk.OnCleanFinish += OnCleanFinish;
            m_Junk.OnCleanProgress += OnCleanProgress;
        }

        private void bStart_Click(object sender, EventArgs e)
        {
            CLB.Items.Clear();
            // The flag values are distinct bits, so adding them equals OR-ing them; e.g. Cache,
            // Cookies and "to Recycle Bin" give 8 + 16 + 2 = 26. The two radio buttons share a
            // group, so one delete flag goes in.
            int mask = 0;
            if (CBCache.Checked) mask += (int)CleanMask.CLEAN_CACHE;
            if (CBCookies.Checked) mask += (int)CleanMask.CLEAN_COOKIES;
            if (CBHistory.Checked) mask += (int)CleanMask.CLEAN_HISTORY;
            if (RBbin.Checked) mask += (int)CleanMask.DELETE_RECYCLED;
            if (RBout.Checked) mask += (int)CleanMask.DELETE_OUT;
            m_Junk.ClearParams();
            m_Junk.cleanModeMask = mask;
            m_Junk.ScaningStart();
            FLAG = 1;
        }

        public void OnScaningItemChanged(string name, int category)
        {
            String str;

            
            // Items read "number*path, size". The number before '*' is parsed back into FileNum
            // when the item's tick changes.
            str = m_Junk.FileNum.ToString();
            str += "*";
            str += m_Junk.FilePath;
            str += ", ";
            str += m_Junk.FileSize.ToString();
            CLB.Items.Add(str,true);
            str = "Common size: ";
            // Dividing by 1048576 (1024 * 1024) shows megabytes; e.g. 3145728 bytes reads as 3 MB.
            str += (m_Junk.CommonSize / 1048576).ToString();
            str += " MB in ";
            str += m_Junk.FilesCount.ToString();
            str += " files";
            Linfo.Text = str;
        }

        public void OnScanProgress(string str)
        {
            Lstr.Text = str;
        }

        public void OnScanStart()
        {
            bStart.Enabled = false;
            bFix.Enabled = false;
            bAbort.Enabled = true;
        }


        public void OnCleanStart()
        {
            bStart.Enabled = false;
            bFix.Enabled = false;
            bAbort.Enabled = true;
        }

        public void OnScanFinish(bool isAbort)
        {
            bStart.Enabled = true;
            bAbort.Enabled = false;
            
            // Fix is offered only after a scan that ran to its end.
            if (isAbort)
                bFix.Enabled = false;
            else
                bFix.Enabled = true;
            
        }

        public void OnError(int error)
        {
            // Code 4 gets its own message and returns early; any other code above ERROR_OK is
            // reported as unknown, while 0 and below show nothing.
            if ((ERROR)error == ERROR.ERROR_DELETE)
            {
                MessageBox.Show("Can't remove these files");
                return;
            }
            if ((ERROR)error > ERROR.ERROR_OK)
            {
                MessageBox.Show("Unknown Error");
            }

        }

        public void OnCleaningItemChanged(String itemName, int itemCategory)
        {
            Lstr.Text = itemName;
        }

        public void OnCleanProgress(int progress)
        {
            String str = progress.ToString();
            str += " %";
            Lint.Text = str;
        }

        public void OnCleanFinish(bool isAbort)
        {
            bStart.Enabled = true;
            bAbort.Enabled = false;

            if (isAbort)
                bFix.Enabled = false;
            else
                bFix.Enabled = true;
            // The list is rebuilt with items numbered 0 to FilesCount - 1, so the numbers parsed
            // when a tick changes match FileNum.
            CLB.Items.Clear();
            String str = "Common size: ";
            str += (m_Junk.CommonSize / 1048576).ToString();
            str += " MB in ";
            str += m_Junk.FilesCount.ToString();
            str += " files";
            Linfo.Text = str;
            // FilePath and FileSize are read after FileNum is set to i, so each line shows the
            // file at that position.
            for(uint i = 0;i<m_Junk.FilesCount;i++)
            {
                m_Junk.FileNum = i;
                str = i.ToString();
                str += "*";
                str+= m_Junk.FilePath;
                str += ", ";
                str += m_Junk.FileSize.ToString();
                CLB.Items.Add(str,true);
            }

        }

        private void bAbort_Click(object sender, EventArgs e)
        {
            if (FLAG == 1)
                m_Junk.ScaningAbort();
            if (FLAG == 2)
                m_Junk.CleaningAbort();
            // Resetting FLAG means a second Stop click calls neither abort.
            FLAG = 0;

        }

        private void bFix_Click(object sender, EventArgs e)
        {
            m_Junk.CleaningStart();
            FLAG = 2;
        }

        private void CLB_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The digits before '*' are the item number; e.g. "12*path, 4096" yields "12" and sets
            // FileNum to 12.
            String str = CLB.Items[e.Index].ToString();
            String str2 = "";
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '*') break;
                str2 += str[i];
            }
            m_Junk.FileNum = Convert.ToUInt32(str2);
            // ItemCheck fires before the tick changes, so the new state is taken from e.NewValue
            // rather than from the list.
            if (e.NewValue == CheckState.Checked) m_Junk.IsDelete = true;
            else m_Junk.IsDelete = false;
        }
    }
}
