using System;
using System.Drawing;
using System.Windows.Forms;
using SystemJunkCleaner;


namespace SystemJunkCleanerTest
{
    /// <summary>
	/// Test Form class
	/// </summary>
	public partial class Form1 : Form
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		private System.Windows.Forms.Button bStart;
		private System.Windows.Forms.Button bFix;
		private System.Windows.Forms.Button bAbort;
		/// <summary>
		/// Lists the found files. Each entry's text starts with the engine file index, and
		/// CheckOnClick lets one click toggle its tick.
		/// </summary>
		private System.Windows.Forms.CheckedListBox CLB;
		private System.Windows.Forms.Label Lint;
		private System.Windows.Forms.Label Lstr;
		private System.Windows.Forms.Label Linfo;
		private System.Windows.Forms.GroupBox GBClean;
		private System.Windows.Forms.CheckBox CBRecent;
		private System.Windows.Forms.CheckBox CBApp;
		private System.Windows.Forms.CheckBox CBTemp;
		private System.Windows.Forms.GroupBox GBDelete;
		/// <summary>
		/// RBout and RBbin sit in the same group box, so only one can be checked. RBout starts
		/// checked.
		/// </summary>
		private System.Windows.Forms.RadioButton RBout;
		private System.Windows.Forms.RadioButton RBbin;
		private System.Windows.Forms.CheckBox CBPrint;
		private System.Windows.Forms.CheckBox CBNet;
		private System.Windows.Forms.CheckBox CBFilter;
		private System.Windows.Forms.CheckBox CBThumbnail;
		private System.Windows.Forms.CheckBox CBSystem;
		private System.Windows.Forms.GroupBox GBExtension;
		/// <summary>
		/// When a box from CB1 to CB30 is ticked, its text is passed to the engine as a file
		/// pattern, so editing a Text value changes what is searched.
		/// </summary>
		private System.Windows.Forms.CheckBox CB5;
		private System.Windows.Forms.CheckBox CB4;
		private System.Windows.Forms.CheckBox CB3;
		private System.Windows.Forms.CheckBox CB2;
		private System.Windows.Forms.CheckBox CB1;
		private System.Windows.Forms.CheckBox CB8;
		private System.Windows.Forms.CheckBox CB7;
		private System.Windows.Forms.CheckBox CB6;
		private System.Windows.Forms.CheckBox CB10;
		private System.Windows.Forms.CheckBox CB9;
        /// <summary>
        /// An item is matched to an engine folder only when its text equals searchFolderPath
        /// exactly.
        /// </summary>
        private System.Windows.Forms.CheckedListBox CLB_Disk;
        private System.Windows.Forms.GroupBox GBsearch;
        private System.Windows.Forms.CheckBox CBHidden;
        private System.Windows.Forms.CheckBox CBRead;
        private System.Windows.Forms.CheckBox CBZero;
        private System.Windows.Forms.CheckBox CBSysfile;
        private System.Windows.Forms.CheckBox CB25;
        private System.Windows.Forms.CheckBox CB24;
        private System.Windows.Forms.CheckBox CB23;
        private System.Windows.Forms.CheckBox CB22;
        private System.Windows.Forms.CheckBox CB21;
        private System.Windows.Forms.CheckBox CB20;
        private System.Windows.Forms.CheckBox CB19;
        private System.Windows.Forms.CheckBox CB18;
        private System.Windows.Forms.CheckBox CB17;
        private System.Windows.Forms.CheckBox CB16;
        private System.Windows.Forms.CheckBox CB15;
        private System.Windows.Forms.CheckBox CB14;
        private System.Windows.Forms.CheckBox CB13;
        private System.Windows.Forms.CheckBox CB12;
        private System.Windows.Forms.CheckBox CB11;
        private System.Windows.Forms.CheckBox CB30;
        private System.Windows.Forms.CheckBox CB29;
        private System.Windows.Forms.CheckBox CB28;
        private System.Windows.Forms.CheckBox CB27;
        private System.Windows.Forms.CheckBox CB26;
        private System.Windows.Forms.CheckBox CBRestore;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not on a call made from a
			// finalizer.
			if( disposing )
			{
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
            this.bStart = new System.Windows.Forms.Button();
            this.bFix = new System.Windows.Forms.Button();
            this.bAbort = new System.Windows.Forms.Button();
            this.CLB = new System.Windows.Forms.CheckedListBox();
            this.Lint = new System.Windows.Forms.Label();
            this.Lstr = new System.Windows.Forms.Label();
            this.Linfo = new System.Windows.Forms.Label();
            this.GBClean = new System.Windows.Forms.GroupBox();
            this.CBFilter = new System.Windows.Forms.CheckBox();
            this.CBThumbnail = new System.Windows.Forms.CheckBox();
            this.CBSystem = new System.Windows.Forms.CheckBox();
            this.CBPrint = new System.Windows.Forms.CheckBox();
            this.CBNet = new System.Windows.Forms.CheckBox();
            this.CBRecent = new System.Windows.Forms.CheckBox();
            this.CBApp = new System.Windows.Forms.CheckBox();
            this.CBTemp = new System.Windows.Forms.CheckBox();
            this.GBDelete = new System.Windows.Forms.GroupBox();
            this.RBbin = new System.Windows.Forms.RadioButton();
            this.RBout = new System.Windows.Forms.RadioButton();
            this.GBsearch = new System.Windows.Forms.GroupBox();
            this.CBZero = new System.Windows.Forms.CheckBox();
            this.CBSysfile = new System.Windows.Forms.CheckBox();
            this.CBHidden = new System.Windows.Forms.CheckBox();
            this.CBRead = new System.Windows.Forms.CheckBox();
            this.GBExtension = new System.Windows.Forms.GroupBox();
            this.CB30 = new System.Windows.Forms.CheckBox();
            this.CB29 = new System.Windows.Forms.CheckBox();
            this.CB28 = new System.Windows.Forms.CheckBox();
            this.CB27 = new System.Windows.Forms.CheckBox();
            this.CB26 = new System.Windows.Forms.CheckBox();
            this.CB25 = new System.Windows.Forms.CheckBox();
            this.CB24 = new System.Windows.Forms.CheckBox();
            this.CB23 = new System.Windows.Forms.CheckBox();
            this.CB22 = new System.Windows.Forms.CheckBox();
            this.CB21 = new System.Windows.Forms.CheckBox();
            this.CB20 = new System.Windows.Forms.CheckBox();
            this.CB19 = new System.Windows.Forms.CheckBox();
            this.CB18 = new System.Windows.Forms.CheckBox();
            this.CB17 = new System.Windows.Forms.CheckBox();
            this.CB16 = new System.Windows.Forms.CheckBox();
            this.CB15 = new System.Windows.Forms.CheckBox();
            this.CB14 = new System.Windows.Forms.CheckBox();
            this.CB13 = new System.Windows.Forms.CheckBox();
            this.CB12 = new System.Windows.Forms.CheckBox();
            this.CB11 = new System.Windows.Forms.CheckBox();
            this.CB10 = new System.Windows.Forms.CheckBox();
            this.CB9 = new System.Windows.Forms.CheckBox();
            this.CB8 = new System.Windows.Forms.CheckBox();
            this.CB7 = new System.Windows.Forms.CheckBox();
            this.CB6 = new System.Windows.Forms.CheckBox();
            this.CB5 = new System.Windows.Forms.CheckBox();
            this.CB4 = new System.Windows.Forms.CheckBox();
            this.CB3 = new System.Windows.Forms.CheckBox();
            this.CB2 = new System.Windows.Forms.CheckBox();
            this.CB1 = new System.Windows.Forms.CheckBox();
            this.CLB_Disk = new System.Windows.Forms.CheckedListBox();
            this.CBRestore = new System.Windows.Forms.CheckBox();
            this.GBClean.SuspendLayout();
            this.GBDelete.SuspendLayout();
            this.GBsearch.SuspendLayout();
            this.GBExtension.SuspendLayout();
            this.SuspendLayout();
            // 
            // bStart
            // 
            this.bStart.Location = new System.Drawing.Point(607, 146);
            this.bStart.Name = "bStart";
            this.bStart.Size = new System.Drawing.Size(106, 39);
            this.bStart.TabIndex = 0;
            this.bStart.Text = "Start Scan";
            this.bStart.UseVisualStyleBackColor = true;
            this.bStart.Click += new System.EventHandler(this.bStart_Click);
            // 
            // bFix
            // 
            this.bFix.Location = new System.Drawing.Point(715, 146);
            this.bFix.Name = "bFix";
            this.bFix.Size = new System.Drawing.Size(106, 39);
            this.bFix.TabIndex = 2;
            this.bFix.Text = "Start Fix";
            this.bFix.UseVisualStyleBackColor = true;
            this.bFix.Click += new System.EventHandler(this.bFix_Click);
            // 
            // bAbort
            // 
            this.bAbort.Location = new System.Drawing.Point(607, 188);
            this.bAbort.Name = "bAbort";
            this.bAbort.Size = new System.Drawing.Size(214, 38);
            this.bAbort.TabIndex = 3;
            this.bAbort.Text = "Stop";
            this.bAbort.UseVisualStyleBackColor = true;
            this.bAbort.Click += new System.EventHandler(this.bAbort_Click);
            // 
            // CLB
            // 
            this.CLB.CheckOnClick = true;
            this.CLB.FormattingEnabled = true;
            this.CLB.Location = new System.Drawing.Point(11, 311);
            this.CLB.Name = "CLB";
            this.CLB.Size = new System.Drawing.Size(809, 214);
            this.CLB.TabIndex = 1;
            this.CLB.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CLB_ItemCheck);
            // 
            // Lint
            // 
            this.Lint.AutoSize = true;
            this.Lint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lint.Location = new System.Drawing.Point(13, 533);
            this.Lint.Name = "Lint";
            this.Lint.Size = new System.Drawing.Size(0, 20);
            this.Lint.TabIndex = 10;
            // 
            // Lstr
            // 
            this.Lstr.AutoSize = true;
            this.Lstr.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lstr.Location = new System.Drawing.Point(70, 533);
            this.Lstr.Name = "Lstr";
            this.Lstr.Size = new System.Drawing.Size(0, 20);
            this.Lstr.TabIndex = 11;
            // 
            // Linfo
            // 
            this.Linfo.AutoSize = true;
            this.Linfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Linfo.Location = new System.Drawing.Point(19, 286);
            this.Linfo.Name = "Linfo";
            this.Linfo.Size = new System.Drawing.Size(0, 20);
            this.Linfo.TabIndex = 12;
            // 
            // GBClean
            // 
            this.GBClean.Controls.Add(this.CBRestore);
            this.GBClean.Controls.Add(this.CBFilter);
            this.GBClean.Controls.Add(this.CBThumbnail);
            this.GBClean.Controls.Add(this.CBSystem);
            this.GBClean.Controls.Add(this.CBPrint);
            this.GBClean.Controls.Add(this.CBNet);
            this.GBClean.Controls.Add(this.CBRecent);
            this.GBClean.Controls.Add(this.CBApp);
            this.GBClean.Controls.Add(this.CBTemp);
            this.GBClean.Location = new System.Drawing.Point(11, 6);
            this.GBClean.Name = "GBClean";
            this.GBClean.Size = new System.Drawing.Size(190, 220);
            this.GBClean.TabIndex = 13;
            this.GBClean.TabStop = false;
            this.GBClean.Text = "Clean Options";
            // 
            // CBFilter
            // 
            this.CBFilter.AutoSize = true;
            this.CBFilter.Location = new System.Drawing.Point(10, 194);
            this.CBFilter.Name = "CBFilter";
            this.CBFilter.Size = new System.Drawing.Size(108, 17);
            this.CBFilter.TabIndex = 7;
            this.CBFilter.Text = "Clean With Filters";
            this.CBFilter.UseVisualStyleBackColor = true;
            this.CBFilter.CheckStateChanged += new System.EventHandler(this.CBFilter_CheckStateChanged);
            // 
            // CBThumbnail
            // 
            this.CBThumbnail.AutoSize = true;
            this.CBThumbnail.Location = new System.Drawing.Point(10, 173);
            this.CBThumbnail.Name = "CBThumbnail";
            this.CBThumbnail.Size = new System.Drawing.Size(109, 17);
            this.CBThumbnail.TabIndex = 6;
            this.CBThumbnail.Text = "Thumbnail Cache";
            this.CBThumbnail.UseVisualStyleBackColor = true;
            this.CBThumbnail.CheckStateChanged += new System.EventHandler(this.CBThumbnail_CheckStateChanged);
            // 
            // CBSystem
            // 
            this.CBSystem.AutoSize = true;
            this.CBSystem.Checked = true;
            this.CBSystem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBSystem.Location = new System.Drawing.Point(10, 131);
            this.CBSystem.Name = "CBSystem";
            this.CBSystem.Size = new System.Drawing.Size(86, 17);
            this.CBSystem.TabIndex = 5;
            this.CBSystem.Text = "System Logs";
            this.CBSystem.UseVisualStyleBackColor = true;
            // 
            // CBPrint
            // 
            this.CBPrint.AutoSize = true;
            this.CBPrint.Checked = true;
            this.CBPrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBPrint.Location = new System.Drawing.Point(10, 110);
            this.CBPrint.Name = "CBPrint";
            this.CBPrint.Size = new System.Drawing.Size(76, 17);
            this.CBPrint.TabIndex = 4;
            this.CBPrint.Text = "Print Hood";
            this.CBPrint.UseVisualStyleBackColor = true;
            // 
            // CBNet
            // 
            this.CBNet.AutoSize = true;
            this.CBNet.Checked = true;
            this.CBNet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBNet.Location = new System.Drawing.Point(10, 87);
            this.CBNet.Name = "CBNet";
            this.CBNet.Size = new System.Drawing.Size(72, 17);
            this.CBNet.TabIndex = 3;
            this.CBNet.Text = "Net Hood";
            this.CBNet.UseVisualStyleBackColor = true;
            // 
            // CBRecent
            // 
            this.CBRecent.AutoSize = true;
            this.CBRecent.Checked = true;
            this.CBRecent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBRecent.Location = new System.Drawing.Point(10, 64);
            this.CBRecent.Name = "CBRecent";
            this.CBRecent.Size = new System.Drawing.Size(135, 17);
            this.CBRecent.TabIndex = 2;
            this.CBRecent.Text = "My Recent Documents";
            this.CBRecent.UseVisualStyleBackColor = true;
            // 
            // CBApp
            // 
            this.CBApp.AutoSize = true;
            this.CBApp.Checked = true;
            this.CBApp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBApp.Location = new System.Drawing.Point(10, 41);
            this.CBApp.Name = "CBApp";
            this.CBApp.Size = new System.Drawing.Size(128, 17);
            this.CBApp.TabIndex = 1;
            this.CBApp.Text = "Application Junk Files";
            this.CBApp.UseVisualStyleBackColor = true;
            // 
            // CBTemp
            // 
            this.CBTemp.AutoSize = true;
            this.CBTemp.Checked = true;
            this.CBTemp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBTemp.Location = new System.Drawing.Point(10, 18);
            this.CBTemp.Name = "CBTemp";
            this.CBTemp.Size = new System.Drawing.Size(137, 17);
            this.CBTemp.TabIndex = 0;
            this.CBTemp.Text = "System Temporary Files";
            this.CBTemp.UseVisualStyleBackColor = true;
            // 
            // GBDelete
            // 
            this.GBDelete.Controls.Add(this.RBbin);
            this.GBDelete.Controls.Add(this.RBout);
            this.GBDelete.Location = new System.Drawing.Point(209, 149);
            this.GBDelete.Name = "GBDelete";
            this.GBDelete.Size = new System.Drawing.Size(392, 77);
            this.GBDelete.TabIndex = 14;
            this.GBDelete.TabStop = false;
            this.GBDelete.Text = "Delete Options";
            // 
            // RBbin
            // 
            this.RBbin.AutoSize = true;
            this.RBbin.Location = new System.Drawing.Point(6, 39);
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
            this.RBout.Location = new System.Drawing.Point(6, 15);
            this.RBout.Name = "RBout";
            this.RBout.Size = new System.Drawing.Size(67, 17);
            this.RBout.TabIndex = 0;
            this.RBout.TabStop = true;
            this.RBout.Text = "from disk";
            this.RBout.UseVisualStyleBackColor = true;
            // 
            // GBsearch
            // 
            this.GBsearch.Controls.Add(this.CBZero);
            this.GBsearch.Controls.Add(this.CBSysfile);
            this.GBsearch.Controls.Add(this.CBHidden);
            this.GBsearch.Controls.Add(this.CBRead);
            this.GBsearch.Location = new System.Drawing.Point(12, 232);
            this.GBsearch.Name = "GBsearch";
            this.GBsearch.Size = new System.Drawing.Size(808, 44);
            this.GBsearch.TabIndex = 17;
            this.GBsearch.TabStop = false;
            this.GBsearch.Text = "Search Options";
            // 
            // CBZero
            // 
            this.CBZero.AutoSize = true;
            this.CBZero.Checked = true;
            this.CBZero.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBZero.Location = new System.Drawing.Point(622, 19);
            this.CBZero.Name = "CBZero";
            this.CBZero.Size = new System.Drawing.Size(118, 17);
            this.CBZero.TabIndex = 3;
            this.CBZero.Text = "Find Zero Size Files";
            this.CBZero.UseVisualStyleBackColor = true;
            // 
            // CBSysfile
            // 
            this.CBSysfile.AutoSize = true;
            this.CBSysfile.Location = new System.Drawing.Point(214, 19);
            this.CBSysfile.Name = "CBSysfile";
            this.CBSysfile.Size = new System.Drawing.Size(108, 17);
            this.CBSysfile.TabIndex = 2;
            this.CBSysfile.Text = "Skip System Files";
            this.CBSysfile.UseVisualStyleBackColor = true;
            // 
            // CBHidden
            // 
            this.CBHidden.AutoSize = true;
            this.CBHidden.Location = new System.Drawing.Point(420, 19);
            this.CBHidden.Name = "CBHidden";
            this.CBHidden.Size = new System.Drawing.Size(108, 17);
            this.CBHidden.TabIndex = 1;
            this.CBHidden.Text = "Skip Hidden Files";
            this.CBHidden.UseVisualStyleBackColor = true;
            // 
            // CBRead
            // 
            this.CBRead.AutoSize = true;
            this.CBRead.Location = new System.Drawing.Point(6, 19);
            this.CBRead.Name = "CBRead";
            this.CBRead.Size = new System.Drawing.Size(124, 17);
            this.CBRead.TabIndex = 0;
            this.CBRead.Text = "Skip Read Only Files";
            this.CBRead.UseVisualStyleBackColor = true;
            // 
            // GBExtension
            // 
            this.GBExtension.Controls.Add(this.CB30);
            this.GBExtension.Controls.Add(this.CB29);
            this.GBExtension.Controls.Add(this.CB28);
            this.GBExtension.Controls.Add(this.CB27);
            this.GBExtension.Controls.Add(this.CB26);
            this.GBExtension.Controls.Add(this.CB25);
            this.GBExtension.Controls.Add(this.CB24);
            this.GBExtension.Controls.Add(this.CB23);
            this.GBExtension.Controls.Add(this.CB22);
            this.GBExtension.Controls.Add(this.CB21);
            this.GBExtension.Controls.Add(this.CB20);
            this.GBExtension.Controls.Add(this.CB19);
            this.GBExtension.Controls.Add(this.CB18);
            this.GBExtension.Controls.Add(this.CB17);
            this.GBExtension.Controls.Add(this.CB16);
            this.GBExtension.Controls.Add(this.CB15);
            this.GBExtension.Controls.Add(this.CB14);
            this.GBExtension.Controls.Add(this.CB13);
            this.GBExtension.Controls.Add(this.CB12);
            this.GBExtension.Controls.Add(this.CB11);
            this.GBExtension.Controls.Add(this.CB10);
            this.GBExtension.Controls.Add(this.CB9);
            this.GBExtension.Controls.Add(this.CB8);
            this.GBExtension.Controls.Add(this.CB7);
            this.GBExtension.Controls.Add(this.CB6);
            this.GBExtension.Controls.Add(this.CB5);
            this.GBExtension.Controls.Add(this.CB4);
            this.GBExtension.Controls.Add(this.CB3);
            this.GBExtension.Controls.Add(this.CB2);
            this.GBExtension.Controls.Add(this.CB1);
            this.GBExtension.Enabled = false;
            this.GBExtension.Location = new System.Drawing.Point(209, 6);
            this.GBExtension.Name = "GBExtension";
            this.GBExtension.Size = new System.Drawing.Size(393, 137);
            this.GBExtension.TabIndex = 15;
            this.GBExtension.TabStop = false;
            // 
            // CB30
            // 
            this.CB30.AutoSize = true;
            this.CB30.Checked = true;
            this.CB30.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB30.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB30.Location = new System.Drawing.Point(332, 107);
            this.CB30.Name = "CB30";
            this.CB30.Size = new System.Drawing.Size(59, 20);
            this.CB30.TabIndex = 29;
            this.CB30.Text = "*.wbk";
            this.CB30.UseVisualStyleBackColor = true;
            // 
            // CB29
            // 
            this.CB29.AutoSize = true;
            this.CB29.Checked = true;
            this.CB29.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB29.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB29.Location = new System.Drawing.Point(332, 84);
            this.CB29.Name = "CB29";
            this.CB29.Size = new System.Drawing.Size(52, 20);
            this.CB29.TabIndex = 28;
            this.CB29.Text = "*.tmt";
            this.CB29.UseVisualStyleBackColor = true;
            // 
            // CB28
            // 
            this.CB28.AutoSize = true;
            this.CB28.Checked = true;
            this.CB28.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB28.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB28.Location = new System.Drawing.Point(332, 61);
            this.CB28.Name = "CB28";
            this.CB28.Size = new System.Drawing.Size(49, 20);
            this.CB28.TabIndex = 27;
            this.CB28.Text = "~*.*";
            this.CB28.UseVisualStyleBackColor = true;
            // 
            // CB27
            // 
            this.CB27.AutoSize = true;
            this.CB27.Checked = true;
            this.CB27.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB27.Location = new System.Drawing.Point(332, 39);
            this.CB27.Name = "CB27";
            this.CB27.Size = new System.Drawing.Size(56, 20);
            this.CB27.TabIndex = 26;
            this.CB27.Text = "*.___";
            this.CB27.UseVisualStyleBackColor = true;
            // 
            // CB26
            // 
            this.CB26.AutoSize = true;
            this.CB26.Checked = true;
            this.CB26.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB26.Location = new System.Drawing.Point(332, 15);
            this.CB26.Name = "CB26";
            this.CB26.Size = new System.Drawing.Size(51, 20);
            this.CB26.TabIndex = 25;
            this.CB26.Text = "*.xlk";
            this.CB26.UseVisualStyleBackColor = true;
            // 
            // CB25
            // 
            this.CB25.AutoSize = true;
            this.CB25.Checked = true;
            this.CB25.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB25.Location = new System.Drawing.Point(271, 107);
            this.CB25.Name = "CB25";
            this.CB25.Size = new System.Drawing.Size(54, 20);
            this.CB25.TabIndex = 24;
            this.CB25.Text = "*.prv";
            this.CB25.UseVisualStyleBackColor = true;
            // 
            // CB24
            // 
            this.CB24.AutoSize = true;
            this.CB24.Checked = true;
            this.CB24.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB24.Location = new System.Drawing.Point(271, 84);
            this.CB24.Name = "CB24";
            this.CB24.Size = new System.Drawing.Size(52, 20);
            this.CB24.TabIndex = 23;
            this.CB24.Text = "*.diz";
            this.CB24.UseVisualStyleBackColor = true;
            // 
            // CB23
            // 
            this.CB23.AutoSize = true;
            this.CB23.Checked = true;
            this.CB23.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB23.Location = new System.Drawing.Point(271, 61);
            this.CB23.Name = "CB23";
            this.CB23.Size = new System.Drawing.Size(51, 20);
            this.CB23.TabIndex = 22;
            this.CB23.Text = "*.err";
            this.CB23.UseVisualStyleBackColor = true;
            // 
            // CB22
            // 
            this.CB22.AutoSize = true;
            this.CB22.Checked = true;
            this.CB22.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB22.Location = new System.Drawing.Point(271, 39);
            this.CB22.Name = "CB22";
            this.CB22.Size = new System.Drawing.Size(49, 20);
            this.CB22.TabIndex = 21;
            this.CB22.Text = "*.ftg";
            this.CB22.UseVisualStyleBackColor = true;
            // 
            // CB21
            // 
            this.CB21.AutoSize = true;
            this.CB21.Checked = true;
            this.CB21.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB21.Location = new System.Drawing.Point(271, 15);
            this.CB21.Name = "CB21";
            this.CB21.Size = new System.Drawing.Size(48, 20);
            this.CB21.TabIndex = 20;
            this.CB21.Text = "*.fts";
            this.CB21.UseVisualStyleBackColor = true;
            // 
            // CB20
            // 
            this.CB20.AutoSize = true;
            this.CB20.Checked = true;
            this.CB20.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB20.Location = new System.Drawing.Point(211, 107);
            this.CB20.Name = "CB20";
            this.CB20.Size = new System.Drawing.Size(53, 20);
            this.CB20.TabIndex = 19;
            this.CB20.Text = "*.tds";
            this.CB20.UseVisualStyleBackColor = true;
            // 
            // CB19
            // 
            this.CB19.AutoSize = true;
            this.CB19.Checked = true;
            this.CB19.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB19.Location = new System.Drawing.Point(211, 84);
            this.CB19.Name = "CB19";
            this.CB19.Size = new System.Drawing.Size(44, 20);
            this.CB19.TabIndex = 18;
            this.CB19.Text = "*.ilf";
            this.CB19.UseVisualStyleBackColor = true;
            // 
            // CB18
            // 
            this.CB18.AutoSize = true;
            this.CB18.Checked = true;
            this.CB18.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB18.Location = new System.Drawing.Point(211, 61);
            this.CB18.Name = "CB18";
            this.CB18.Size = new System.Drawing.Size(48, 20);
            this.CB18.TabIndex = 17;
            this.CB18.Text = "*.ils";
            this.CB18.UseVisualStyleBackColor = true;
            // 
            // CB17
            // 
            this.CB17.AutoSize = true;
            this.CB17.Checked = true;
            this.CB17.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB17.Location = new System.Drawing.Point(211, 38);
            this.CB17.Name = "CB17";
            this.CB17.Size = new System.Drawing.Size(49, 20);
            this.CB17.TabIndex = 16;
            this.CB17.Text = "*.ild";
            this.CB17.UseVisualStyleBackColor = true;
            // 
            // CB16
            // 
            this.CB16.AutoSize = true;
            this.CB16.Checked = true;
            this.CB16.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB16.Location = new System.Drawing.Point(211, 15);
            this.CB16.Name = "CB16";
            this.CB16.Size = new System.Drawing.Size(48, 20);
            this.CB16.TabIndex = 15;
            this.CB16.Text = "*.ilc";
            this.CB16.UseVisualStyleBackColor = true;
            // 
            // CB15
            // 
            this.CB15.AutoSize = true;
            this.CB15.Checked = true;
            this.CB15.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB15.Location = new System.Drawing.Point(146, 107);
            this.CB15.Name = "CB15";
            this.CB15.Size = new System.Drawing.Size(57, 20);
            this.CB15.TabIndex = 14;
            this.CB15.Text = "*.exp";
            this.CB15.UseVisualStyleBackColor = true;
            // 
            // CB14
            // 
            this.CB14.AutoSize = true;
            this.CB14.Checked = true;
            this.CB14.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB14.Location = new System.Drawing.Point(146, 84);
            this.CB14.Name = "CB14";
            this.CB14.Size = new System.Drawing.Size(48, 20);
            this.CB14.TabIndex = 13;
            this.CB14.Text = "*.ilk";
            this.CB14.UseVisualStyleBackColor = true;
            // 
            // CB13
            // 
            this.CB13.AutoSize = true;
            this.CB13.Checked = true;
            this.CB13.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB13.Location = new System.Drawing.Point(146, 61);
            this.CB13.Name = "CB13";
            this.CB13.Size = new System.Drawing.Size(57, 20);
            this.CB13.TabIndex = 12;
            this.CB13.Text = "*.pch";
            this.CB13.UseVisualStyleBackColor = true;
            // 
            // CB12
            // 
            this.CB12.AutoSize = true;
            this.CB12.Checked = true;
            this.CB12.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB12.Location = new System.Drawing.Point(146, 38);
            this.CB12.Name = "CB12";
            this.CB12.Size = new System.Drawing.Size(56, 20);
            this.CB12.TabIndex = 11;
            this.CB12.Text = "*.nch";
            this.CB12.UseVisualStyleBackColor = true;
            // 
            // CB11
            // 
            this.CB11.AutoSize = true;
            this.CB11.Checked = true;
            this.CB11.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB11.Location = new System.Drawing.Point(146, 15);
            this.CB11.Name = "CB11";
            this.CB11.Size = new System.Drawing.Size(59, 20);
            this.CB11.TabIndex = 10;
            this.CB11.Text = "*.swp";
            this.CB11.UseVisualStyleBackColor = true;
            // 
            // CB10
            // 
            this.CB10.AutoSize = true;
            this.CB10.Checked = true;
            this.CB10.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB10.Location = new System.Drawing.Point(76, 107);
            this.CB10.Name = "CB10";
            this.CB10.Size = new System.Drawing.Size(49, 20);
            this.CB10.TabIndex = 9;
            this.CB10.Text = "*.~*";
            this.CB10.UseVisualStyleBackColor = true;
            // 
            // CB9
            // 
            this.CB9.AutoSize = true;
            this.CB9.Checked = true;
            this.CB9.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB9.Location = new System.Drawing.Point(76, 84);
            this.CB9.Name = "CB9";
            this.CB9.Size = new System.Drawing.Size(47, 20);
            this.CB9.TabIndex = 8;
            this.CB9.Text = "*.$*";
            this.CB9.UseVisualStyleBackColor = true;
            // 
            // CB8
            // 
            this.CB8.AutoSize = true;
            this.CB8.Checked = true;
            this.CB8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB8.Location = new System.Drawing.Point(76, 62);
            this.CB8.Name = "CB8";
            this.CB8.Size = new System.Drawing.Size(62, 20);
            this.CB8.TabIndex = 7;
            this.CB8.Text = "*.dmp";
            this.CB8.UseVisualStyleBackColor = true;
            // 
            // CB7
            // 
            this.CB7.AutoSize = true;
            this.CB7.Checked = true;
            this.CB7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB7.Location = new System.Drawing.Point(76, 38);
            this.CB7.Name = "CB7";
            this.CB7.Size = new System.Drawing.Size(56, 20);
            this.CB7.TabIndex = 6;
            this.CB7.Text = "*.chk";
            this.CB7.UseVisualStyleBackColor = true;
            // 
            // CB6
            // 
            this.CB6.AutoSize = true;
            this.CB6.Checked = true;
            this.CB6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB6.Location = new System.Drawing.Point(76, 15);
            this.CB6.Name = "CB6";
            this.CB6.Size = new System.Drawing.Size(57, 20);
            this.CB6.TabIndex = 5;
            this.CB6.Text = "*.ncb";
            this.CB6.UseVisualStyleBackColor = true;
            // 
            // CB5
            // 
            this.CB5.AutoSize = true;
            this.CB5.Checked = true;
            this.CB5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB5.Location = new System.Drawing.Point(6, 107);
            this.CB5.Name = "CB5";
            this.CB5.Size = new System.Drawing.Size(54, 20);
            this.CB5.TabIndex = 4;
            this.CB5.Text = "*.old";
            this.CB5.UseVisualStyleBackColor = true;
            // 
            // CB4
            // 
            this.CB4.AutoSize = true;
            this.CB4.Checked = true;
            this.CB4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB4.Location = new System.Drawing.Point(6, 84);
            this.CB4.Name = "CB4";
            this.CB4.Size = new System.Drawing.Size(65, 20);
            this.CB4.TabIndex = 3;
            this.CB4.Text = "*.temp";
            this.CB4.UseVisualStyleBackColor = true;
            // 
            // CB3
            // 
            this.CB3.AutoSize = true;
            this.CB3.Checked = true;
            this.CB3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB3.Location = new System.Drawing.Point(6, 61);
            this.CB3.Name = "CB3";
            this.CB3.Size = new System.Drawing.Size(57, 20);
            this.CB3.TabIndex = 2;
            this.CB3.Text = "*.tmp";
            this.CB3.UseVisualStyleBackColor = true;
            // 
            // CB2
            // 
            this.CB2.AutoSize = true;
            this.CB2.Checked = true;
            this.CB2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB2.Location = new System.Drawing.Point(6, 38);
            this.CB2.Name = "CB2";
            this.CB2.Size = new System.Drawing.Size(49, 20);
            this.CB2.TabIndex = 1;
            this.CB2.Text = "*.*~";
            this.CB2.UseVisualStyleBackColor = true;
            // 
            // CB1
            // 
            this.CB1.AutoSize = true;
            this.CB1.Checked = true;
            this.CB1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CB1.Location = new System.Drawing.Point(6, 15);
            this.CB1.Name = "CB1";
            this.CB1.Size = new System.Drawing.Size(47, 20);
            this.CB1.TabIndex = 0;
            this.CB1.Text = "*.*$";
            this.CB1.UseVisualStyleBackColor = true;
            // 
            // CLB_Disk
            // 
            this.CLB_Disk.FormattingEnabled = true;
            this.CLB_Disk.Location = new System.Drawing.Point(608, 12);
            this.CLB_Disk.Name = "CLB_Disk";
            this.CLB_Disk.Size = new System.Drawing.Size(212, 124);
            this.CLB_Disk.TabIndex = 16;
            // 
            // CBRestore
            // 
            this.CBRestore.AutoSize = true;
            this.CBRestore.Checked = true;
            this.CBRestore.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CBRestore.Location = new System.Drawing.Point(10, 152);
            this.CBRestore.Name = "CBRestore";
            this.CBRestore.Size = new System.Drawing.Size(114, 17);
            this.CBRestore.TabIndex = 8;
            this.CBRestore.Text = "Old Restore Points";
            this.CBRestore.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 558);
            this.Controls.Add(this.GBsearch);
            this.Controls.Add(this.CLB_Disk);
            this.Controls.Add(this.GBExtension);
            this.Controls.Add(this.GBDelete);
            this.Controls.Add(this.GBClean);
            this.Controls.Add(this.Linfo);
            this.Controls.Add(this.Lstr);
            this.Controls.Add(this.Lint);
            this.Controls.Add(this.CLB);
            this.Controls.Add(this.bAbort);
            this.Controls.Add(this.bFix);
            this.Controls.Add(this.bStart);
            this.Name = "Form1";
            this.Text = "SystemJunkCleanerTest";
            this.GBClean.ResumeLayout(false);
            this.GBClean.PerformLayout();
            this.GBDelete.ResumeLayout(false);
            this.GBDelete.PerformLayout();
            this.GBsearch.ResumeLayout(false);
            this.GBsearch.PerformLayout();
            this.GBExtension.ResumeLayout(false);
            this.GBExtension.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	
	}
}
