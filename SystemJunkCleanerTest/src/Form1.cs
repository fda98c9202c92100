/*
 * Runs a Windows Forms front end for the CJunkFileClass engine: the constructor subscribes to its
 * scan and clean events and lists its search folders as drives. Start turns the check boxes into
 * two bit masks, copies drive ticks to the engine and starts a scan. Found files arrive as ticked
 * list entries, and each tick change is written back to the engine's delete flag for that file.
 * Fix starts cleaning, and FLAG records which operation was started so Abort can call the matching
 * abort method. The form reads engine entries by first setting searchFolderNum or FileNum and then
 * reading or writing that entry's path, size, enable or delete property.
 */
using System;
using SystemJunkCleaner;
using System.Windows.Forms;

namespace SystemJunkCleanerTest
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Created once in the constructor and shared by every handler and button below.
        /// </summary>
        public CJunkFileClass m_Junk;
        /// <summary>
        /// 0 means nothing started, 1 a scan and 2 a clean; only the button handlers set it, and
        /// bAbort_Click reads it and sets it back to 0.
        /// </summary>
        public int FLAG=0;

        public Form1()
        {
            InitializeComponent();
            m_Junk = new CJunkFileClass();
            m_Junk.OnError += OnError;
            m_Junk.OnScanStart += OnScanStart;
            m_Junk.OnScaningItemChanged += OnScaningItemChanged;
            m_Junk.OnScanFinish += OnScanFinish;
            m_Junk.OnScanProgress += OnScanProgress;
            m_Junk.OnCleanStart += OnCleanStart;
            m_Junk.OnCleaningItemChanged += OnCleaningItemChanged;
            m_Junk.OnCleanFinish += OnCleanFinish;
            m_Junk.OnCleanProgress += OnCleanProgress;
            // Folder i becomes list item i, added ticked if the engine reports it enabled, so on
            // start the drive list order matches folder numbers.
            for (uint i = 0; i < m_Junk.searchFoldersCount; i++)
            {
                m_Junk.searchFolderNum = i;
                CLB_Disk.Items.Add(m_Junk.searchFolderPath, m_Junk.searchFolderEnable);
            }
        }

        private void bStart_Click(object sender, EventArgs e)
        {
            // Runs before any mask or extension is set in this method, so the settings below come
            // after it.
            m_Junk.ClearParams();
            
            CLB.Items.Clear();
            // Each box adds its own power of two, so the sum equals a bitwise OR; for example
            // System, Recent and recycle bin give 8 + 16 + 2 = 26.
            int tmpmask = 0;
            if (CBTemp.Checked == true)    tmpmask += 8;   //CLEAN_SYSTEM
            if (CBRecent.Checked == true)  tmpmask += 16;   //CLEAN_DOCUMENT
            if (CBApp.Checked == true)     tmpmask += 32;  //CLEAN_APPLICATION
            if (CBNet.Checked == true)     tmpmask += 256;
            if (CBPrint.Checked == true)   tmpmask += 512;
            if (CBSystem.Checked == true)  tmpmask += 64;
            if (CBThumbnail.Checked == true)    tmpmask += 1024;
            if (CBRestore.Checked == true)      tmpmask += 2048;
            if (CBFilter.Checked == true)   //WITHFILTERS
            {
                tmpmask += 128;
                // The ticked boxes are assigned in order from CB1 to CB30, once for each ticked
                // box.
                if (CB1.Checked == true) m_Junk.searchFileExtentionPath = CB1.Text;
                if (CB2.Checked == true) m_Junk.searchFileExtentionPath = CB2.Text;
                if (CB3.Checked == true) m_Junk.searchFileExtentionPath = CB3.Text;
                if (CB4.Checked == true) m_Junk.searchFileExtentionPath = CB4.Text;
                if (CB5.Checked == true) m_Junk.searchFileExtentionPath = CB5.Text;
                if (CB6.Checked == true) m_Junk.searchFileExtentionPath = CB6.Text;
                if (CB7.Checked == true) m_Junk.searchFileExtentionPath = CB7.Text;
                if (CB8.Checked == true) m_Junk.searchFileExtentionPath = CB8.Text;
                if (CB9.Checked == true) m_Junk.searchFileExtentionPath = CB9.Text;
                if (CB10.Checked == true) m_Junk.searchFileExtentionPath = CB10.Text;
                if (CB11.Checked == true) m_Junk.searchFileExtentionPath = CB11.Text;
                if (CB12.Checked == true) m_Junk.searchFileExtentionPath = CB12.Text;
                if (CB13.Checked == true) m_Junk.searchFileExtentionPath = CB13.Text;
                if (CB14.Checked == true) m_Junk.searchFileExtentionPath = CB14.Text;
                if (CB15.Checked == true) m_Junk.searchFileExtentionPath = CB15.Text;
                if (CB16.Checked == true) m_Junk.searchFileExtentionPath = CB16.Text;
                if (CB17.Checked == true) m_Junk.searchFileExtentionPath = CB17.Text;
                if (CB18.Checked == true) m_Junk.searchFileExtentionPath = CB18.Text;
                if (CB19.Checked == true) m_Junk.searchFileExtentionPath = CB19.Text;
                if (CB20.Checked == true) m_Junk.searchFileExtentionPath = CB20.Text;
                if (CB21.Checked == true) m_Junk.searchFileExtentionPath = CB21.Text;
                if (CB22.Checked == true) m_Junk.searchFileExtentionPath = CB22.Text;
                if (CB23.Checked == true) m_Junk.searchFileExtentionPath = CB23.Text;
                if (CB24.Checked == true) m_Junk.searchFileExtentionPath = CB24.Text;
                if (CB25.Checked == true) m_Junk.searchFileExtentionPath = CB25.Text;
                if (CB26.Checked == true) m_Junk.searchFileExtentionPath = CB26.Text;
                if (CB27.Checked == true) m_Junk.searchFileExtentionPath = CB27.Text;
                if (CB28.Checked == true) m_Junk.searchFileExtentionPath = CB28.Text;
                if (CB29.Checked == true) m_Junk.searchFileExtentionPath = CB29.Text;
                if (CB30.Checked == true) m_Junk.searchFileExtentionPath = CB30.Text;
            }
            // Drive ticks reach the engine only when the thumbnail or filter option is on, the
            // same cases in which the drive list is enabled. Items are matched to folders by path
            // text, not by index, and the inner loop stops at the first folder whose path matches.
            if ((CBThumbnail.Checked == true)||(CBFilter.Checked == true))
            {
                for (int i = 0; i < CLB_Disk.Items.Count; i++)
                    for (uint j = 0; j < m_Junk.searchFoldersCount; j++)
                    {
                        m_Junk.searchFolderNum = j;
                        if (m_Junk.searchFolderPath == CLB_Disk.Items[i].ToString())
                        {
                            if (CLB_Disk.GetItemChecked(i) == true)
                            {
                                m_Junk.searchFolderEnable = true;
                                break;
                            }
                            else
                            {
                                m_Junk.searchFolderEnable = false;
                                break;
                            }
                        }
                    }
            }

            // The removal-mode bits go into the same cleanModeMask as the category bits above.
            if (RBbin.Checked == true)     tmpmask += 2;  //TO_RECYCLE_BIN
            if (RBout.Checked == true)     tmpmask += 1;   //TO_DISK
            m_Junk.cleanModeMask = tmpmask;

            // The mask is reused for the search options; for example zero-length plus read-only
            // gives 8 + 1 = 9.
            tmpmask = 0;
            if (CBSysfile.Checked == true) tmpmask += 4;   //WITHOUT_SYS_TEMPS
            if (CBZero.Checked == true)    tmpmask += 8;   //WITH_ZERO_LEN
            if (CBHidden.Checked == true)  tmpmask += 2;   //WITHOUT_HIDDEN_TEMP
            if (CBRead.Checked == true)    tmpmask += 1;  //WITHOUT_READONLY_TEMPS
            m_Junk.searchModeMask = tmpmask;

            // Both masks are set before the scan starts, and FLAG is set only afterwards.
            m_Junk.ScaningStart();
            FLAG = 1;
            return;
        }

        //event handler, called when another junk file was found
        //name - file name
        public void OnScaningItemChanged(String name, int category)
        {
            String tmp;
            // Entry text is "index*path, size". CLB_ItemCheck reads the index back from
            // the text before the first '*', so the index must stay first. New entries start
            // ticked.
            uint i = m_Junk.FileNum;
            tmp=i.ToString();
            tmp += "*";
            tmp += m_Junk.FilePath;
            tmp += ", ";
            tmp += m_Junk.FileSize.ToString();
            CLB.Items.Add(tmp,true);
            // The summary is rebuilt on every found file, so it shows running totals in whole
            // megabytes, 1024 * 1024 bytes each.
            tmp = "Common size: ";
            tmp += ((m_Junk.CommonSize / (1024*1024)).ToString());
            tmp += " MB in ";
            tmp += m_Junk.FilesCount.ToString();
            tmp += " files";
            Linfo.Text = tmp;
        }

        //event handler, called when operation progress changed
        public void OnScanProgress(String str)
        {
            // Shows the engine's progress text as it is.
            Lstr.Text = str;
        }
        public void OnScanStart()
        {
            // While an operation runs, only Abort is enabled, so neither Start nor Fix can be
            // clicked.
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

        //event handler, called when scanning was finished
        //isAbort = true - scanning operation was interrupted, false - was finished properly
        public void OnScanFinish(bool isAbort)
        {
            bStart.Enabled = true;
            bAbort.Enabled = false;
            // Fix is offered only after a scan that finished without abort.
            if (isAbort == false) bFix.Enabled = true;
            else bFix.Enabled = false;
            CLB_Disk.Enabled = true;
        }

        public void OnError(int error)
        {
            // Code 4 gets its own message, any other positive code a generic one, and zero or
            // negative codes are ignored.
            if(error == 4) MessageBox.Show("Can't remove these files");
            else if (error > 0) MessageBox.Show("Unknown Error");
        }

        //event handler, called when another junk file was removed during
        //cleaning process
        public void OnCleaningItemChanged(String itemName, int itemCategory)
        {
            // Shows the name of the file now being cleaned in the status label.
            Lstr.Text = itemName;
        }

        //event handler, called when cleaning progress percentage changed
        public void OnCleanProgress(int progress)
        {
            String tmp;
            // For example, a progress of 45 shows as "45 %".
            tmp = progress.ToString();
            tmp += " %";
            Lint.Text = tmp;
        }

        //event handler, called when cleaning operation was finished
        public void OnCleanFinish(bool isAbort)
        {
            bStart.Enabled = true;
            bAbort.Enabled = false;
            if (isAbort == false) bFix.Enabled = true;
            else bFix.Enabled = false;
            // After cleaning, the list is rebuilt from the engine: file j is selected by FileNum
            // and added ticked as "j*path, size", the same format the scan used, so CLB_ItemCheck
            // can still read the index.
            CLB.Items.Clear();
            String tmp;
            tmp = "Common size: ";
            tmp += ((m_Junk.CommonSize / (1024 * 1024)).ToString());
            tmp += " MB in ";
            tmp += m_Junk.FilesCount.ToString();
            tmp += " files";
            Linfo.Text = tmp;
            uint j = 0;
            for (j = 0; j < m_Junk.FilesCount; j++)
            {
                m_Junk.FileNum = j;
                tmp = j.ToString();
                tmp += "*";
                tmp += m_Junk.FilePath;
                tmp += ", ";
                tmp += m_Junk.FileSize.ToString();
                CLB.Items.Add(tmp, true);
            }
        }

        private void bAbort_Click(object sender, EventArgs e)
        {
            // The abort call follows the last operation started; FLAG is then 0, so a second click
            // calls neither abort method.
            if (FLAG == 1) m_Junk.ScaningAbort();
            if (FLAG == 2) m_Junk.CleaningAbort();
            FLAG = 0;
        }

        private void bFix_Click(object sender, EventArgs e)
        {
            // FLAG is set after CleaningStart returns, and Abort then calls CleaningAbort.
            m_Junk.CleaningStart();
            FLAG = 2;
        }

        private void CLB_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The index is the text before the first '*'; for an entry "12*path, 4096" tmp becomes
            // "12" and file 12 is selected. Every entry must begin with digits and a '*', or the
            // conversion throws.
            String s = CLB.Items[e.Index].ToString();
            String tmp="";
            for (int i = 0; i < s.Length; i++)
            {
                if(s[i]=='*') break;
                tmp += s[i];
            }
            m_Junk.FileNum = Convert.ToUInt32(tmp);
            // The engine's delete flag for the file follows the entry's new tick.
            if (e.NewValue == CheckState.Checked) m_Junk.IsDelete = true;
            else m_Junk.IsDelete = false;

        }

        private void CBFilter_CheckStateChanged(object sender, EventArgs e)
        {
            if (CBFilter.Checked == true)
            {
                // With filters on, the extension boxes and the drive list are usable.
                GBExtension.Enabled = true;
                CLB_Disk.Enabled = true;
            }
            else
            {
                // Only the extension boxes depend on the filter option alone.
                GBExtension.Enabled = false;
                // The thumbnail option searches the drives too.
                CLB_Disk.Enabled = CBThumbnail.Checked;
            } 
        }

        private void CBThumbnail_CheckStateChanged(object sender, EventArgs e)
        {
            if (CBThumbnail.Checked == true)
            {
                // Thumbnails need the drive list whatever the filter box shows.
                CLB_Disk.Enabled = true;
            }
            else
            {
                // The filter option searches the drives too.
                CLB_Disk.Enabled = CBFilter.Checked;
            } 
        }

    }
}
