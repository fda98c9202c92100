namespace BrowserJunkCleanerTest
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bStart = new System.Windows.Forms.Button();
            this.bFix = new System.Windows.Forms.Button();
            this.bAbort = new System.Windows.Forms.Button();
            this.CLB = new System.Windows.Forms.CheckedListBox();
            this.Lint = new System.Windows.Forms.Label();
            this.Lstr = new System.Windows.Forms.Label();
            this.Linfo = new System.Windows.Forms.Label();
            this.GBSearch = new System.Windows.Forms.GroupBox();
            this.CBCookies = new System.Windows.Forms.CheckBox();
            this.CBHistory = new System.Windows.Forms.CheckBox();
            this.CBCache = new System.Windows.Forms.CheckBox();
            this.GBDelete = new System.Windows.Forms.GroupBox();
            this.RBbin = new System.Windows.Forms.RadioButton();
            this.RBout = new System.Windows.Forms.RadioButton();
            this.GBSearch.SuspendLayout();
            this.GBDelete.SuspendLayout();
            this.SuspendLayout();
            // 
            // bStart
            // 
            this.bStart.Location = new System.Drawing.Point(262, 13);
            this.bStart.Name = "bStart";
            this.bStart.Size = new System.Drawing.Size(148, 39);
            this.bStart.TabIndex = 0;
            this.bStart.Text = "Start Scan";
            this.bStart.UseVisualStyleBackColor = true;
            this.bStart.Click += new System.EventHandler(this.bStart_Click);
            // 
            // bFix
            // 
            this.bFix.Location = new System.Drawing.Point(416, 13);
            this.bFix.Name = "bFix";
            this.bFix.Size = new System.Drawing.Size(149, 39);
            this.bFix.TabIndex = 2;
            this.bFix.Text = "Start Fix";
            this.bFix.UseVisualStyleBackColor = true;
            this.bFix.Click += new System.EventHandler(this.bFix_Click);
            // 
            // bAbort
            // 
            this.bAbort.Location = new System.Drawing.Point(262, 58);
            this.bAbort.Name = "bAbort";
            this.bAbort.Size = new System.Drawing.Size(303, 38);
            this.bAbort.TabIndex = 3;
            this.bAbort.Text = "Stop";
            this.bAbort.UseVisualStyleBackColor = true;
            this.bAbort.Click += new System.EventHandler(this.bAbort_Click);
            // 
            // CLB
            // 
            this.CLB.CheckOnClick = true;
            this.CLB.FormattingEnabled = true;
            this.CLB.Location = new System.Drawing.Point(13, 134);
            this.CLB.Name = "CLB";
            this.CLB.Size = new System.Drawing.Size(552, 214);
            this.CLB.TabIndex = 1;
            this.CLB.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CLB_ItemCheck);
            // 
            // Lint
            // 
            this.Lint.AutoSize = true;
            this.Lint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lint.Location = new System.Drawing.Point(12, 360);
            this.Lint.Name = "Lint";
            this.Lint.Size = new System.Drawing.Size(0, 20);
            this.Lint.TabIndex = 10;
            // 
            // Lstr
            // 
            this.Lstr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lstr.Location = new System.Drawing.Point(69, 360);
            this.Lstr.Name = "Lstr";
            this.Lstr.Size = new System.Drawing.Size(496, 20);
            this.Lstr.TabIndex = 11;
            // 
            // Linfo
            // 
            this.Linfo.AutoSize = true;
            this.Linfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Linfo.Location = new System.Drawing.Point(12, 111);
            this.Linfo.Name = "Linfo";
            this.Linfo.Size = new System.Drawing.Size(0, 20);
            this.Linfo.TabIndex = 12;
            // 
            // GBSearch
            // 
            this.GBSearch.Controls.Add(this.CBCookies);
            this.GBSearch.Controls.Add(this.CBHistory);
            this.GBSearch.Controls.Add(this.CBCache);
            this.GBSearch.Location = new System.Drawing.Point(13, 6);
            this.GBSearch.Name = "GBSearch";
            this.GBSearch.Size = new System.Drawing.Size(102, 89);
            this.GBSearch.TabIndex = 13;
            this.GBSearch.TabStop = false;
            this.GBSearch.Text = "Search Options";
            // 
            // CBCookies
            // 
            this.CBCookies.AutoSize = true;
            this.CBCookies.Checked = true;
            this.CBCookies.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBCookies.Location = new System.Drawing.Point(10, 64);
            this.CBCookies.Name = "CBCookies";
            this.CBCookies.Size = new System.Drawing.Size(64, 17);
            this.CBCookies.TabIndex = 2;
            this.CBCookies.Text = "Cookies";
            this.CBCookies.UseVisualStyleBackColor = true;
            // 
            // CBHistory
            // 
            this.CBHistory.AutoSize = true;
            this.CBHistory.Checked = true;
            this.CBHistory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBHistory.Location = new System.Drawing.Point(10, 41);
            this.CBHistory.Name = "CBHistory";
            this.CBHistory.Size = new System.Drawing.Size(58, 17);
            this.CBHistory.TabIndex = 1;
            this.CBHistory.Text = "History";
            this.CBHistory.UseVisualStyleBackColor = true;
            // 
            // CBCache
            // 
            this.CBCache.AutoSize = true;
            this.CBCache.Checked = true;
            this.CBCache.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBCache.Location = new System.Drawing.Point(10, 18);
            this.CBCache.Name = "CBCache";
            this.CBCache.Size = new System.Drawing.Size(57, 17);
            this.CBCache.TabIndex = 0;
            this.CBCache.Text = "Cache";
            this.CBCache.UseVisualStyleBackColor = true;
            // 
            // GBDelete
            // 
            this.GBDelete.Controls.Add(this.RBbin);
            this.GBDelete.Controls.Add(this.RBout);
            this.GBDelete.Location = new System.Drawing.Point(132, 6);
            this.GBDelete.Name = "GBDelete";
            this.GBDelete.Size = new System.Drawing.Size(102, 89);
            this.GBDelete.TabIndex = 14;
            this.GBDelete.TabStop = false;
            this.GBDelete.Text = "Delete Options";
            // 
            // RBbin
            // 
            this.RBbin.AutoSize = true;
            this.RBbin.Location = new System.Drawing.Point(6, 51);
            this.RBbin.Name = "RBbin";
            this.RBbin.Size = new System.Drawing.Size(94, 17);
            this.RBbin.TabIndex = 1;
            this.RBbin.Text = "to Recycle Bin";
            this.RBbin.UseVisualStyleBackColor = true;
            // 
            // RBout
            // 
            this.RBout.AutoSize = true;
            this.RBout.Checked = true;
            this.RBout.Location = new System.Drawing.Point(6, 28);
            this.RBout.Name = "RBout";
            this.RBout.Size = new System.Drawing.Size(67, 17);
            this.RBout.TabIndex = 0;
            this.RBout.TabStop = true;
            this.RBout.Text = "from disk";
            this.RBout.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(581, 391);
            this.Controls.Add(this.GBDelete);
            this.Controls.Add(this.GBSearch);
            this.Controls.Add(this.Linfo);
            this.Controls.Add(this.Lstr);
            this.Controls.Add(this.Lint);
            this.Controls.Add(this.CLB);
            this.Controls.Add(this.bAbort);
            this.Controls.Add(this.bFix);
            this.Controls.Add(this.bStart);
            this.Name = "Form1";
            this.Text = "BrowserJunkFileTest";
            this.GBSearch.ResumeLayout(false);
            this.GBSearch.PerformLayout();
            this.GBDelete.ResumeLayout(false);
            this.GBDelete.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bStart;
        private System.Windows.Forms.Button bFix;
        private System.Windows.Forms.Button bAbort;
        private System.Windows.Forms.CheckedListBox CLB;
        private System.Windows.Forms.Label Lint;
        private System.Windows.Forms.Label Lstr;
        private System.Windows.Forms.Label Linfo;
        private System.Windows.Forms.GroupBox GBSearch;
        private System.Windows.Forms.CheckBox CBCookies;
        private System.Windows.Forms.CheckBox CBHistory;
        private System.Windows.Forms.CheckBox CBCache;
        private System.Windows.Forms.GroupBox GBDelete;
        private System.Windows.Forms.RadioButton RBout;
        private System.Windows.Forms.RadioButton RBbin;
    }
}
