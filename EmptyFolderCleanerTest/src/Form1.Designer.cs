namespace EmptyFolderCleanerTest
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
            this.lStrProgress = new System.Windows.Forms.Label();
            this.lIntProgress = new System.Windows.Forms.Label();
            this.lInfo = new System.Windows.Forms.Label();
            this.CLBDisk = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // bStart
            // 
            this.bStart.Location = new System.Drawing.Point(12, 12);
            this.bStart.Name = "bStart";
            this.bStart.Size = new System.Drawing.Size(205, 47);
            this.bStart.TabIndex = 0;
            this.bStart.Text = "StartScan";
            this.bStart.UseVisualStyleBackColor = true;
            this.bStart.Click += new System.EventHandler(this.bStart_Click);
            // 
            // bFix
            // 
            this.bFix.Location = new System.Drawing.Point(223, 12);
            this.bFix.Name = "bFix";
            this.bFix.Size = new System.Drawing.Size(205, 47);
            this.bFix.TabIndex = 2;
            this.bFix.Text = "StartFix";
            this.bFix.UseVisualStyleBackColor = true;
            this.bFix.Click += new System.EventHandler(this.bFix_Click);
            // 
            // bAbort
            // 
            this.bAbort.Location = new System.Drawing.Point(11, 60);
            this.bAbort.Name = "bAbort";
            this.bAbort.Size = new System.Drawing.Size(417, 47);
            this.bAbort.TabIndex = 3;
            this.bAbort.Text = "Stop";
            this.bAbort.UseVisualStyleBackColor = true;
            this.bAbort.Click += new System.EventHandler(this.bAbort_Click);
            // 
            // CLB
            // 
            this.CLB.CheckOnClick = true;
            this.CLB.FormattingEnabled = true;
            this.CLB.Location = new System.Drawing.Point(12, 113);
            this.CLB.Name = "CLB";
            this.CLB.Size = new System.Drawing.Size(563, 214);
            this.CLB.TabIndex = 1;
            this.CLB.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CLB_ItemCheck);
            // 
            // lStrProgress
            // 
            this.lStrProgress.AutoSize = true;
            this.lStrProgress.Location = new System.Drawing.Point(47, 333);
            this.lStrProgress.Name = "lStrProgress";
            this.lStrProgress.Size = new System.Drawing.Size(0, 13);
            this.lStrProgress.TabIndex = 5;
            // 
            // lIntProgress
            // 
            this.lIntProgress.AutoSize = true;
            this.lIntProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lIntProgress.Location = new System.Drawing.Point(9, 330);
            this.lIntProgress.Name = "lIntProgress";
            this.lIntProgress.Size = new System.Drawing.Size(38, 16);
            this.lIntProgress.TabIndex = 6;
            this.lIntProgress.Text = "          ";
            // 
            // lInfo
            // 
            this.lInfo.AutoSize = true;
            this.lInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lInfo.Location = new System.Drawing.Point(185, 75);
            this.lInfo.Name = "lInfo";
            this.lInfo.Size = new System.Drawing.Size(0, 16);
            this.lInfo.TabIndex = 7;
            // 
            // CLBDisk
            // 
            this.CLBDisk.FormattingEnabled = true;
            this.CLBDisk.Location = new System.Drawing.Point(434, 13);
            this.CLBDisk.Name = "CLBDisk";
            this.CLBDisk.Size = new System.Drawing.Size(141, 94);
            this.CLBDisk.TabIndex = 10;
            this.CLBDisk.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CLBDisk_ItemCheck);
            this.CLBDisk.SelectedIndexChanged += new System.EventHandler(this.CLBDisk_SelectedIndexChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 351);
            this.Controls.Add(this.CLBDisk);
            this.Controls.Add(this.lInfo);
            this.Controls.Add(this.lIntProgress);
            this.Controls.Add(this.lStrProgress);
            this.Controls.Add(this.CLB);
            this.Controls.Add(this.bAbort);
            this.Controls.Add(this.bFix);
            this.Controls.Add(this.bStart);
            this.Name = "Form1";
            this.Text = "Empty Folder Cleaner Test";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bStart;
        private System.Windows.Forms.Button bFix;
        private System.Windows.Forms.Button bAbort;
        private System.Windows.Forms.CheckedListBox CLB;
        private System.Windows.Forms.Label lStrProgress;
        private System.Windows.Forms.Label lIntProgress;
        private System.Windows.Forms.Label lInfo;
        private System.Windows.Forms.CheckedListBox CLBDisk;
    }
}
